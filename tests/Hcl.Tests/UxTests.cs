using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Hcl.Actor;
using Hcl.Actor.Shape.ObjectPropertyActors.ZL;
using Hcl.Define;
using Hcl.Updater;
using HclAppModule;
using Hnc.Controls;
using Hnc.Controls.Manager;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using Hnc.Frame.Action;
using HncParameterSetModule;
using Xunit;

namespace Hcl.Tests
{
    using View = Hnc.Controls.Views.View;

    /// <summary>The frame's UX: each command on the widget its actor and updater use, and the commands the code runs by number.</summary>
    public class UxTests : IDisposable
    {
        private readonly FrameWindow frame;
        private readonly IList<KeyValuePair<int, HncParameterSet>> actions = HclActionManager.GetInstance().Actions;

        public UxTests()
        {
            frame = CommandTests.NewFrame();
            actions.Clear();
        }

        public void Dispose() { frame.Dispose(); }

        private static WorkspaceItem Pane(string id)
        {
            WorkspaceItem pane = new WorkspaceItem(HclApp.ControlEngine);
            Assert.True(HclApp.Instance.FrameEngine.UxXmlLoader.LoadChildren(pane, "Workspace", id));
            return pane;
        }

        /// <summary>The widget class that the actors and updaters of a family cast the widget they are given to.</summary>
        private static readonly Dictionary<Type, Type> Families = new Dictionary<Type, Type>
        {
            { typeof(HclActors.HclNumberEditableActor), typeof(INumberEditable) },
            { typeof(HclNumberEditableUpdater), typeof(INumberEditable) },
            { typeof(HclMultiSelectEditableActor), typeof(IMultiSelectEditable) },
            { typeof(HclSelectEditableUpdater), typeof(ISelectEditable) },
            { typeof(GradientStopActor), typeof(GradationSlider) },
            { typeof(ColorPickerActor), typeof(ColorPicker) },
            { typeof(HclColorPickerActor), typeof(ColorPicker) },
            // Toggles that read the state their use gave: only a check flips when used.
            { typeof(Actor.View.ToggleEquationActor), typeof(Check) },
            { typeof(Actor.View.ToggleStatusBarActor), typeof(Check) },
            { typeof(Actor.Format.CustomTextActor), typeof(Check) },
            { typeof(Actor.Format.TextOverflowActor), typeof(Check) },
            { typeof(Actor.Format.TextBoxMarginAutoActor), typeof(Check) },
        };

        [Fact]
        public void EveryCommandsWidgetIsOfTheClassItsActorAndUpdaterUse()
        {
            // The UX's elements as the loader makes them (the formula tab's function lists need WPF to be made here),
            // less the context menus, whose items work on the menu's data.
            XmlDocument ux = new XmlDocument();
            ux.Load(HclApp.Instance.FrameEngine.UxXmlLoader.UxPath);
            List<XmlElement> nodes = ux.SelectNodes("/Ux/*[name() != 'ContextMenu']//*[@command]").OfType<XmlElement>().ToList();
            Assert.True(nodes.Count > 1000);
            List<string> wrong = new List<string>();
            foreach (XmlElement node in nodes)
            {
                // A drop-down holding the command's own widgets, and a panel holding those of its commands, are left out.
                string name = node.GetAttribute("command");
                if (node.SelectSingleNode(".//*[@command='" + name + "']") != null)
                    continue;
                foreach (Type runner in new[] { ActorManager.FindType(name + "Actor", typeof(IActor)), ActorManager.FindType(name + "Updater", typeof(IUpdater)) })
                    foreach (KeyValuePair<Type, Type> family in Families.Where(f => runner != null && f.Key.IsAssignableFrom(runner)))
                    {
                        Type widget = ActorManager.FindType(node.Name, typeof(View));
                        if (!typeof(Hnc.Controls.Panels.Panel).IsAssignableFrom(widget) && !family.Value.IsAssignableFrom(widget))
                            wrong.Add(name + " on " + node.Name + " " + node.GetAttribute("id"));
                    }
            }
            Assert.Empty(wrong);
        }

        [Fact]
        public void APanesNumberBoxAndGradientSliderRunTheirActionWithTheValueSet()
        {
            using (WorkspaceItem pane = Pane("IDC_ObjectProperty"))
            {
                Spin alpha = (Spin)pane.Find("IDC_ImageAlphaSpin", true);
                alpha.Value = 20;
                Assert.True(alpha.Execute());
                HncParameterSet image = actions.Single().Value.GetItemSet(FillArchiveID.Image);
                Assert.Equal(0.2f, image.GetItemSet(FillImageArchiveID.ForeImage).GetItemSet(FillArchiveID.Alpha).GetFloat(FillImageArchiveID.Alpha));

                actions.Clear();
                GradationSlider slider = (GradationSlider)pane.Find("IDC_GradationSlider", true);
                slider.SetGradientStopsData(new[] { new GradientStopData(ColorInfo.FromArgb(0xFFFF0000), 0), new GradientStopData(ColorInfo.FromArgb(0xFF0000FF), 1) });
                Assert.True(slider.Execute());
                Assert.Equal(((HclCommand)HclApp.CommandManager.GetCommand("GradientStop")).ActionId, actions.Single().Key);
                Assert.Equal(2, actions.Single().Value.GetItemSet(0xA004).GetItemArray(0xA008).GetCount());
            }
        }

        [Fact]
        public void TheNumbersTheCodeRunsFindTheirCommands()
        {
            using (IActor close = HclApp.ActorManager.Create(HclApp.CommandManager.GetCommand(53314).Name))
                Assert.IsType<Actor.PreView.CloseActor>(close);

            // The panes that ShowWorkSpace finds by number are panes of the UX.
            foreach (int number in new[] { 45777, (int)HclDef.HclWorkSpaceType.UserCatalog })
                using (HclActors.HclWorkspaceViewActor actor = (HclActors.HclWorkspaceViewActor)HclApp.ActorManager.Create(HclApp.CommandManager.GetCommand(number).Name))
                    Assert.NotNull(HclApp.Instance.FrameEngine.UxXmlLoader.FindNode("Workspace", actor.WorkspaceId));
        }

        [Fact]
        public void APreviewSizeComboOffersItsPagesAndItsOtherItemOpensThePageSetup()
        {
            frame.ToolBoxPanel.LoadCurrent("IDC_PreviewToolBox");
            Combo combo = (Combo)frame.Find("IDC_PreviewHeightCombo", true);
            combo.SelectedIndex = combo.ItemsCount - 1;

            Assert.True(combo.Execute());
            Assert.Equal(((HclCommand)HclApp.CommandManager.GetCommand("PageSetupDlg")).ActionId, actions.Single().Key);
        }

        [Fact]
        public void AShapeGalleryOffersItsDataSourcesShapesAndInsertsThePickedOne()
        {
            frame.ToolBoxPanel.LoadCurrent("IDC_InsertToolBox");
            List gallery = (List)frame.Find("IDC_RectShape", true);
            gallery.SelectedIndex = gallery.ItemsCount - 1;

            // The last of the nine rectangles, picked from the list: inserted one after another (ids from 45250 on).
            Assert.True(gallery.Execute());
            Assert.Equal(45250 + 20, actions.Single().Key);
        }
    }
}
