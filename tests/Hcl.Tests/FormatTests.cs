/*
 * Runs format commands through the actor manager with a widget as sender, then inspects the action
 * manager's recorded Actions, pairs of action id and parameter set. Run clears that list, runs one
 * command, requires exactly one recorded action and returns its set. Fill tests read nested sets
 * by archive id: the brush type at 0xA002, with the brush's own set below it. Colour tests instead
 * read back the app properties where the buttons find their colours.
 */
using System.Collections.Generic;
using System.Linq;
using Hcl.Dialog;
using HclAppModule;
using HclEngineWrapper;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Frame.Action;
using HncParameterSetModule;
using Xunit;

namespace Hcl.Tests
{
    /// <summary>Format, shape, picture and dialog commands: what reaches the engine, and what the widgets read back.</summary>
    public class FormatTests
    {
        /// <summary>
        /// A new document's marker per test, since xUnit creates a new instance for each test.
        /// </summary>
        private readonly HclMarker marker;
        /// <summary>
        /// The shared recorded-action list; cleared in the constructor because other tests leave
        /// entries in it.
        /// </summary>
        private readonly IList<KeyValuePair<int, HncParameterSet>> actions = HclActionManager.GetInstance().Actions;

        public FormatTests()
        {
            marker = ActorTests.NewDocumentMarker();
            actions.Clear();
        }

        /// <summary>
        /// Single fails the test if the command recorded no action or more than one.
        /// </summary>
        private HncParameterSet Run(string command, Widget sender, CommandType type = CommandType.None)
        {
            actions.Clear();
            Assert.True(HclApp.ActorManager.Run(command, marker, sender, type, null));
            return actions.Single().Value;
        }

        /// <summary>
        /// The id matters: actors pick the field to change by the sender's id, and a wrong id makes
        /// a command fail.
        /// </summary>
        private static Spin Spin(string id, double value)
        {
            return new Spin(HclApp.ControlEngine) { Id = id, Value = value };
        }

        [Fact]
        public void ShapesOfTwoGroupsInsertDifferentShapes()
        {
            // Same command, and only the list's id tells the group apart, so the two runs must
            // record different action ids.
            Run("InsertShapeList", new List(HclApp.ControlEngine) { Id = "IDC_LineShape", SelectedIndex = 6 }, CommandType.List);
            int line = actions.Single().Key;
            Run("InsertShapeList", new List(HclApp.ControlEngine) { Id = "IDC_RectShape", SelectedIndex = 0 }, CommandType.List);
            Assert.NotEqual(line, actions.Single().Key);
        }

        [Fact]
        public void PresetGalleryRunsTheItemsActionButNotWhenAHoverIsTakenBack()
        {
            List gallery = new List(HclApp.ControlEngine) { SelectedIndex = 9 };
            // A Previous command, as when a hover is taken back, returns false and records
            // nothing.
            Assert.False(HclApp.ActorManager.Run("CellBorderList", marker, gallery, CommandType.Previous, null));
            Assert.Empty(actions);

            // Without a type, the item itself runs: index 9 gives set 1539 and action 53914.
            Assert.Equal(1539u, Run("CellBorderList", gallery).GetSetID());
            Assert.Equal(53914, actions.Single().Key);
        }

        [Fact]
        public void FontBorderAndShapeColoursAreKeptWhereTheirButtonsReadThem()
        {
            uint color;
            Run("TextFillColorList", new ColorPicker(HclApp.ControlEngine) { CurrentColor = ColorInfo.FromArgb(0xFF0000FF) });
            // Stored without alpha and with the red and blue bytes swapped: 0xFF0000FF reads back
            // as 0xFF0000, and 0xFF102030 below as 0x302010.
            HclEngineProxy.GetInstance().GetAppProperty().GetProperty((int)HclAppProperty.Key.TextFillColor, out color);
            Assert.Equal(0xFF0000u, color);

            Assert.True(HclApp.ActorManager.Run("CellBorderColorList", marker, new ColorPicker(HclApp.ControlEngine) { CurrentColor = ColorInfo.FromArgb(0xFF102030) }));
            HclEngineProxy.GetInstance().GetAppProperty().GetProperty((int)HclAppProperty.Key.CellBorderColor, out color);
            Assert.Equal(0x302010u, color);

            Run("FillColor", new ColorButton(HclApp.ControlEngine) { ColorInfo = ColorInfo.FromArgb(0xFF445566) });
            // The fill button keeps its colour as a parameter set, with full ARGB.
            HncParameterSet fill = (HncParameterSet)HclApp.Instance.AppProperty.GetProperty(HclAppProperty.Key.FillButton);
            Assert.Equal(0xFF445566u, Hnc.Office.Util.ParameterSetUtil.ToColorInfo(fill).Argb);
        }

        [Fact]
        public void SolidBrushTakesTheColourButtonAndTheTransparencyBox()
        {
            HncParameterSet set = Run("SolidBrush", new ColorButton(HclApp.ControlEngine) { ColorInfo = ColorInfo.FromArgb(0xFF808080) });
            // The solid brush records type 1; its colour sits in the set at 0xA003, under 0xA002.
            Assert.Equal(1, set.GetUInt(0xA002));
            Assert.Equal(0xFF808080u, Hnc.Office.Util.ParameterSetUtil.ToColorInfo(set.GetItemSet(0xA003).GetItemSet(0xA002)).Argb);

            // Percent spins become fractions: 25 gives 0.25.
            set = Run("SolidBrush", Spin("IDC_Alpha", 25));
            Assert.Equal(0.25f, set.GetItemSet(0xA003).GetFloat(0xA001));
        }

        [Fact]
        public void GradientAngleAndStopsGoInTheGradientBrush()
        {
            HncParameterSet set = Run("GradientBrushAngle", Spin("IDC_GradientAngle", 45));
            // Gradient brushes record type 2 and keep their settings at 0xA004.
            Assert.Equal(2, set.GetUInt(0xA002));
            Assert.Equal(45f, set.GetItemSet(0xA004).GetFloat(0xA002));

            GradationSlider slider = new GradationSlider(HclApp.ControlEngine);
            // The second stop's offset 0.5 stays 0.5, and its alpha 40 is stored as 0.4 beside its
            // colour.
            slider.SetGradientStopsData(new[] { new GradientStopData(ColorInfo.FromArgb(0xFF000000), 0), new GradientStopData(ColorInfo.FromArgb(0xFFFFFFFF), 0.5) { Alpha = 40 } });
            HncParameterArray stops = Run("GradientStop", slider).GetItemSet(0xA004).GetItemArray(0xA008);
            Assert.Equal(2, stops.GetCount());
            Assert.Equal(0.5f, stops.GetItemSet(1).GetFloat(0xA003));
            Assert.Equal(0.4f, stops.GetItemSet(1).GetFloat(0xA002));
            Assert.Equal(0xFFFFFFFFu, Hnc.Office.Util.ParameterSetUtil.ToColorInfo(stops.GetItemSet(1).GetItemSet(0xA001)).Argb);
        }

        [Fact]
        public void TileAndStretchSpinsGoInThePictureBrush()
        {
            HncParameterSet image = Run("ImageTileWidgetSet", Spin("IDC_TileScaleX", 150)).GetItemSet(FillArchiveID.Image);
            // Scale spins are percents: 150 becomes 1.5.
            Assert.Equal(1.5f, image.GetFloat(FillImageArchiveID.ScaleX));
            image = Run("ImageTileWidgetSet", new Button(HclApp.ControlEngine) { Id = "IDC_TileCenter" }).GetItemSet(FillArchiveID.Image);
            // The centre button stores alignment 4.
            Assert.Equal(4, image.GetInt(FillImageArchiveID.AlignmentPos));

            image = Run("ImageStretchWidgetSet", Spin("IDC_StretchLeft", 10)).GetItemSet(FillArchiveID.Image);
            // A stretch margin of 10 becomes 0.1 on the region's left edge.
            Assert.Equal(0.1f, image.GetItemSet(FillImageArchiveID.RegionRect).GetFloat(Rect.L));
            // The stretch command rejects a tile spin's id and returns false.
            Assert.False(HclApp.ActorManager.Run("ImageStretchWidgetSet", marker, Spin("IDC_TileScaleX", 150)));
        }

        [Fact]
        public void TransparenciesGoAsFractionsInTheirBrush()
        {
            HncParameterSet set = Run("FillImageTransparency", Spin("IDC_ImageAlphaSpin", 20));
            // Picture brushes record type 3; the transparency 20 is stored as 0.2 under the fore
            // image.
            Assert.Equal(3, set.GetUInt(0xA002));
            HncParameterSet foreImage = set.GetItemSet(FillArchiveID.Image).GetItemSet(FillImageArchiveID.ForeImage);
            Assert.Equal(0.2f, foreImage.GetItemSet(FillArchiveID.Alpha).GetFloat(FillImageArchiveID.Alpha));

            set = Run("HatchBackgroundAlpha", Spin("IDC_BackgroundAlphaSpin", 30));
            Assert.Equal(0.3f, set.GetItemSet(FillArchiveID.Hatch).GetFloat(FillHatchArchiveID.Alpha));
        }

        [Fact]
        public void PictureCompressDialogHandsTheMarginsChosenToTheAction()
        {
            try
            {
                // Sets the left-precedence item in the dialog's Set and answers OK; the action
                // must then carry 5 as its left clip.
                Hnc.Controls.Dialog.User = d => { ((HclParameterSetDlg)d).Set.SetInt((int)Hwp.HWPDLG.COMPRESS_PICTURE__LEFT_PRECEDENT, 5); return true; };
                Assert.True(HclApp.ActorManager.Run("PictureCompressDlg", marker));
            }
            finally { Hnc.Controls.Dialog.User = null; }
            Assert.Equal(61592, actions.Single().Key);
            Assert.Equal(5, actions.Single().Value.GetInt((int)HwpCtrl.HCPICTURE_PARAMETERSET.HCPICTURE_COMPRESS_LEFT_CLIP));
        }
    }
}
