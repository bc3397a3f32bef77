/*
 * Checks the command table and the frame built from the UX. It tests that every command gets an
 * actor, how widgets bound to commands run their actions, and how a frame update reaches its
 * widgets and the actor update handler. Each test gets a frame from NewFrame, which initialises
 * the frame engine once and reads the command table and data sources again. Dispose releases that
 * frame after the test, and executed actions are read from the action manager's Actions list,
 * which the constructor clears.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Hcl.Actor;
using HclAppModule;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using HncParameterSetModule;
using Xunit;

namespace Hcl.Tests
{
    /// <summary>The command table, the frame's UX and the runs of the widgets it binds.</summary>
    public class CommandTests : System.IDisposable
    {
        /// <summary>
        /// Static, so FrameEngine.Init runs only once for all tests of this class, while each frame
        /// still reads both tables afresh.
        /// </summary>
        private static bool engineInit;
        private readonly FrameWindow frame;
        private readonly IList<KeyValuePair<int, HncParameterSet>> actions = HclActionManager.GetInstance().Actions;

        public CommandTests()
        {
            frame = NewFrame();
            actions.Clear();
        }

        /// <summary>A frame loaded from the UX, with the command table and data sources read afresh.</summary>
        internal static FrameWindow NewFrame()
        {
            if (!engineInit)
            {
                HclApp.Instance.FrameEngine.Init("Product", "Version", "HCell");
                engineInit = true;
            }
            HclApp.CommandManager.InitInternal();
            HclApp.DataSourceManager.InitInternal();
            // The frame is made after both tables are read, so its widgets can bind commands and
            // data sources.
            return HclApp.FrameManager.CreateFrame(null, true, false);
        }

        /// <summary>
        /// xUnit calls Dispose after each test, so each frame is released before the next test
        /// makes its own.
        /// </summary>
        public void Dispose() { frame.Dispose(); }

        /// <summary>
        /// The cast requires the named command to be an HclCommand.
        /// </summary>
        private static HclCommand Command(string name) { return (HclCommand)HclApp.CommandManager.GetCommand(name); }

        [Fact]
        public void EveryCommandOfTheTableHasAnActorAndItsOwnAction()
        {
            // Only HclCommand entries are checked; a count above 1000 shows the full table was
            // read.
            List<HclCommand> commands = HclApp.CommandManager.Commands.OfType<HclCommand>().ToList();
            Assert.True(commands.Count > 1000);
            foreach (HclCommand command in commands)
                Assert.NotNull(HclApp.ActorManager.Create(command.Name));
            // Only the recent symbols' button and list share the action that the code names for both.
            Assert.Equal(new[] { 53793 }, commands.GroupBy(c => c.ActionId).Where(g => g.Count() > 1).Select(g => g.Key));
        }

        [Fact]
        public void ACommandWithoutAnActorOfItsOwnRunsItsActionThroughTheAppModuleActor()
        {
            // RenameSheetDlg has no actor of its own, so Create gives the general
            // HclAppModuleActor.
            using (IActor actor = HclApp.ActorManager.Create("RenameSheetDlg"))
                Assert.IsType<HclAppModuleActor>(actor);

            Assert.True(HclApp.ActorManager.Run("RenameSheetDlg"));
            // The general actor runs the command's own action id.
            Assert.Equal(Command("RenameSheetDlg").ActionId, actions.Single().Key);
        }

        [Fact]
        public void AFramesPanelsMenusAndRegisteredLoadersAreBuiltFromTheUx()
        {
            Assert.Contains(frame.MenuBar.Children, tab => tab.Id == "IDC_Preview");

            // The status bar's content is loaded before its widgets are looked up.
            frame.StatusBarPanel.LoadCurrent();
            Assert.IsType<Label>(frame.Find("IDC_VoiceStatus", true));
            Assert.Equal("StatusBarCellMode", ((Widget)frame.Find("IDC_StatusBarCellMode", true)).CommandRef.Name);

            // The View tab is selected first, since the RowCol is looked up inside its content.
            frame.SelectMenuTab("IDC_View", true);
            Assert.NotNull(frame.Find("IDC_SelectMultiplePages", true) as RowCol);

            // A bare DefinedNameList element with a command attribute, handed to the UX loader to
            // check which widget it builds for that element name.
            XmlElement node = new XmlDocument().CreateElement("DefinedNameList");
            node.SetAttribute("command", "PasteDefinedName");
            using (Widget names = (Widget)HclApp.Instance.FrameEngine.UxXmlLoader.Load(node))
            {
                Assert.IsType<Hcl.Widgets.DefinedNameList>(names);
                Assert.Equal("PasteDefinedName", names.CommandRef.Name);
            }

            // The TabPane context menu must offer RenameSheetDlg.
            using (ContextMenu menu = HclApp.ContextMenuManager.Load("TabPane"))
                Assert.NotNull(menu.FindByCommandName("RenameSheetDlg", true));
        }

        [Fact]
        public void AGalleryRunsTheChosenItemAndItsButtonShowsItsPicture()
        {
            // Loads the format toolbox, so the border gallery is there to be found.
            frame.ToolBoxPanel.LoadCurrent("IDC_FormatToolBox");
            List gallery = (List)frame.Find("IDC_CellBorderList", true);

            // Executing with item 3 chosen must run action 53908. It must also put item 3's
            // picture from IDD_CellBorder16, as the same image instance, on the gallery's parent
            // button.
            gallery.SelectedIndex = 3;
            Assert.True(gallery.Execute());

            Assert.Equal(53908, actions.Single().Key);
            Assert.Same(HclApp.DataSourceManager.GetAt("IDD_CellBorder16").GetImage(3), ((Button)gallery.Parent).Image);
        }

        [Fact]
        public void TheLaunchersBlankDocumentItemClosesTheLauncherForANewDocument()
        {
            frame.Launcher.Show();

            // The new document's window needs WPF, which does not run here: only the item's own step is seen.
            Record.Exception(() => ((Widget)frame.Launcher.Find("IDC_LauncherBlankDocument", false)).Execute());

            // The launcher must be closed whether or not the new document's window appeared.
            Assert.False(frame.Launcher.IsShow());
        }

        [Fact]
        public void AFrameUpdateRefreshesItsWidgetsAndRunsTheActorUpdateHandler()
        {
            // A button bound to Group, added to the toolbar so the frame update reaches it.
            Button group = new Button(HclApp.ControlEngine) { CommandRef = Command("Group") };
            frame.ToolBarPanel.Add(group);
            int handled = 0;
            // Counts calls of the actor update handler; one update must call it once.
            HclApp.Instance.FrameEngine.SetActorUpdateHandler(sender => handled++);
            // Disables Group's action, so the update must turn the button off.
            HclActionManager.GetInstance().SetEnabledAction(Command("Group").ActionId, false);

            frame.Update(FrameWindow.UpdatePriority.Normal);

            // Turned back on before the asserts so that no later test sees it disabled; the button
            // keeps the state the update gave it.
            HclActionManager.GetInstance().SetEnabledAction(Command("Group").ActionId, true);
            Assert.False(group.IsEnabled);
            Assert.Equal(1, handled);
        }
    }
}
