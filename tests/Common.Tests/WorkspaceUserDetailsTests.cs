using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Xunit;

namespace Common.Tests
{
    public class WorkspaceUserDetailsTests
    {
        private static bool CanBeKeyContact(WorkspaceUserRoleType role)
        {
            WorkspaceUserDetails details = new WorkspaceUserDetails();
            details.Role = role;
            return details.CanBeKeyContact();
        }

        [Fact]
        public void HiddenManagerPlusCannotBeKeyContact()
        {
            Assert.False(CanBeKeyContact(WorkspaceUserRoleType.HIDDENMANAGERPLUS));
        }

        [Fact]
        public void ManagerLtdCanBeKeyContactThoughBelowManager()
        {
            Assert.True(CanBeKeyContact(WorkspaceUserRoleType.MANAGERLTD));
        }

        [Fact]
        public void KeyContactNeedsManagerOrAbove()
        {
            Assert.False(CanBeKeyContact(WorkspaceUserRoleType.PUBLISHER));
            Assert.True(CanBeKeyContact(WorkspaceUserRoleType.MANAGER));
        }

        [Fact]
        public void JapaneseDisplayNameFallsBackFromSortToAlphabetNames()
        {
            CultureInfo previous = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("ja-JP");
                WorkspaceUserDetails details = new WorkspaceUserDetails();
                details.FirstName = "Taro";
                UserField sortFirstName = new UserField("First Name", UserFieldTypes.Sort, "tarou");
                details.UserFields = new Collection<UserField>
                {
                    new UserField("First Name", UserFieldTypes.Alphabet, "Taro"),
                    new UserField("Last Name", UserFieldTypes.Alphabet, "Yamada"),
                    sortFirstName,
                    new UserField("Last Name", UserFieldTypes.Sort, "yamada")
                };

                Assert.Equal("yamada tarou", details.DisplayName);

                // Without both sort names the alphabet (standard) names are used.
                details.UserFields.Remove(sortFirstName);

                Assert.Equal("Yamada Taro", details.DisplayName);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }

        [Fact]
        public void ItalianIsOfferedOnceToAClientOtherThanTheListedOnes()
        {
            FieldInfo cachedId = typeof(ConnectionParameters).GetField("clientId", BindingFlags.NonPublic | BindingFlags.Static);
            object previous = cachedId.GetValue(null);
            try
            {
                cachedId.SetValue(null, "ILC-Outlook");
                string italian = LanguagePreferences.GetLocalizedUserLanguage(UserLanguage.Italian);

                Assert.Single(LanguagePreferences.GetAvailableLanguages(), l => l == italian);
            }
            finally
            {
                cachedId.SetValue(null, previous);
            }
        }

        [Fact]
        public void PlaceholderWithoutNamesDoesNotMatchAnotherPlaceholder()
        {
            WorkspaceUserDetails blank = new WorkspaceUserDetails();
            blank.IsPlaceHolderUser = true;
            WorkspaceUserDetails other = new WorkspaceUserDetails();
            other.IsPlaceHolderUser = true;
            other.FirstName = "Ana";
            other.LastName = "Silva";
            other.Organization = "Northbridge";
            other.Phone = "555 0100";

            Assert.False(blank.CompareTo(other));
        }

        private static T RemotingCopy<T>(T value)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void DoNotSendAlertSurvivesTheRemotingSerialization()
        {
            WorkspaceUserDetails details = new WorkspaceUserDetails();
            details.DoNotSendAlert = true;

            Assert.True(RemotingCopy(details).DoNotSendAlert);
        }

        [Fact]
        public void AliasEmailAlertTextAndTruncatedOrganizationSurviveTheRemotingSerialization()
        {
            WorkspaceUserDetails details = new WorkspaceUserDetails();
            details.AliasEmailId = "ana.alias@example.com";
            details.CustomAlertText = "Welcome to the deal room.";
            details.IsOrganizationNameTruncated = true;

            WorkspaceUserDetails copy = RemotingCopy(details);

            Assert.Equal("ana.alias@example.com", copy.AliasEmailId);
            Assert.Equal("Welcome to the deal room.", copy.CustomAlertText);
            Assert.True(copy.IsOrganizationNameTruncated);
        }

        [Fact]
        public void SecuredNamingRuleAndBpmSettingsSurviveTheRemotingSerialization()
        {
            WorkspaceSettings settings = new WorkspaceSettings();
            settings.IsSecured = true;
            settings.NamingRuleEnabled = true;
            settings.BPMEnabled = true;

            WorkspaceSettings copy = RemotingCopy(settings);

            Assert.True(copy.IsSecured);
            Assert.True(copy.NamingRuleEnabled);
            Assert.True(copy.BPMEnabled);
        }
    }
}
