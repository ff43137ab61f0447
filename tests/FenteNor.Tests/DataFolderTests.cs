using System;
using System.IO;

using FenteNor.Latte.Model;
using Xunit;

namespace FenteNor.Tests
{
    public class DataFolderTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "latte-" + Guid.NewGuid().ToString("N"));

        public DataFolderTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void OpenChangeCommitReopen()
        {
            ILatteModel model = new LatteModelWinXmlCreator().CreateLatteModel(folder, true);
            Assert.NotNull(model.UserPreferences);
            Assert.NotNull(model.CategoryDictionary);
            Assert.NotEmpty(model.CategoryDictionary.WorkTypes);
            Assert.NotNull(model.DayViewSidePaneDescriptor);
            model.UserPreferences.SetStringValue("Test", "Value", "kept");
            model.Commit();
            Assert.True(File.Exists(Path.Combine(folder, "TipPreferences.xml")));

            ILatteModel reopened = new LatteModelWinXmlCreator().CreateLatteModel(folder, false);
            Assert.Equal("kept", reopened.UserPreferences.GetStringValue("Test", "Value"));
        }
    }
}
