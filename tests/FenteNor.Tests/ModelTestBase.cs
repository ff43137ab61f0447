using System;
using System.Globalization;
using System.IO;
using System.Threading;

using FenteNor.Latte.Model;

namespace FenteNor.Tests
{
    /// <summary>
    /// Gives each test an empty data folder and opens Latte models on it as a caller would.
    /// </summary>
    public abstract class ModelTestBase : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "latte-" + Guid.NewGuid().ToString("N"));

        protected ModelTestBase()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Directory.CreateDirectory(Folder);
        }

        public virtual void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        protected ILatteModel Open(bool initialize = true)
        {
            return new LatteModelWinXmlCreator().CreateLatteModel(Folder, initialize);
        }

        protected ILatteModel CommitAndReopen(ILatteModel model)
        {
            model.Commit();
            return Open(false);
        }
    }
}
