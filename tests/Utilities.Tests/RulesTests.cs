using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.Common.Utilities.FolderSync;
using Xunit;

namespace Utilities.Tests
{
    public class RulesTests
    {
        [Fact]
        public void FileCrcIsTheStandardCrc32()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(file, Encoding.ASCII.GetBytes("123456789"));

                Assert.Equal(0xCBF43926u, CRCAlgoritham.FileCRC(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ShippedTemplateHoldsTheCrcOfTheShippedConfig()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            uint stored = uint.Parse(File.ReadAllText(Path.Combine(folder, "Template.dat")).Trim());

            Assert.Equal(CRCAlgoritham.FileCRC(Path.Combine(folder, "Config", "WSB.config")), stored);
        }

        [Theory]
        [InlineData("<r><status><code>200</code></status></r>", true)]
        [InlineData("<r><status><code>0</code></status></r>", true)]
        [InlineData("<r><status><code>404</code></status></r>", false)]
        [InlineData("<r><other/></r>", false)]
        [InlineData("<r><status><code>abc</code></status></r>", false)]
        public void RestCallSucceedsOnlyForAnOkStatusCode(string reply, bool succeeded)
        {
            Assert.Equal(succeeded, HttpStatusCodeParser.IsSuccessfulRESTCall(reply, "http://127.0.0.1/services", "//status", "code"));
        }

        [Fact]
        public void OpenFindLocatesAKeyInTheSortedItems()
        {
            QuickFind<int> finder = new QuickFind<int>(new[] { 9, 1, 5, 3, 7 }, new DelegateOpenCompare<int>((item, key) => item.CompareTo((int)key)));
            finder.Sort();
            int found;

            Assert.True(finder.OpenFind(7, out found));
            Assert.Equal(7, found);
            Assert.False(finder.OpenFind(4, out found));
        }

        [Fact]
        public void FindLocatesAKeyInTheSortedItems()
        {
            QuickFind<int> finder = new QuickFind<int>(new[] { 9, 1, 5, 3, 7 }, new DelegateComparer<int>((x, y) => x.CompareTo(y)));
            finder.Sort();
            int found;

            Assert.True(finder.Find(3, out found));
            Assert.Equal(3, found);
        }

        [Fact]
        public void LongPathTimesOfAMissingFileGiveTheDefault()
        {
            Lanvivio.Common.Utilities.LongPaths.FileInfo missing = new Lanvivio.Common.Utilities.LongPaths.FileInfo(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            DateTime fallback = new DateTime(2001, 2, 3);

            Assert.False(missing.Exists);
            Assert.Equal(fallback, missing.GetLastWriteTime(fallback));
        }

        [Fact]
        public void LongPathFileInfoSeesAFileCreatedAfterIt()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Lanvivio.Common.Utilities.LongPaths.FileInfo info = new Lanvivio.Common.Utilities.LongPaths.FileInfo(path);
            try
            {
                Lanvivio.Common.Utilities.LongPaths.File.WriteAllText(path, "abc");

                Assert.True(info.Exists);
                Assert.Equal(3, info.Length);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void PersistedObjectsFromOlderVersionsGetDefaultsForMissingValues()
        {
            SerializationInfo info = new SerializationInfo(typeof(object), new FormatterConverter());
            info.AddValue("Status", "Completed");

            Assert.Null(PersistenceUtility.GetStringPropertyValue(info, "Name"));
            Assert.True(PersistenceUtility.SetSerializedBoolValue(info, "IsPrivate", true));
            Assert.Equal(DistributionStatus.Completed, PersistenceUtility.GetEnumPropertyValue(info, "Status", typeof(DistributionStatus), DistributionStatus.DRAFT));
            Assert.Equal(DistributionStage.CREATED, PersistenceUtility.GetEnumPropertyValue(info, "Stage", typeof(DistributionStage), DistributionStage.CREATED));
        }

        [Fact]
        public void SafeListStaysUsableAfterABadIndexAndWhileItIsWalked()
        {
            using (SafeList<int> list = new SafeList<int>())
            {
                list.Add(1);
                list.Add(2);

                Assert.Throws<ArgumentOutOfRangeException>(() => list[5]);
                Assert.Throws<ArgumentOutOfRangeException>(() => list.RemoveAt(5));
                Assert.Throws<ArgumentOutOfRangeException>(() => list.Insert(5, 3));
                Assert.Throws<ArgumentException>(() => list.CopyTo(new int[1], 0));
                // Another thread can still take the list.
                System.Threading.Tasks.Task.Run(() => list.Add(3)).Wait();

                foreach (int item in list)
                {
                    if (item < 3)
                    {
                        list.Add(item + 10);
                    }
                }
                Assert.Equal(new[] { 1, 2, 3, 11, 12 }, list);
            }
        }

        [Theory]
        [InlineData("Report (3)", "Report")]
        [InlineData("Report", "Report")]
        [InlineData("Q1 (draft)", "Q1 (draft)")]
        public void ChildNameLosesOnlyItsNumberSuffix(string name, string extracted)
        {
            Assert.Equal(extracted, ContentNameUtil.ExtractName(name));
        }

        [Theory]
        [InlineData("501,502,", "501,502")]
        [InlineData("Notes..", "Notes.")]
        public void TrimmingTheLastCharacterKeepsTheRepeatsBeforeIt(string text, string trimmed)
        {
            Assert.Equal(trimmed, text.TrimLastCharacter());
        }
    }
}
