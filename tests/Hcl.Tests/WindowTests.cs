/*
 * Checks parts of the document window that work without WPF: the numeric values of the frame
 * layouts, which menu tabs a window shows as tabs are shown and hidden, and that bar toggles on a
 * frame proxy are stored in the app properties.
 */
using Hcl.Define;
using HclAppModule;
using Hnc.Controls.Views;
using Xunit;

namespace Hcl.Tests
{
    /// <summary>What of the document window runs without WPF: its layout numbers, menu tabs and bar toggles.</summary>
    public class WindowTests
    {
        public WindowTests()
        {
            Assert.NotNull(HclApp.Instance.FrameEngine);
        }

        [Fact]
        public void PreviewAndCloseNumbersNameTheLayoutsTheFrameMakes()
        {
            // PreviewActor passes 2, CloseActor 1.
            Assert.Equal(HclDef.FrameLayout.PREVIEW, (HclDef.FrameLayout)2);
            // Preview and close pass these raw numbers, so renumbering the enum would switch them
            // to other layouts.
            Assert.Equal(HclDef.FrameLayout.NORMAL, (HclDef.FrameLayout)1);
        }

        [Fact]
        public void ObjectTabsStandBesideTheLayoutTabsAndPreviewShowsOnlyItsOwn()
        {
            FrameWindow window = new FrameWindow(HclApp.ControlEngine);
            window.ShowMenuTabs(new[] { "IDC_File", "IDC_Edit" }, true);

            // Passing false appends to the shown tabs; hiding object items first makes Picture
            // replace Shape instead of adding to it.
            window.MenuBar.HideObjectMenuItems();
            window.ShowMenuTabs(new[] { "IDC_Shape" }, false);
            Assert.Equal(new[] { "IDC_File", "IDC_Edit", "IDC_Shape" }, window.ShownMenuTabs);

            window.MenuBar.HideObjectMenuItems();
            window.ShowMenuTabs(new[] { "IDC_Picture" }, false);
            Assert.Equal(new[] { "IDC_File", "IDC_Edit", "IDC_Picture" }, window.ShownMenuTabs);

            window.ShowMenuTabs(new[] { "IDC_Preview" }, true);
            Assert.Equal(new[] { "IDC_Preview" }, window.ShownMenuTabs);
        }

        [Fact]
        public void BarTogglesAreWhatTheLayoutReads()
        {
            HclFrameProxy frame = new HclFrameProxy(null, new FrameAutomationSite());
            bool eqBar = true, statusBar = true;

            frame.SetEqBarVisibleFlag(false);
            frame.SetStatusBarVisibleFlag(false);
            HclApp.Instance.AppProperty.GetProperty((uint)AppPropertyID.EquationInputBar, ref eqBar);
            HclApp.Instance.AppProperty.GetProperty((uint)AppPropertyID.StatusBar, ref statusBar);
            // The flags are restored before asserting, so a failing check still leaves both bars
            // visible for later tests.
            frame.SetEqBarVisibleFlag(true);
            frame.SetStatusBarVisibleFlag(true);

            Assert.False(eqBar);
            Assert.False(statusBar);
        }
    }
}
