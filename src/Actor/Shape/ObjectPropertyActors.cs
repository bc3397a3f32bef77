using System.Linq;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using Hnc.Frame.Action;
using HclAppModule;
using HncParameterSetModule;

namespace Hcl.Actor.Shape
{
    /// <summary>
    /// The shape outline tab: "no line" runs OutlineEmpty, another tab runs the outline action with the recent line
    /// brush of the tab's type (1 solid, 2 gradient) in an outline set, as MarkerLineTabActor does.
    /// </summary>
    class LineTabActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            Tab tab = args == null ? null : args.Sender as Tab;
            if (tab == null)
                return false;
            if (tab.SelectedIndex == 0)
                return HclApp.ActorManager.Run("OutlineEmpty", Marker);

            HclFrame frame = HclApp.Instance.Current;
            UIHelper uiHelper = frame == null ? null : frame.GetUIHelper();
            HncParameterSet brush = uiHelper == null ? null : uiHelper.GetRecentBrush(tab.SelectedIndex, true, false);
            if (brush == null)
                return false;

            HncParameterSet outline = new HncParameterSet(32789);
            outline.SetItemSet(40971, brush);
            bool result = HclActionManager.GetInstance().ExecuteAction(Marker, ActionId, outline);
            outline.Dispose();
            return result;
        }
    }

    /// <summary>
    /// A widget of the tile set of a picture fill (IDC_TileWidgetSet: the offset and scale spins, the alignment and
    /// symmetry buttons) puts its value in the picture set as HclBrushUpdater reads it (scales as fractions) and runs
    /// actionID with it.
    /// </summary>
    class ImageTileWidgetSetActor : SetTileStyleActor
    {
        private static readonly string[] alignments = { "IDC_TileLeftTop", "IDC_TileTop", "IDC_TileRightTop", "IDC_TileLeft", "IDC_TileCenter", "IDC_TileRight", "IDC_TileLeftBottom", "IDC_TileBottom", "IDC_TileRightBottom" };
        private static readonly string[] symmetries = { "IDC_TileSymmetryNo", "IDC_TileSymmetryHoriz", "IDC_TileSymmetryVert", "IDC_TileSymmetryAll" };
        private static readonly int[] symmetryStyles = { FillImageArchiveEnumValue.Symmetry.None, FillImageArchiveEnumValue.Symmetry.Horiz, FillImageArchiveEnumValue.Symmetry.Vert, FillImageArchiveEnumValue.Symmetry.All };

        protected override bool OnRun(RunEventArgs args)
        {
            Widget sender = args == null ? null : args.Sender;
            if (sender == null)
                return false;

            HncParameterSet imageSet = new HncParameterSet(0x8013);
            if (!OnSetImageItem(imageSet, sender.Id, sender as INumberEditable))
                return false;

            HncParameterSet set = ObjectPropertyActors.ZL.Brush.Create(SetId, 3, FillArchiveID.Image, imageSet);
            bool result = HclActionManager.GetInstance().ExecuteAction(Marker, actionID, set);
            set.Dispose();
            return result;
        }

        /// <summary>Puts the value of the widget with the id in the picture set; false for a widget of another set.</summary>
        protected virtual bool OnSetImageItem(HncParameterSet imageSet, string id, INumberEditable number)
        {
            int index = System.Array.IndexOf(alignments, id);
            if (index >= 0)
            {
                imageSet.SetInt(FillImageArchiveID.AlignmentPos, index);
                return true;
            }
            index = System.Array.IndexOf(symmetries, id);
            if (index >= 0)
            {
                imageSet.SetInt(FillImageArchiveID.Style, symmetryStyles[index]);
                return true;
            }
            if (number == null)
                return false;

            switch (id)
            {
                case "IDC_TileOffsetX": imageSet.SetFloat(FillImageArchiveID.OffsetX, number.Value); return true;
                case "IDC_TileOffsetY": imageSet.SetFloat(FillImageArchiveID.OffsetY, number.Value); return true;
                case "IDC_TileScaleX": imageSet.SetFloat(FillImageArchiveID.ScaleX, number.Value / 100); return true;
                case "IDC_TileScaleY": imageSet.SetFloat(FillImageArchiveID.ScaleY, number.Value / 100); return true;
            }
            return false;
        }
    }

    /// <summary>
    /// A spin of the stretch set of a picture fill (IDC_StretchWidgetSet) puts its edge, as a fraction, in the
    /// region of the picture set.
    /// </summary>
    class ImageStretchWidgetSetActor : ImageTileWidgetSetActor
    {
        protected override bool OnSetImageItem(HncParameterSet imageSet, string id, INumberEditable number)
        {
            int edge;
            switch (id)
            {
                case "IDC_StretchLeft": edge = Rect.L; break;
                case "IDC_StretchTop": edge = Rect.T; break;
                case "IDC_StretchRight": edge = Rect.R; break;
                case "IDC_StretchBottom": edge = Rect.B; break;
                default: return false;
            }
            if (number == null)
                return false;

            HncParameterSet rect = new HncParameterSet(FillImageArchiveID.RegionRect);
            rect.SetFloat(edge, number.Value / 100);
            imageSet.SetItemSet(FillImageArchiveID.RegionRect, rect);
            return true;
        }
    }

    class OutlineGradientPresetListActor : ObjectPropertyActors.ZL.GradientPresetListActor
    {
    }
}

namespace Hcl.Actor.Shape.ObjectPropertyActors
{
    /// <summary>
    /// Opens the object property pane (or keeps it open) on a tab (TabIndex), expands a zone of it (ZoneId) and selects a
    /// detail tab (DetailTabIndex of the tab DetailTabId; -1 leaves it).
    /// </summary>
    class ObjectPropertyWorkspaceBaseActor : ObjectPropertyDlgActor
    {
        public ObjectPropertyWorkspaceBaseActor()
        {
            OpensOnly = true;
        }

        protected int TabIndex { get; set; }
        protected string ZoneId { get; set; }
        protected string DetailTabId { get; set; }
        protected int DetailTabIndex { get; set; } = -1;

        protected override void OnSelectTab(WorkspaceItem workspaceitem)
        {
            Tab tab = workspaceitem.Find("IDC_ShapeProperty", true) as Tab;
            if (tab != null)
                tab.SelectedIndex = TabIndex;

            // The zone is looked for in the page that TabIndex selects: pages name their zones alike.
            Hnc.Controls.Views.View page = tab != null && TabIndex >= 0 && TabIndex < tab.Children.Count ? tab.Children[TabIndex] : null;
            Hnc.Controls.Panels.Expander zone = string.IsNullOrEmpty(ZoneId) || page == null ? null : page.Find(ZoneId, true) as Hnc.Controls.Panels.Expander;
            if (zone != null)
                zone.IsExpand = true;

            // The detail tab may share the zone's id: it is looked for below the zone.
            Hnc.Controls.Views.View below = zone ?? page;
            Tab detail = string.IsNullOrEmpty(DetailTabId) || below == null ? null
                : below.Children.Select(c => c.Find(DetailTabId, true)).FirstOrDefault(v => v != null) as Tab;
            if (detail != null && DetailTabIndex >= 0)
                detail.SelectedIndex = DetailTabIndex;
        }
    }
}

namespace Hcl.Actor.Shape.ObjectPropertyActors.ZL
{
    // The actors of the object property pane are those of the ribbon's shape fill and outline lists.
    class FillColorActor : Shape.FillColorActor { }
    class FillColorListActor : Shape.FillColorListActor { }
    class FillZoneHeaderColorActor : Shape.FillColorActor { }
    class HatchForegroundColorListActor : Shape.FillColorListActor { }
    class HatchBackgroundColorListActor : Shape.FillColorListActor { }
    class FillEmptyActor : Shape.FillEmptyActor { }
    class FillGradationListActor : Shape.FillGradationListActor { }
    class FillHatchListActor : Shape.FillHatchListActor { }
    class FillTextureListActor : Shape.FillTextureListActor { }
    class OutlineZoneHeaderColorActor : Shape.OutlineColorActor { }
    class OutlineEmptyActor : Shape.OutlineEmptyActor { }
    class OutlineGradationListActor : Shape.OutlineGradationListActor { }
    class GradientPresetListActor : MarkerGradientPresetListActor { }
    class PenCapActor : MarkerPenCapActor { }
    class PenJoinActor : MarkerPenJoinActor { }
    class LineCompoundListActor : MarkerLineCompoundListActor { }

    /// <summary>
    /// The brush set of a fill or line as the brush updaters read it: the brush type (item 0xA002: 1 solid, 2 gradient,
    /// 3 picture, 4 hatch) and the brush's own set under its item.
    /// </summary>
    static class Brush
    {
        public static HncParameterSet Create(uint setId, uint type, int itemId, HncParameterSet brush)
        {
            HncParameterSet set = new HncParameterSet(setId);
            set.SetUInt(0xA002, 6, type);
            set.SetItemSet(itemId, brush);
            return set;
        }
    }

    /// <summary>
    /// The solid brush: its colour button's colour (item 0xA002 of the solid set) or its transparency entered in
    /// percent (item 0xA001, a fraction), as SolidBrushUpdater reads them.
    /// </summary>
    class SolidBrushActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            Widget sender = args == null ? null : args.Sender;
            HncParameterSet solid = new HncParameterSet(0x8010);
            if (sender is INumberEditable)
                solid.SetFloat(0xA001, ((INumberEditable)sender).Value / 100);
            else if (sender is ColorButton && ((ColorButton)sender).ColorInfo != null)
                solid.SetItemSet(0xA002, Hnc.Office.Util.ParameterSetUtil.ToColorParameterSet(((ColorButton)sender).ColorInfo));
            else
                return false;

            HncParameterSet set = Brush.Create(SetId, 1, 0xA003, solid);
            bool result = HclActionManager.GetInstance().ExecuteAction(Marker, ActionId, set);
            set.Dispose();
            return result;
        }
    }

    class OutlineSolidBrushActor : SolidBrushActor { }

    /// <summary>
    /// The stops of the gradient slider (colour, position and transparency of each, as GradientBrushUpdater reads
    /// them) run actionId (the command's action when not set) in a gradient brush.
    /// </summary>
    class GradientStopActor : HclActors.HclFrameActor
    {
        protected int actionId = -1;

        protected override bool OnRun(RunEventArgs args)
        {
            GradationSlider slider = args == null ? null : args.Sender as GradationSlider;
            if (slider == null || slider.GradientStops == null)
                return false;

            HncParameterArray stops = new HncParameterArray();
            for (int i = 0; i < slider.GradientStops.Length; i++)
            {
                HncParameterSet stop = new HncParameterSet(0x8012);
                stop.SetItemSet(0xA001, Hnc.Office.Util.ParameterSetUtil.ToColorParameterSet(slider.GradientStops[i].ColorInfo));
                stop.SetFloat(0xA002, slider.GradientStops[i].Alpha / 100.0);
                stop.SetFloat(0xA003, slider.GradientStops[i].Offset);
                stops.SetItemSet(i, stop);
            }
            HncParameterSet gradient = new HncParameterSet(0x8011);
            gradient.SetItemArray(0xA008, stops);

            HncParameterSet set = Brush.Create(SetId, 2, 0xA004, gradient);
            bool result = HclActionManager.GetInstance().ExecuteAction(Marker, actionId == -1 ? ActionId : actionId, set);
            set.Dispose();
            return result;
        }
    }

    class OutlineGradientStopActor : GradientStopActor { }

    /// <summary>The gradient angle entered, in degrees, in the gradient set of a gradient brush.</summary>
    class GradientBrushAngleActor : HclActors.HclNumberEditableActor
    {
        protected override HncParameterSet OnGetParameterSet(double value)
        {
            HncParameterSet gradient = new HncParameterSet(0x8011);
            gradient.SetFloat(0xA002, 10, (float)value);
            return Brush.Create(SetId, 2, 0xA004, gradient);
        }
    }

    class OutlineGradientBrushAngleActor : GradientBrushAngleActor { }

    /// <summary>The transparency of a picture fill entered in percent: a fraction in the picture brush.</summary>
    class FillImageTransparencyActor : HclActors.HclNumberEditableActor
    {
        protected override HncParameterSet OnGetParameterSet(double value)
        {
            HncParameterSet alpha = new HncParameterSet(FillArchiveID.Alpha);
            alpha.SetFloat(FillImageArchiveID.Alpha, value / 100);
            HncParameterSet foreImage = new HncParameterSet(FillImageArchiveID.ForeImage);
            foreImage.SetItemSet(FillArchiveID.Alpha, alpha);
            HncParameterSet image = new HncParameterSet(0x8013);
            image.SetItemSet(FillImageArchiveID.ForeImage, foreImage);
            return Brush.Create(SetId, 3, FillArchiveID.Image, image);
        }
    }

    /// <summary>A transparency of a hatch entered in percent: a fraction in the hatch brush, under itemId.</summary>
    class HatchForegroundAlphaActor : HclActors.HclNumberEditableActor
    {
        protected int itemId = FillHatchArchiveID.ForegroundAlpha;

        protected override HncParameterSet OnGetParameterSet(double value)
        {
            HncParameterSet hatch = new HncParameterSet(0x8014);
            hatch.SetFloat(itemId, value / 100);
            return Brush.Create(SetId, 4, FillArchiveID.Hatch, hatch);
        }
    }

    class HatchBackgroundAlphaActor : HatchForegroundAlphaActor
    {
        public HatchBackgroundAlphaActor() { itemId = FillHatchArchiveID.Alpha; }
    }
}
