/*
 * Checks the character lists used to refuse participant names, organizations and document names,
 * and that numeric field values are read the same under any thread culture. IndexOfAny returns -1
 * when no refused character occurs.
 */
using Lanvivio.Common;
using Lanvivio.Common.FileSplit;
using Xunit;

namespace Common.Tests
{
    public class ValidationTests
    {
        [Fact]
        public void ParticipantNamesKeepCommonPunctuationAndRefuseMarkup()
        {
            // Hyphen, apostrophe, space and dot pass in a name; the at sign on the next line is
            // refused.
            Assert.Equal(-1, "Mary-Jane O'Brien Jr.".IndexOfAny(ParticipantFieldValidation.NotAllowedChars));
            Assert.NotEqual(-1, "jane@example".IndexOfAny(ParticipantFieldValidation.NotAllowedChars));
            Assert.NotEqual(-1, "<b>Jane</b>".IndexOfAny(ParticipantFieldValidation.OrganizationNotAllowedChars));
        }

        [Fact]
        public void DefaultReplacementCharactersAreAllowed()
        {
            // Unsupported characters are replaced with "_" in names and organizations by default,
            // so the replacement itself must pass the check.
            Assert.Equal(-1, "_".IndexOfAny(ParticipantFieldValidation.NotAllowedChars));
            Assert.Equal(-1, "_".IndexOfAny(ParticipantFieldValidation.OrganizationNotAllowedChars));
        }

        [Fact]
        public void ArcDocumentNamesRefusePathCharacters()
        {
            // The colon is refused; ampersand, hash and spaces pass.
            Assert.NotEqual(-1, "Q1: results".IndexOfAny(ArcDocumentValidation.NotAllowedChars));
            Assert.Equal(-1, "Q1 results & notes #2".IndexOfAny(ArcDocumentValidation.NotAllowedChars));
        }

        [Fact]
        public void FieldValueNumbersAreReadTheSameInEveryCulture()
        {
            System.Globalization.CultureInfo previous = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // Under de-DE comma and dot swap roles, so the value passes only if IsNumeric does
                // not read it with the current culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                Assert.True(FieldValueValidator.IsNumeric("1,234.5"));
                Assert.False(FieldValueValidator.IsNumeric("twelve"));
                Assert.False(FieldValueValidator.IsNumeric(""));
            }
            finally
            {
                // The culture belongs to the thread, so it is restored even on failure to keep
                // later tests on that thread unaffected.
                System.Threading.Thread.CurrentThread.CurrentCulture = previous;
            }
        }
    }
}
