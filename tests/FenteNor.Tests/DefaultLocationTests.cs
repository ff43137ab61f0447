/*
 * Checks where the model creator puts its data when no folder is given, how a PreferencesFile
 * registry value redirects it, and which creator arguments choose the language and the model type.
 * Each test gets a fresh instance. The constructor fixes the expected default folder as FenteNor
 * under the home folder. Dispose removes the registry key and the whole home folder, so no test
 * sees another test's files or settings.
 */
using System;
using System.IO;

using FenteNor.Latte.Model;
using Microsoft.Win32;
using Xunit;

namespace FenteNor.Tests
{
    /// <summary>
    /// The test settings point the home folder, and with it the user's documents folder and
    /// Mono's registry, at a temporary folder.
    /// </summary>
    public class DefaultLocationTests : IDisposable
    {
        private readonly string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        private readonly string defaultFolder;

        public DefaultLocationTests()
        {
            // Dispose deletes home recursively, so construction stops here unless home lies under
            // the temporary path.
            Assert.StartsWith(Path.GetTempPath(), home + "/");
            defaultFolder = Path.Combine(home, "FenteNor");
        }

        public void Dispose()
        {
            // Passing false means no exception is thrown when the key was never created.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\FenteNor", false);
            Directory.Delete(home, true);
        }

        /// <summary>
        /// Stores the given full path or bare file name as PreferencesFile under the TipDesk key.
        /// </summary>
        private static void SetPreferencesFile(string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\FenteNor\TipDesk"))
            {
                key.SetValue("PreferencesFile", value);
            }
        }

        [Fact]
        public void WithoutASettingTheUsersDocumentsFolderIsUsed()
        {
            // With no registry value, the parameterless creator uses defaultFolder, and a second
            // model made the same way reads back what the first committed there.
            ILatteModel model = new LatteModelWinXmlCreator().CreateLatteModel();
            Assert.Equal(defaultFolder, model.FolderFullName);
            model.UserPreferences.SetStringValue("Test", "Value", "kept");
            model.Commit();
            Assert.True(File.Exists(Path.Combine(defaultFolder, "TipPreferences.xml")));

            ILatteModel again = new LatteModelWinXmlCreator().CreateLatteModel();
            Assert.Equal("kept", again.UserPreferences.GetStringValue("Test", "Value"));
        }

        [Fact]
        public void TheRegistrySettingNamesThePreferencesFile()
        {
            string other = Path.Combine(home, "other");
            Directory.CreateDirectory(other);
            new LatteModelWinXmlCreator().CreateLatteModel(other, true).Commit();
            // A full path as PreferencesFile moves the model to that file's folder.
            SetPreferencesFile(Path.Combine(other, "TipPreferences.xml"));
            Assert.Equal(other, new LatteModelWinXmlCreator().CreateLatteModel().FolderFullName);

            Directory.CreateDirectory(defaultFolder);
            File.Copy(Path.Combine(other, "TipPreferences.xml"), Path.Combine(defaultFolder, "Alternative.xml"));
            // A bare file name is looked up in defaultFolder. The model's folder is defaultFolder,
            // yet the copied preferences still name other as DataDirPathName.
            SetPreferencesFile("Alternative.xml");
            ILatteModel bare = new LatteModelWinXmlCreator().CreateLatteModel();
            Assert.Equal(defaultFolder, bare.FolderFullName);
            Assert.Equal(other, bare.UserPreferences.GetStringValue("Paths", "DataDirPathName"));

            string requested = Path.Combine(home, "requested");
            Directory.CreateDirectory(requested);
            // A FileInfo argument puts the model in that file's folder, even though Mine.xml has
            // not been created.
            ILatteModel model = new LatteModelWinXmlCreator().CreateLatteModel(new FileInfo(Path.Combine(requested, "Mine.xml")), true);
            Assert.Equal(requested, model.FolderFullName);
        }

        [Fact]
        public void TheLanguageIsTakenFromThePreferencesOnlyWhenAsked()
        {
            string folder = Path.Combine(home, "language");
            Directory.CreateDirectory(folder);
            ILatteModel model = new LatteModelWinXmlCreator().CreateLatteModel(folder, true);
            model.UserPreferences.LanguageCode = "DE";
            model.Commit();
            // With the fourth argument true, the language code comes from the committed
            // preferences, DE here. With false, the provider keeps EN.
            Assert.Equal("DE", new LatteModelWinXmlCreator().CreateLatteModel(folder, false, null, true).LocalizationProvider.LanguageCode);
            Assert.Equal("EN", new LatteModelWinXmlCreator().CreateLatteModel(folder, false, null, false).LocalizationProvider.LanguageCode);
        }

        [Fact]
        public void TheNonSharedTypeAndTheDefaultDataFolder()
        {
            string folder = Path.Combine(home, "plain");
            Directory.CreateDirectory(folder);
            // This overload gives a plain LatteModelWinXmlType, and the new preferences name
            // defaultFolder as DataDirPathName.
            ILatteModel model = new LatteModelWinXmlCreator().CreateLatteModel(new FileInfo(Path.Combine(folder, "TipPreferences.xml")), true, null, false, false, false);
            Assert.IsType<LatteModelWinXmlType>(model.ItemType);
            Assert.Equal(defaultFolder, model.UserPreferences.GetStringValue("Paths", "DataDirPathName"));
#pragma warning disable 618
            // The obsolete Create with no arguments also lands in defaultFolder.
            Assert.Equal(defaultFolder, LatteModelWinXml.Create().FolderFullName);
#pragma warning restore 618
        }
    }
}
