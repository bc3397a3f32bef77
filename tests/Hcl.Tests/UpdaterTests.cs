/*
 * Checks that command updaters set the state of widgets bound to commands, based on which actions
 * are enabled and which update flags are passed. The constructor makes this test object
 * HclDlgApp's source of the current marker, so updaters get a marker over a frame proxy with no
 * frame, then initializes commands. Tests run one at a time because they share HclApp and
 * HclActionManager singletons.
 */
using HclAppModule;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hcl.Tests
{
    public class UpdaterTests : ICurrentMakerGetter
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own marker.
        /// </summary>
        private readonly HclMarker marker = new HclMarker(new HclFrameProxy(null, null));

        public HclMarker GetCurrentMarker() { return marker; }

        public UpdaterTests()
        {
            Assert.NotNull(HclApp.Instance.FrameEngine);
            HclDlgApp.Instance.CurrentMakerGetter = this;
            HclApp.CommandManager.InitInternal();
        }

        /// <summary>
        /// Looks the command up by name and returns the same widget, so a test can bind it inside
        /// its declaration.
        /// </summary>
        private static T Bind<T>(T widget, string command) where T : Widget
        {
            widget.CommandRef = HclApp.CommandManager.GetCommand(command);
            return widget;
        }

        [Fact]
        public void UpdateRunsOnOverlappingFlagsAndClearsDisabledWidgets()
        {
            Button button = Bind(new Button(HclApp.ControlEngine) { IsChecked = true }, "Group");
            List list = Bind(new List(HclApp.ControlEngine) { SelectedIndex = 2 }, "Group");
            HclActionManager.GetInstance().SetEnabledAction(45101, false);

            HclApp.Framework.Update(0x2);
            Assert.True(button.IsEnabled);
            Assert.Equal(2, list.SelectedIndex);

            // With 0x2 alone nothing changed even though action 45101 is off; 0x6 adds bit 0x4,
            // and then the button is disabled and unchecked and the list loses its selection.
            HclApp.Framework.Update(0x6);
            Assert.False(button.IsEnabled);
            Assert.False(button.IsChecked);
            Assert.Equal(-1, list.SelectedIndex);

            HclActionManager.GetInstance().SetEnabledAction(45101, true);
            // -1 sets every flag bit, so the update runs whatever flags the updater checks;
            // re-enabling 45101 first restores the shared action state.
            button.Update(-1);
            Assert.True(button.IsEnabled);
        }

        [Fact]
        public void ChartButtonIsUncheckedAndHiddenWhenDisabled()
        {
            Button button = Bind(new Button(HclApp.ControlEngine) { IsChecked = true }, "ChartDataLabelNone");
            button.Update(-1);
            Assert.False(button.IsChecked);
            Assert.Equal(AttrType.Visibility.Visible, button.Visibility);

            HclActionManager.GetInstance().SetEnabledAction(45102, false);
            button.Update(-1);
            Assert.Equal(AttrType.Visibility.Hide, button.Visibility);
            HclActionManager.GetInstance().SetEnabledAction(45102, true);
        }

        [Fact]
        public void ChartListShowsNoSelectedType()
        {
            List list = Bind(new List(HclApp.ControlEngine) { SelectedIndex = 3 }, "InsertChartList");
            list.Update(-1);
            Assert.Equal(-1, list.SelectedIndex);
        }

        [Fact]
        public void WithNoWindowOpenTheUpdatersThatReadTheCurrentFrameLeaveTheirWidgetsAlone()
        {
            Assert.Null(HclApp.Instance.Current);
            Button background = Bind(new Button(HclApp.ControlEngine) { Caption = "Background" }, "BackgroundDlg");
            Button autoText = Bind(new Button(HclApp.ControlEngine), "RegisterAutoTextDlg");
            Button originalSize = Bind(new Button(HclApp.ControlEngine), "OriginalSize");
            Button memo = Bind(new Button(HclApp.ControlEngine) { Caption = "Memo" }, "InsertMemo");

            foreach (Widget widget in new Widget[] { background, autoText, originalSize, memo })
                widget.Update(-1);

            Assert.Equal("Background", background.Caption);
            Assert.False(autoText.IsEnabled);
            Assert.False(originalSize.IsEnabled);
            Assert.Equal("Memo", memo.Caption);
        }
    }
}
