using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using HncParameterSetModule;

namespace Hcl.Actor.Shape
{
    /// <summary>
    /// The shape outline tab: "no line" runs OutlineEmpty, another tab runs the outline action.
    /// </summary>
    class LineTabActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            Tab tab = args == null ? null : args.Sender as Tab;
            if (tab == null)
                return false;
            return tab.SelectedIndex == 0 ? HclApp.ActorManager.Run("OutlineEmpty", Marker) : base.OnRun(args);
        }
    }

    /// <summary>The tile and stretch offsets of a picture fill go the way of the tile style.</summary>
    class ImageTileWidgetSetActor : SetTileStyleActor
    {
    }

    class ImageStretchWidgetSetActor : SetTileStyleActor
    {
    }

    class OutlineGradientPresetListActor : ObjectPropertyActors.ZL.GradientPresetListActor
    {
    }
}

namespace Hcl.Actor.Shape.ObjectPropertyActors
{
    /// <summary>
    /// Opens the object property pane on a tab (TabIndex), expands a zone of it (ZoneId) and selects a detail tab
    /// (DetailTabIndex of the tab DetailTabId; -1 leaves it).
    /// </summary>
    class ObjectPropertyWorkspaceBaseActor : ObjectPropertyDlgActor
    {
        protected int TabIndex { get; set; }
        protected string ZoneId { get; set; }
        protected string DetailTabId { get; set; }
        protected int DetailTabIndex { get; set; } = -1;

        protected override void OnSelectTab(WorkspaceItem workspaceitem)
        {
            Tab tab = workspaceitem.Find("IDC_ShapeProperty", true) as Tab;
            if (tab != null)
                tab.SelectedIndex = TabIndex;

            Hnc.Controls.Panels.Expander zone = string.IsNullOrEmpty(ZoneId) ? null : workspaceitem.Find(ZoneId, true) as Hnc.Controls.Panels.Expander;
            if (zone != null)
                zone.IsExpand = true;

            Tab detail = string.IsNullOrEmpty(DetailTabId) ? null : workspaceitem.Find(DetailTabId, true) as Tab;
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
    class SolidBrushActor : Shape.FillColorListActor { }
    class HatchForegroundColorListActor : Shape.FillColorListActor { }
    class HatchBackgroundColorListActor : Shape.FillColorListActor { }
    class FillEmptyActor : Shape.FillEmptyActor { }
    class FillGradationListActor : Shape.FillGradationListActor { }
    class FillHatchListActor : Shape.FillHatchListActor { }
    class FillTextureListActor : Shape.FillTextureListActor { }
    class OutlineZoneHeaderColorActor : Shape.OutlineColorActor { }
    class OutlineSolidBrushActor : Shape.OutlineColorListActor { }
    class OutlineEmptyActor : Shape.OutlineEmptyActor { }
    class OutlineGradationListActor : Shape.OutlineGradationListActor { }
    class GradientPresetListActor : MarkerGradientPresetListActor { }
    class PenCapActor : MarkerPenCapActor { }
    class PenJoinActor : MarkerPenJoinActor { }
    class LineCompoundListActor : MarkerLineCompoundListActor { }

    /// <summary>A gradient stop picked from the list runs actionId (the command's action when not set).</summary>
    class GradientStopActor : HclSelectEditableActor
    {
        protected int actionId = -1;

        protected override int OnGetActionId(int groupIndex, int itemIndex)
        {
            return actionId == -1 ? ActionId : actionId;
        }
    }

    class OutlineGradientStopActor : GradientStopActor { }

    /// <summary>The gradient angle entered, in degrees.</summary>
    class GradientBrushAngleActor : HclActors.HclNumberEditableActor
    {
        protected override HncParameterSet OnGetParameterSet(double value)
        {
            HncParameterSet set = new HncParameterSet(SetId);
            set.SetFloat(0xA002, 10, (float)value);
            return set;
        }
    }

    class OutlineGradientBrushAngleActor : GradientBrushAngleActor { }

    /// <summary>A transparency entered in percent; a subclass names the item it goes to.</summary>
    class FillImageTransparencyActor : HclActors.HclNumberEditableActor
    {
        protected uint itemId = 0xA00E;

        protected override HncParameterSet OnGetParameterSet(double value)
        {
            HncParameterSet set = new HncParameterSet(SetId);
            set.SetUInt(itemId, 6, (uint)value);
            return set;
        }
    }

    class HatchForegroundAlphaActor : FillImageTransparencyActor
    {
        public HatchForegroundAlphaActor() { itemId = 0xA00F; }
    }

    class HatchBackgroundAlphaActor : FillImageTransparencyActor
    {
        public HatchBackgroundAlphaActor() { itemId = 0xA010; }
    }
}
