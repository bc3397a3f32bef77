/*
 * Checks document-level behaviour through the app singleton: recent-file order and pruning,
 * opening through a frame proxy, how PDF options are stored, and settings kept between two engine
 * starts. The recent-file tests work on the shared global RecentManager, and the PDF test empties
 * the stored options first. The settings test gives its engines a unique product name. In finally
 * it deletes the application-data folder that name maps to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HclAppModule;
using Hnc.Controls.Manager;
using Hnc.Controls.Widgets;
using Hnc.Office.Util;
using Xunit;

namespace Hcl.Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// Returns the paths in the list's own order; the tests expect newest first.
        /// </summary>
        private static string[] RecentPaths()
        {
            return HclApp.ControlEngine.RecentManager.GetRecentFileListInfos().Select(r => r.PathName).ToArray();
        }

        [Fact]
        public void RecentFilesAreNewestFirstOnceAndDeleteNonFileKeepsTheirOrder()
        {
            Assert.NotNull(HclApp.Instance.FrameEngine);
            RecentManager recent = HclApp.ControlEngine.RecentManager;
            // GetTempFileName creates first and second on disk, while gone is never created,
            // making it the one entry DeleteNonFile should remove.
            string first = Path.GetTempFileName(), second = Path.GetTempFileName(), gone = first + ".gone";
            recent.ClearRecentFileList();
            // Adding first again moves it to the front instead of listing it twice: adds of first,
            // gone, second, first give first, second, gone.
            foreach (string path in new[] { first, gone, second, first })
                recent.AddRecentFileList(new RecentFileData { PathName = path });
            Assert.Equal(new[] { first, second, gone }, RecentPaths());

            // Drops the entries whose file is missing and keeps the others in their order.
            Assert.True(HclApp.ActorManager.Run("DeleteNonFile", null));
            Assert.Equal(new[] { first, second }, RecentPaths());
            File.Delete(first);
            File.Delete(second);
        }

        [Fact]
        public void OpenOfAMissingFileFailsAndAnOpenedFileComesFirstInTheRecentFiles()
        {
            Assert.True(HclApp.Instance.CreateAppEngine());
            HclFrameProxy frame = new HclFrameProxy(null, new FrameAutomationSite());
            frame.NewDocument();
            HclDocProxy doc = frame.GetDocProxy();
            string existing = Path.GetTempFileName();

            // A path that does not exist fails to open and leaves the new document empty.
            Assert.False(frame.OpenDocument(existing + ".gone", 0, 0, null));
            Assert.True(doc.CheckDocumentEmpty());
            Assert.True(frame.OpenDocument(existing, 0, 0, null));
            // The file opens into the same document proxy, not a new one, and becomes the newest
            // recent file.
            Assert.Same(doc, frame.GetDocProxy());
            Assert.True(doc.IsOpenedFile(existing));
            Assert.Equal(existing, RecentPaths()[0]);
            File.Delete(existing);
            frame.Dispose();
        }

        [Fact]
        public void PdfOptionsLeftEmptyAreNotStoredSoTheFrameCanParseTheOthers()
        {
            OfficeRecentManager recent = (OfficeRecentManager)HclApp.ControlEngine.RecentManager;
            // Starts from an empty stored list, so only what this dialog saves is read back.
            recent.SetSaveAsPdfOption(new List<KeyValuePair<string, string>>());
            using (Hcl.FileDialog.HclFileSaveAsPdfOptionDialog dlg = new Hcl.FileDialog.HclFileSaveAsPdfOptionDialog(HclApp.ControlEngine, null))
            {
                Hnc.Controls.Dialog.User = d =>
                {
                    ((ITextable)d.Find("IDC_StartPage", true)).Text = "2";
                    ((ITextable)d.Find("IDC_EndPage", true)).Text = "last";
                    return true;
                };
                try { Assert.True(dlg.ShowDialog() == true); }
                finally { Hnc.Controls.Dialog.User = null; }
            }

            List<KeyValuePair<string, string>> options = new List<KeyValuePair<string, string>>();
            recent.GetSaveAsPdfOption(ref options);
            // The end page given as text that is not a number is absent, as are options left
            // empty. Only the start page and the hidden-sheet check remain, in that order.
            Assert.Equal(new[] { "StartPage=2", "HiddenSheet=False" }, options.Select(o => o.Key + "=" + o.Value).ToArray());
        }

        [Fact]
        public void SettingsWrittenAtOneStartAreReadAtTheNext()
        {
            // A new name per run, so a previous run's settings cannot satisfy the asserts.
            string product = "HclTests" + Guid.NewGuid().ToString("N");
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Hnc", "User", product);
            try
            {
                HclFrameEngine first = new HclFrameEngine();
                first.Init(product, "100", "HCell");
                HclRecentManager recent = (HclRecentManager)first.ControlEngine.RecentManager;
                recent.SaveStatusbarInfos(new Dictionary<string, bool> { { "Zoom", false } });
                recent.AddRecentFileList(new RecentFileData { PathName = "Book1.cell" });

                HclFrameEngine next = new HclFrameEngine();
                // The same arguments as the first engine, so this one reads what that one wrote.
                next.Init(product, "100", "HCell");
                recent = (HclRecentManager)next.ControlEngine.RecentManager;
                // Zoom starts true here, so reading false proves the saved value was loaded.
                Dictionary<string, bool> infos = new Dictionary<string, bool> { { "Zoom", true } };
                recent.LoadStatusbarInfos(infos);
                Assert.False(infos["Zoom"]);
                // Single also proves that exactly one entry is listed for HCell.
                Assert.Equal("Book1.cell", recent.GetRecentFileListInfos("HCell").Single().PathName);
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}
