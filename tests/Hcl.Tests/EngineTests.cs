/*
 * Runs the engine against a frame site that records each layout callback, and checks the cloud
 * drive sign-in flow. The first test inserts a sheet, activates it, and expects one record per
 * step. The second signs in through the LogInNetffice command and saves to a drive URL whose file
 * lands in the folder named by HCL_NETFFICE_DIR. It reopens that file from another frame, then
 * runs the same command with the message answer Yes to sign out, after which opening fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using HclAppModule;
using Hnc.Controls;
using HncOfficeModule;
using Xunit;

namespace Hcl.Tests
{
    /// <summary>The engine's calls back to its frame, and the cloud drive.</summary>
    public class EngineTests
    {
        /// <summary>The frame's window (HclFrame needs WPF): it notes the sheet count and the active sheet at each layout call.</summary>
        private class FrameSite : IHclFrameSiteCli
        {
            /// <summary>
            /// Set after construction because the proxy takes the site first; UpdateLayout reads
            /// the document through it.
            /// </summary>
            public HclFrameProxy Frame;
            public readonly List<string> Layouts = new List<string>();

            public void UpdateCaption() { }
            /// <summary>
            /// Each record is the layout type, then the sheet count and active sheet index at the
            /// moment of the call.
            /// </summary>
            public void UpdateLayout(int layoutType) { Layouts.Add(layoutType + ": " + Frame.GetDocProxy().GetSheets() + " sheets, active " + Frame.GetDocProxy().GetActiveSheet()); }
            public bool GetSaveAsFilename(ref string path, ref uint saveAttr, ref int filterIndex, string initialFileName, string fileFilter, string dialogTitle) { return false; }
            public void GetSavePdfOptions(ref int nRange, ref int nTarget, ref int nQuality, ref int nHiddenSheet, ref int nStartPage, ref int nEndPage) { }
            public bool CloseFrame(int option) { return true; }
        }

        [Fact]
        public void ASheetInsertedThenMadeActiveReachesTheFramesSheetTabs()
        {
            FrameSite site = new FrameSite();
            site.Frame = new HclFrameProxy(site, new FrameAutomationSite());
            site.Frame.NewDocument();
            HclDocProxy doc = site.Frame.GetDocProxy();

            // As the sheet tabs' add button, then a click on the new tab.
            doc.InsertSheet(doc.GetSheets());
            // This triggers the second record; the first came from the insert, while sheet 0 was
            // still active.
            doc.SetActiveSheet(1, true, 3);
            Assert.Equal(new[] { "1: 2 sheets, active 0", "1: 2 sheets, active 1" }, site.Layouts);
            Assert.False(doc.CheckDocumentEmpty());
            site.Frame.Dispose();
        }

        [Fact]
        public void SignedInThroughLogInNetfficeADocumentSavedToTheDriveOpensAgainUntilSignedOut()
        {
            // Marker for a fresh document, whose frame does the save below.
            HclMarker marker = ActorTests.NewDocumentMarker();
            Framework framework = (Framework)HclApp.ControlEngine.Framework;
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string path = HclApp.PathManager.NetfficeServerUrl + "/Project/Book.cell";
            // Sends the drive's files to a new temp folder, which the file-exists assert checks.
            Environment.SetEnvironmentVariable("HCL_NETFFICE_DIR", folder);
            try
            {
                // The callback answers OK only for the sign-in web view dialog.
                Hnc.Controls.Dialog.User = d => d is Hnc.Office.Dlg.NetfficeLoginWebViewDlg;
                Assert.True(HclApp.ActorManager.Run("LogInNetffice", marker));
                Assert.True(new NetfficeUtilProxy().FindSessionByNetfficeDriveUrl());

                Assert.True(marker.GetFrameProxy().SaveDocument(path, 0, 512));
                Assert.True(File.Exists(Path.Combine(folder, "Project", "Book.cell")));
                HclFrameProxy other = new HclFrameProxy(null, new FrameAutomationSite());
                Assert.True(other.OpenDocument(path, 0, 0, null));
                Assert.Equal("Book.cell", other.GetDocProxy().GetDocumentTitle());

                // With a session open, the same command asks before signing out; answering Yes
                // ends the session.
                framework.MessageAnswer = (int)HDialogResult.Yes;
                Assert.True(HclApp.ActorManager.Run("LogInNetffice", marker));
                Assert.False(new NetfficeUtilProxy().FindSessionByNetfficeDriveUrl());
                // With no session, the drive path no longer opens.
                Assert.False(other.OpenDocument(path, 0, 0, null));
                other.Dispose();
            }
            finally
            {
                // Resets the shared settings even if an assert failed: the hook, the No answer,
                // the session and the environment variable.
                Hnc.Controls.Dialog.User = null;
                framework.MessageAnswer = (int)HDialogResult.No;
                new NetfficeUtilProxy().NetfficeLogout();
                Environment.SetEnvironmentVariable("HCL_NETFFICE_DIR", null);
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}
