using System.Collections.Generic;
using HclAppModule;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using Xunit;

namespace Hcl.Tests
{
    /// <summary>What a user's click, right-click and an update do to the frame's widgets, panes and context menus.</summary>
    public class FrameworkTests : System.IDisposable, ICurrentMakerGetter
    {
        private readonly FrameWindow frame;
        private readonly HclMarker marker = new HclMarker(new HclFrameProxy(null, null));

        public HclMarker GetCurrentMarker() { return marker; }

        public FrameworkTests()
        {
            frame = CommandTests.NewFrame();
            HclDlgApp.Instance.CurrentMakerGetter = this;
        }

        public void Dispose() { frame.Dispose(); }

        private static void EnableAction(string command, bool enable)
        {
            HclActionManager.GetInstance().SetEnabledAction(((HclCommand)HclApp.CommandManager.GetCommand(command)).ActionId, enable);
        }

        [Fact]
        public void ACheckFlipsWhenUsedBeforeItsActorRuns()
        {
            frame.ToolBoxPanel.LoadCurrent("IDC_ShapeToolBox");
            Check tile = (Check)frame.Find("IDC_SetTileStyle", true);
            List<bool?> seen = new List<bool?>();
            // Raised as the actor is run with the check; the actor itself stops at the document window (WPF).
            tile.Commanding += (s, e) => seen.Add(tile.IsChecked);

            tile.Execute();
            tile.Execute();

            Assert.Equal(new bool?[] { true, false }, seen);
        }

        [Fact]
        public void APaneIsUpdatedWhenItOpensAndWithItsFrame()
        {
            // The program's pane factory needs WPF (README), and so do the updaters of IDC_ObjectProperty's galleries:
            // the pane is the framework's plain one, with a widget bound to FillEmpty as IDC_ObjectProperty has.
            Hnc.Frame.Loader.IWorkspaceItemFactory factory = HclApp.UxXmlLoader.WorkspaceItemFactory;
            HclApp.UxXmlLoader.RegisterWorkspaceItemFactory(null);
            using (WorkspaceItem pane = frame.WorkspaceManager.Open("IDC_WS_Action"))
            {
                Button fill = new Button(HclApp.ControlEngine) { CommandRef = HclApp.CommandManager.GetCommand("FillEmpty") };
                pane.Add(fill);
                frame.WorkspaceManager.Close("IDC_WS_Action");
                EnableAction("FillEmpty", false);

                frame.WorkspaceManager.Open("IDC_WS_Action");
                bool enabledWhenOpened = fill.IsEnabled;
                EnableAction("FillEmpty", true);
                frame.Update(FrameWindow.UpdatePriority.Normal);

                HclApp.UxXmlLoader.RegisterWorkspaceItemFactory(factory);
                Assert.False(enabledWhenOpened);
                Assert.True(fill.IsEnabled);
            }
        }

        [Fact]
        public void AContextMenuOpensWithItsItemsUpdated()
        {
            EnableAction("RenameSheetDlg", false);

            HclApp.ContextMenuManager.Open((int)ContainerType.TabPane, 0, 0);

            EnableAction("RenameSheetDlg", true);
            using (ContextMenu menu = HclApp.ContextMenuManager.OpenMenu)
                Assert.False(menu.Find("IDC_RenameSheetDlg", true).IsEnabled);
        }

        [Fact]
        public void ARightClickOnTheShapeGalleryOpensItsMenuForTheShapeUnderThePointer()
        {
            frame.ToolBoxPanel.LoadCurrent("IDC_ShapeToolBox");
            Widget gallery = (Widget)frame.Find("IDC_InsertShapeToolBoxGallery", true);
            List rects = (List)gallery.Find("IDC_RectShape", false);
            rects.ExecuteIndex = 2;

            gallery.RightClick(rects);

            using (ContextMenu menu = HclApp.ContextMenuManager.OpenMenu)
            {
                Assert.Equal("IDC_InsertShapeMenu", menu.Id);
                // InsertShapeMulti's actor reads the shape from the second datum its item runs with.
                Assert.Equal(new object[] { gallery, rects }, menu.AddedDatas);
            }
        }
    }
}
