/*
 * Checks how HclApp's actor manager turns a command name into engine actions: each test runs a
 * command against a new document's marker, then reads what the action manager recorded in its
 * Actions list as action id and parameter set pairs. Dialogs are answered through the Dialog.User
 * hook, which tests reset in a finally block so later tests see no hook. ProbeParamActor logs the
 * steps of a parameter-set actor so their order can be compared. The constructor empties the
 * Actions list before every test, and tests clear or reset the other shared state they read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Hcl.Actor;
using Hcl.Dialog;
using HclAppModule;
using Hnc.Controls.Widgets;
using HncParameterSetModule;
using Xunit;

namespace Hcl.Tests
{
    /// <summary>Order of the steps of a parameter-set actor, and the ids it took.</summary>
    internal class ProbeParamActor : HclParamActor
    {
        /// <summary>
        /// Static, so the log outlives the actor instance; the ParamActor test clears it before
        /// use.
        /// </summary>
        public static readonly List<string> Steps = new List<string>();
        /// <summary>
        /// What OnModify returns: OK lets the run go on to OnExecute, while Cancel stops it before
        /// executing. It is static and shared, so a test that changes it sets it back to OK.
        /// </summary>
        public static int Modify = (int)Hnc.Controls.ModalReturn.OK;

        /// <summary>
        /// Logs IsInit as it stands before base.OnInit runs. The expected steps show it is False on
        /// an actor's first run and True on later ones.
        /// </summary>
        protected override bool OnInit(HclCommand command) { Steps.Add("init" + IsInit); return base.OnInit(command); }
        /// <summary>
        /// Logs the set's id, so the test can check that it came from the command's set attribute
        /// (55).
        /// </summary>
        protected override int OnModify(HncParameterSet set) { Steps.Add("modify" + set.GetSetID()); return Modify; }
        /// <summary>
        /// Logs the action id, then leaves the executing to the base; the test then finds 777 in
        /// the Actions list.
        /// </summary>
        protected override bool OnExecute(HncParameterSet set) { Steps.Add("execute" + ActionId); return base.OnExecute(set); }
    }

    public class ActorTests
    {
        private readonly HclMarker marker;
        /// <summary>
        /// The action manager's record of executed actions; every test reads this same list
        /// instance.
        /// </summary>
        private readonly IList<KeyValuePair<int, HncParameterSet>> actions = HclActionManager.GetInstance().Actions;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh document marker and
        /// an empty Actions list.
        /// </summary>
        public ActorTests()
        {
            marker = NewDocumentMarker();
            actions.Clear();
        }

        /// <summary>The marker of a new document, with the command table read.</summary>
        internal static HclMarker NewDocumentMarker()
        {
            // The frame engine must exist before the command table is read and a frame is made.
            Assert.NotNull(HclApp.Instance.FrameEngine);
            HclApp.CommandManager.InitInternal();
            HclFrameProxy frame = new HclFrameProxy(null, new FrameAutomationSite());
            frame.NewDocument();
            return frame.GetMarker();
        }

        private static void AddCommand(string name, int action, int set)
        {
            // Builds a Command element with the action id and set id as attributes, so a test can
            // add a command that is not in the table.
            XmlElement node = new XmlDocument().CreateElement("Command");
            node.SetAttribute("name", name);
            node.SetAttribute("action", action.ToString());
            node.SetAttribute("set", set.ToString());
            HclApp.CommandManager.Add(new HclCommand(node));
        }

        [Fact]
        public void UnknownCommandRunsNothing()
        {
            // An unknown name yields false and records no action.
            Assert.False(HclApp.ActorManager.Run("NoSuchCommand", marker));
            Assert.Empty(actions);
        }

        [Fact]
        public void DeleteNonFileKeepsOnlyExistingRecentFilesOfThisApp()
        {
            Hnc.Controls.Manager.RecentManager recent = HclApp.ControlEngine.RecentManager;
            string app = HclApp.PathManager.AppName, existing = System.IO.Path.GetTempFileName();
            // Starts from an empty list, so only these three entries are judged.
            recent.ClearRecentFileList();
            recent.AddRecentFileList(new Hnc.Controls.Manager.RecentFileData { AppName = app, PathName = existing });
            // Nothing creates this path, so it counts as a missing file of this app.
            recent.AddRecentFileList(new Hnc.Controls.Manager.RecentFileData { AppName = app, PathName = existing + ".gone" });
            // This is another app's entry, and its file is missing too. The test expects it to be
            // kept, so only this app's entries are checked.
            recent.AddRecentFileList(new Hnc.Controls.Manager.RecentFileData { AppName = "Other", PathName = existing + ".other" });

            Assert.True(HclApp.ActorManager.Run("DeleteNonFile", marker));

            // Sorted so the comparison ignores list order; the temp path sorts before the same
            // path with .other added.
            string[] kept = recent.GetRecentFileListInfos().Select(r => r.PathName).OrderBy(p => p).ToArray();
            Assert.Equal(new[] { existing, existing + ".other" }, kept);
            System.IO.File.Delete(existing);
        }

        [Fact]
        public void FillColourRunsWithThePickedColourAndNotWithout()
        {
            ColorPicker picker = new ColorPicker(HclApp.ControlEngine);
            // The picker has no colour yet, so the run fails and no action is recorded.
            Assert.False(HclApp.ActorManager.Run("CellFillColorList", marker, picker));
            Assert.Empty(actions);

            // ARGB 0xFF112233 means alpha FF, red 11, green 22 and blue 33.
            picker.CurrentColor = ColorInfo.FromArgb(0xFF112233);
            Assert.True(HclApp.ActorManager.Run("CellFillColorList", marker, picker));
            Assert.Equal(53701, actions.Single().Key);
            // Property 101 holds the colour as 0x332211: alpha is dropped and the bytes are
            // reversed, so blue 33 is the high byte and red 11 the low one.
            Assert.Equal(0x332211u, HclDlgApp.Instance.AppProperty.GetProperty(101u));
            // The recent colour is stored as the full ARGB value in decimal: 0xFF112233 is
            // 4279312947.
            Assert.Equal("4279312947", HclApp.RecentManager.GetRecentList(HclApp.PathManager.AppName, "RecentColors", "Color")[0]);
        }

        [Fact]
        public void ShapeFillEmptyRunsItsActionAndForgetsTheFill()
        {
            // A fill set with id 1 is stored first, so the test can see the actor clear it.
            HclApp.Instance.AppProperty.SetProperty(HclAppProperty.Key.SHAPE_FILL, new HncParameterSet(1));
            Assert.True(HclApp.ActorManager.Run("FillEmpty", marker));
            Assert.Equal(45461, actions.Single().Key);
            // The action carries its own set, id 2150, not the stored fill set.
            Assert.Equal(2150u, actions.Single().Value.GetSetID());
            Assert.Null(HclApp.Instance.AppProperty.GetProperty((uint)HclAppProperty.Key.SHAPE_FILL));
        }

        [Fact]
        public void SelectSheetDialogHandsTheChosenSheetToTheActionOrCancels()
        {
            try
            {
                // The hook answers every dialog, and false acts as Cancel, so the run fails and
                // records no action.
                Hnc.Controls.Dialog.User = d => false;
                Assert.False(HclApp.ActorManager.Run("SelectSheetDlg", marker));
                Assert.Empty(actions);

                // Puts Sheet2 in the dialog's item 3 and answers true; the action must then carry
                // it under item 16386.
                Hnc.Controls.Dialog.User = d => { Assert.IsType<SelectSheetDlg>(d); ((HclParameterSetDlg)d).Set.SetString(3, "Sheet2"); return true; };
                Assert.True(HclApp.ActorManager.Run("SelectSheetDlg", marker));
                Assert.Equal(34570, actions.Single().Key);
                Assert.Equal("Sheet2", actions.Single().Value.GetString(16386));
            }
            finally { Hnc.Controls.Dialog.User = null; }
        }

        [Fact]
        public void RecentSymbolAsksForASymbolFirstThenReusesIt()
        {
            // Empties the recent symbols, so the first run has none to reuse and must ask.
            HclApp.RecentManager.IniManager.Clear(HclApp.PathManager.AppName, "RecentSymbols", "Symbol");
            try
            {
                // The symbol dialog's item 0 holds the chosen symbol; the action carries it as
                // item 16385.
                Hnc.Controls.Dialog.User = d => { ((Hnc.Office.Dlg.InsertSymbolDlg)d).Set.SetString(0, "*"); return true; };
                Assert.True(HclApp.ActorManager.Run("InsertRecentSymbol", marker));
            }
            finally { Hnc.Controls.Dialog.User = null; }
            Assert.Equal("*", actions.Single().Value.GetString(16385));

            // With the hook gone, the second run takes the symbol added here. Last is used because
            // the first run's action is still in the list.
            HclApp.RecentManager.AddRecentSymbol(HclApp.PathManager.AppName, new List<string> { "#" });
            Assert.True(HclApp.ActorManager.Run("InsertRecentSymbol", marker));
            Assert.Equal("#", actions.Last().Value.GetString(16385));
        }

        [Fact]
        public void ParamActorInitialisesOnceAndModifiesBeforeExecuting()
        {
            // Registers ProbeParam with action 777 and set 55. The cast below requires Create to
            // give a ProbeParamActor for this name.
            AddCommand("ProbeParam", 777, 55);
            ProbeParamActor.Steps.Clear();
            using (ProbeParamActor actor = (ProbeParamActor)HclApp.ActorManager.Create("ProbeParam", marker))
            {
                Assert.True(actor.Run(new Hnc.Controls.RunEventArgs(HclApp.ControlEngine, null)));
                // Cancel from OnModify makes Run return false and skips OnExecute, so only one
                // action, 777, is recorded.
                ProbeParamActor.Modify = (int)Hnc.Controls.ModalReturn.Cancel;
                Assert.False(actor.Run(new Hnc.Controls.RunEventArgs(HclApp.ControlEngine, null)));
                ProbeParamActor.Modify = (int)Hnc.Controls.ModalReturn.OK;
            }
            // Each Run calls OnInit, and IsInit is False only on the first.
            Assert.Equal(new[] { "initFalse", "modify55", "execute777", "initTrue", "modify55" }, ProbeParamActor.Steps);
            Assert.Equal(777, actions.Single().Key);
        }
    }
}
