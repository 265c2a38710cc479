/*
 * Checks the common-used preference section against a temporary config file. The test writes the
 * file and opens it through a mapped configuration. It edits the collection, saves, reopens the
 * file to confirm what was stored, then clears the in-memory list. Entries are looked up by name,
 * and the enabled and disabled lists follow additions and removals.
 */
using System.Configuration;
using System.IO;
using SpecDesignerPreference;
using Xunit;

namespace SpecDesigner.Tests
{
    /// <summary>
    /// The common-used list read from a config file, edited through the collection and saved.
    /// </summary>
    public class CommonUsedTest
    {
        /// <summary>
        /// The configSections entry declares the section's type so GetSection can return it as
        /// CommonUsedSection; the file starts with one enabled and one disabled entry.
        /// </summary>
        private const string Config =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<configuration>\n" +
            "  <configSections>\n" +
            "    <section name=\"CommonUsed\" type=\"SpecDesignerPreference.CommonUsedSection, SpecDesignerPreference\" />\n" +
            "  </configSections>\n" +
            "  <CommonUsed>\n" +
            "    <commonUsed>\n" +
            "      <add Name=\"axmt500\" Enable=\"Y\" />\n" +
            "      <add Name=\"aimi100\" Enable=\"N\" />\n" +
            "    </commonUsed>\n" +
            "  </CommonUsed>\n" +
            "</configuration>\n";

        /// <summary>
        /// Maps the configuration onto an arbitrary file instead of the executable's own, and hands
        /// back the Configuration so the caller can Save the edits to that file.
        /// </summary>
        private static CommonUsedSection Open(string file, out Configuration config)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = file };
            config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            return (CommonUsedSection)config.GetSection("CommonUsed");
        }

        [Fact]
        public void AddRemoveClearKeepListsInStepAndSave()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, Config);
            Configuration config;
            PreferenceConfigCollection list = Open(file, out config).CommonUsed;

            Assert.Equal("Y", list["axmt500"].Enable);
            Assert.Equal("N", list["aimi100"].Enable);

            CommonUsedElement enabled = new CommonUsedElement { Name = "abmi200", Enable = "Y" };
            CommonUsedElement disabled = new CommonUsedElement { Name = "azzi900", Enable = "N" };
            list.Add(enabled);
            list.Add(disabled);
            // The loaded axmt500 entry is also "Y" yet is not expected here, so these lists hold
            // only elements added through the collection, placed by their Enable value.
            Assert.Equal(new[] { enabled }, list.EnableList);
            Assert.Equal(new[] { disabled }, list.DisableList);
            // Two loaded entries plus two added ones give 4.
            Assert.Equal(4, list.Count);

            list.Remove(disabled);
            Assert.Empty(list.DisableList);
            // The indexer returns null for a name that is not present rather than throwing.
            Assert.Null(list["azzi900"]);
            config.Save();

            // Reopening reads from disk, so the counts show what Save wrote: 4 entries minus the
            // removed one leaves 3.
            PreferenceConfigCollection saved = Open(file, out config).CommonUsed;
            Assert.Equal("Y", saved["abmi200"].Enable);
            Assert.Null(saved["azzi900"]);
            Assert.Equal(3, saved.Count);

            // Clear runs on the first collection after the save and is never saved, so the file
            // keeps its 3 entries.
            list.Clear();
            Assert.Empty(list.EnableList);
            Assert.Empty(list.DisableList);
            Assert.Empty(list);
            File.Delete(file);
        }
    }
}
