/*
 * Actors for inserting and changing shapes and for the outline and fill settings of a selected
 * shape. InsertShapeListActor turns a gallery pick into an insert action id in three steps. It
 * records the command type in OnRun, resolves recent-shape picks and records new ones in
 * OnModifyIndex, and computes the id from group and item in OnGetActionId. When the shape is
 * inserted in multi mode, that id is shifted into a second range. InsertShapeMultiActor applies
 * the same mapping directly from a multi-select widget. The outline and fill actors each pair a
 * color button, a color picker and an empty actor that clears the shared LINE_FILL or SHAPE_FILL
 * property. The gradation, texture and hatch actors either set a base parameter type or open a
 * fill detail tab of the property pane.
 */
using System.Collections.Generic;

using HclAppModule;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using HclEngineWrapper;
using HncParameterSetModule;

using Hcl;

namespace Hcl.Actor.Shape 
{
    class InsertShapeListActor : HclSelectEditableActor
    {
        /// <summary>
        /// Stores the command type before base.OnRun so that OnModifyIndex and IsMultiInsertMode
        /// see the command that started this pick.
        /// </summary>
        protected override bool OnRun(RunEventArgs args)
        {
            if (args == null)
                return false;

            this.commandType = args.CommandType;
            return base.OnRun(args);
        }

        protected override int OnGetGroupIndex(string id)
        {
            // IDC_Recent is given group 0 here. OnModifyIndex then replaces both indices with the
            // stored recent entry.
            if (id == "IDC_Recent")
                return 0;
            else
                return InsertShapeListActor.GetGroupIndex(id);
        }

        /// <summary>
        /// Maps the eight insert gallery ids, from line shapes to callouts, onto groups 0 to 7 in
        /// the order that OnGetActionId's cases expect. A null id or any other id gives -1.
        /// </summary>
        public static int GetGroupIndex(string id)
        {
            if (id == null)
                return -1;

            switch (id)
            {
                case "IDC_LineShape":
                    return 0;

                case "IDC_RectShape":
                    return 1;

                case "IDC_BaseShape":
                    return 2;

                case "IDC_BlockArrowShape":
                    return 3;

                case "IDC_MathShape":
                    return 4;

                case "IDC_FlowChartShape":
                    return 5;

                case "IDC_StarShape":
                    return 6;

                case "IDC_CalloutShape":
                    return 7;
            }

            return -1;
        }

        /// <summary>
        /// For a recent pick with itemIndex 0 or above, both indices are replaced by the Key and
        /// Value of the entry at that position in the HCell recent list. A pick from any other
        /// gallery is added to that list. Choosing from the recent gallery itself therefore does
        /// not add the shape again.
        /// </summary>
        protected override void OnModifyIndex(Widget sender, string id, ref int groupIndex, ref int itemIndex)
        {
            if (id == "IDC_Recent")
            {
                if (0 <= itemIndex)
                {
                    var recentShapes = HclApp.RecentManager.GetShapes("HCell");
                    groupIndex = recentShapes[itemIndex].Key;
                    itemIndex = recentShapes[itemIndex].Value;
                }
            }
            else
            {
                HclApp.RecentManager.AddShape("HCell", groupIndex, itemIndex);
            }

            // Outside the List command, picking the shape that is already the current add-shape
            // choice becomes the pair -1, -1. For that pair OnGetActionId returns
            // ACTIONID_CU_ENTERSPACE instead of an insert action.
            if (this.commandType != CommandType.List)
            {
                HclFrame frame = HclApp.Instance.Current;
                if (frame == null)
                    return;

                UIHelper uiHelper = frame.GetUIHelper();
                if (uiHelper == null)
                    return;

                var currentItem = uiHelper.GetCurrentAddShapeUIIndex();
                int currentGroupIndex = currentItem.Key;
                int currentItemIndex = currentItem.Value;

                if (currentGroupIndex == groupIndex && currentItemIndex == itemIndex)
                {
                    groupIndex = -1;
                    itemIndex = -1;
                }
            }
        }

        /// <summary>
        /// Returns no parameter set, because the shape is chosen entirely by the action id.
        /// </summary>
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            return null;
        }

        /// <summary>
        /// Both indices at -1 (the pair OnModifyIndex produces) map to ACTIONID_CU_ENTERSPACE,
        /// while a single -1 gives -1. Otherwise each group adds itemIndex to its first action id,
        /// so group 1 item 3 gives AK_RECT_NORMAL + 3. Group 2 is split: item 0 is
        /// AK_ELLIPSE_NORMAL, item 1 is AK_TEXTBOX_VERTICAL, and item n from 2 upward is
        /// AK_ARC_NORMAL + n - 2, so item 4 gives AK_ARC_NORMAL + 2. Groups outside 0 to 7 give -1.
        /// </summary>
        protected override int OnGetActionId(int groupIndex, int itemIndex)
        {
            if (groupIndex == -1 && itemIndex == -1)
                return (int)HwpCtrl.Hwp3002_ActionID.ACTIONID_CU_ENTERSPACE;

            if (groupIndex == -1 || itemIndex == -1)
                return -1;

            int actionId = -1;

            switch (groupIndex)
            {
                case 0:
                    actionId = (int)HwpCtrl.Hwp3002_ActionID.AK_LINE_STRAIGHT + itemIndex;
                    break;

                case 1:
                    actionId = (int)HwpCtrl.Hwp3002_ActionID.AK_RECT_NORMAL + itemIndex;
                    break;

                case 2:
                    if (itemIndex == 0)
                    {
                        actionId = (int)HwpCtrl.Hwp3002_ActionID.AK_ELLIPSE_NORMAL;
                    }
                    else if (itemIndex == 1)
                    {
                        actionId = (int)HwpCtrl.Hwp3002_ActionID.AK_TEXTBOX_VERTICAL;
                    }
                    else
                        actionId = (int)HwpCtrl.Hwp3002_ActionID.AK_ARC_NORMAL + itemIndex - 2;

                    break;

                case 3:
                    actionId = (int)HwpCtrl.Hwp3002_ActionID.AK_RIGHTARROW_NORMAL + itemIndex;
                    break;

                case 4:
                    actionId = (int)HwpCtrl.Hwp3002_ActionID.AK_PLUSSIGN + itemIndex;
                    break;

                case 5:
                    actionId = (int)HwpCtrl.Hwp3002_ActionID.AK_FLOW_PROCESS + itemIndex;
                    break;

                case 6:
                    actionId = (int)HwpCtrl.Hwp3002_ActionID.AK_4POINT_STAR + itemIndex;
                    break;

                case 7:
                    actionId = (int)HwpCtrl.Hwp3002_ActionID.AK_CALLOUT_ROUNDEDRECTANGLE + itemIndex;
                    break;
            }

            if (actionId == -1)
                return -1;

            if(!this.IsMultiInsertMode(groupIndex, itemIndex))
                return actionId;

            // In multi insert mode the id moves from the range that starts at AK_LINE_STRAIGHT to
            // the range that starts at 45250, keeping the same offset. For example,
            // AK_LINE_STRAIGHT + 2 becomes 45252.
            return (actionId-(int)HwpCtrl.Hwp3002_ActionID.AK_LINE_STRAIGHT+45250);
        }

        /// <summary>
        /// Every toolbox pick, and the ellipse or vertical text box picked from a list, is a single
        /// insert. Every other case is a multi insert.
        /// </summary>
        protected virtual bool IsMultiInsertMode(int groupIndex, int itemIndex)
        {
            if( commandType == CommandType.ToolBox || 
               (commandType == CommandType.List && groupIndex == 2 && (itemIndex == 0 || itemIndex == 1)))
                return false;

            return true;
        }

        /// <summary>
        /// Starts as ToolBox and keeps that value until OnRun stores the command type from its
        /// arguments.
        /// </summary>
        CommandType commandType = CommandType.ToolBox;
    }

    /// <summary>
    /// Runs a pick from a multi-select widget without calling base.OnRun, so OnModifyIndex is never
    /// called. There is no recent lookup or recording, and no -1 pair for the current shape.
    /// </summary>
    class InsertShapeMultiActor : InsertShapeListActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            if (args == null)
                return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            // Element 1 of AddedDatas must be both a Widget and an IMultiSelectEditable. Its Id
            // gives the group and its ExecuteIndex gives the item. If either is -1, the method
            // returns false here.
            Widget widget = args.AddedDatas[1] as Widget;
            if (widget == null)
                return false;

            IMultiSelectEditable mulEditWidget = args.AddedDatas[1] as IMultiSelectEditable;
            if (mulEditWidget == null)
                return false;

            int groupIndex = OnGetGroupIndex(mulEditWidget.Id);
            if (groupIndex == -1)
                return false;

            int itemIndex = mulEditWidget.ExecuteIndex;
            if (itemIndex == -1)
                return false;

            // The inherited OnGetParameterSet always returns null, so the ExecuteAction branch is
            // the one taken. The method returns true even when no action id was found.
            HncParameterSet set = OnGetParameterSet(groupIndex, itemIndex);
            int actionID = OnGetActionId(groupIndex, itemIndex);

            if (actionID != -1)
            {

                if (set == null)
                {
                    frame.ExecuteAction(actionID);
                }
                else
                {
                    frame.ExecuteSetAction(actionID, set);
                    set.Dispose();
                    set = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Ignores commandType, which this actor never sets. Every shape except the ellipse and the
        /// vertical text box is inserted in multi mode.
        /// </summary>
        protected override bool IsMultiInsertMode(int groupIndex, int itemIndex)
        {
            if (groupIndex == 2 && (itemIndex == 0 || itemIndex == 1))
                return false;

            return true;
        }
    }

    /// <summary>
    /// The change gallery has no line group. Its groups therefore run from 0 to 6, rectangles to
    /// callouts, each one lower than the same id in InsertShapeListActor.
    /// </summary>
    class ChangeShapeListActor : HclSelectEditableActor
    {
        protected override int OnGetGroupIndex(string id)
        {
            if (id == null)
                return -1;

            switch (id)
            {
                case "IDC_RectShape":
                    return 0;

                case "IDC_BaseShape":
                    return 1;

                case "IDC_BlockArrowShape":
                    return 2;

                case "IDC_MathShape":
                    return 3;

                case "IDC_FlowChartShape":
                    return 4;

                case "IDC_StarShape":
                    return 5;

                case "IDC_CalloutShape":
                    return 6;
            }

            return -1;
        }

        /// <summary>
        /// Asks the frame's UIHelper for the geometry shape type at (groupIndex, itemIndex) and
        /// writes it as SCI_STYLE_SHAPE_TYPE. Returns null when either index is -1 or when no frame
        /// or helper is available.
        /// </summary>
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            if (groupIndex == -1 || itemIndex == -1)
                return null;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(SetId);
            set.SetUInt((int)HwpCtrl.XPARASET_SPECIAL_CHARACTER.SCI_STYLE_SHAPE_TYPE, 9, uiHelper.GetGeometryShapeType(groupIndex, itemIndex));
            return set;
        }
    }

    class ObjectPropertyDlgActor : HclActors.HclWorkspaceViewActor
    {
        public ObjectPropertyDlgActor()
        {
            WorkspaceId = "IDC_ObjectProperty";
        }

        /// <summary>
        /// Finds the IDC_ShapeProperty view in the workspace item and, when that view is a Tab,
        /// selects its first page. If the view is missing or is not a Tab, the tabs are left as
        /// they are.
        /// </summary>
        protected override void OnSelectTab(WorkspaceItem workspaceitem)
        {
            Hnc.Controls.Views.View view = workspaceitem.Find("IDC_ShapeProperty", true);

            Tab tab = null;
            if (view is Tab)
                tab = view as Tab;

            if (tab == null)
                return;

            tab.SelectedIndex = 0;
        }
    }

    class ObjectPropertyWorkspaceActor : ObjectPropertyDlgActor
    {
    }

    class ShapeStyleListActor : HclSelectEditableActor
    { 
        public ShapeStyleListActor()
        {
            ParameterType = HclAppModule.ParameterType.ET_SHAPE_STYLE;
        }
    }

    class OutlineEmptyActor : HclParamActor
    {
        /// <summary>
        /// Runs the base action first and clears LINE_FILL only if the action succeeded. When the
        /// action fails, the property keeps its old color.
        /// </summary>
        protected override bool OnExecute(HncParameterSetModule.HncParameterSet set)
        {
            bool bExecuted = base.OnExecute(set);
            if (bExecuted)
            {
                HclApp.Instance.AppProperty.SetProperty(HclAppProperty.Key.LINE_FILL, null);
            }
            return bExecuted;
        }
    }

    class OutlineColorActor : ColorButtonActor
    {
        /// <summary>
        /// Bound to LINE_FILL, the property that OutlineEmptyActor clears, and given the name
        /// "OutlineEmpty".
        /// </summary>
        public OutlineColorActor()
            : base(HclAppProperty.Key.LINE_FILL, "OutlineEmpty")
        {
        }
    }

    class OutlineColorListActor : ColorPickerActor
    {
        public OutlineColorListActor()
            : base(HclAppProperty.Key.LINE_FILL)
        {
        }
    }

    class FillEmptyActor : HclParamActor
    {
        /// <summary>
        /// Works like OutlineEmptyActor but clears SHAPE_FILL, and only after the base action
        /// succeeds.
        /// </summary>
        protected override bool OnExecute(HncParameterSetModule.HncParameterSet set)
        {
            bool bExecuted = base.OnExecute(set);
            if (bExecuted)
            {
                HclApp.Instance.AppProperty.SetProperty(HclAppProperty.Key.SHAPE_FILL, null);
            }
            return bExecuted;
        }
    }

    class FillColorActor : ColorButtonActor
    {
        /// <summary>
        /// Bound to SHAPE_FILL, the key that FillEmptyActor clears, and given the name "FillEmpty".
        /// </summary>
        public FillColorActor()
            : base(HclAppProperty.Key.SHAPE_FILL, "FillEmpty")
        {
        }
    }

    class FillColorListActor : ColorPickerActor
    {
        public FillColorListActor()
            : base(HclAppProperty.Key.SHAPE_FILL)
        {
        }
    }

    class FillGradationListActor : HclSelectEditableActor
    {
        public FillGradationListActor()
        {
            ParameterType = HclAppModule.ParameterType.ET_GRADIENT;
        }

        /// <summary>
        /// IDC_Bright gives 0 and IDC_Dark gives 1. A null id or any other id gives -1.
        /// </summary>
        protected override int OnGetGroupIndex(string id)
        {
            if (id == null)
                return -1;

            switch (id)
            {
                case "IDC_Bright":
                    return 0;

                case "IDC_Dark":
                    return 1;
            }

            return -1;
        }
    }


    class OutlineGradationListActor : FillGradationListActor
    {
        /// <summary>
        /// Runs after the FillGradationListActor constructor, so ET_OUTLINE_GRADIENT replaces the
        /// ET_GRADIENT set there.
        /// </summary>
        public OutlineGradationListActor()
        {
            ParameterType = HclAppModule.ParameterType.ET_OUTLINE_GRADIENT;
        }

        /// <summary>
        /// Fetches the gradient set from UIHelper for the outline parameter type and nests it as
        /// SHAPE_LINE_GRADIENTPARA inside a new HPSET_SHAPE_DEFINITION set. The fetched set is
        /// disposed once nested, and only the outer set is returned. Returns null if there is no
        /// frame, no helper or no fetched set.
        /// </summary>
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            HncParameterSetModule.HncParameterSet set = uiHelper.GetParameterSet(ParameterType, groupIndex, itemIndex);
            if (set == null)
                return null;

            HncParameterSetModule.HncParameterSet setGradientPara = new HncParameterSetModule.HncParameterSet((int)HwpCtrl.XPARASET_SHAPE.HPSET_SHAPE_DEFINITION);
            setGradientPara.SetItemSet((int)HwpCtrl.SHAPE_PARA.SHAPE_LINE_GRADIENTPARA, set);
            set.Dispose();
            set = null;

            return setGradientPara;
        }
    }

    class FillGradationOptionDlgActor : ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
    {
        /// <summary>
        /// Opens tab 0 at the IDC_Fill zone, with its IDC_Fill detail tab on the gradation page.
        /// </summary>
        public FillGradationOptionDlgActor()
        {
            TabIndex = 0;
            ZoneId = "IDC_Fill";
            DetailTabId = "IDC_Fill";
            DetailTabIndex = (int)Hwp.HWPDLG_TAB_FILL.__FILL__GRADATION;
        }
    }

    class FillTextureListActor : HclSelectEditableActor
    {
        public FillTextureListActor()
        {
            ParameterType = HclAppModule.ParameterType.ET_TEXTURE;
        }
    }

    class FillTextureOptionDlgActor : ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
    { 
        /// <summary>
        /// Same as the gradation actor, but the detail tab opens on the texture page.
        /// </summary>
        public FillTextureOptionDlgActor()
        {
            TabIndex = 0;
            ZoneId = "IDC_Fill";
            DetailTabId = "IDC_Fill";
            DetailTabIndex = (int)Hwp.HWPDLG_TAB_FILL.__FILL__TEXTURE;
        }
    }

    class FillHatchListActor : HclSelectEditableActor
    {
        public FillHatchListActor()
        {
            ParameterType = HclAppModule.ParameterType.ET_HATCH;
        }
    }

    class FillHatchOptionDlgActor : ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
    {
        /// <summary>
        /// Same as the gradation actor, but the detail tab opens on the hatch page.
        /// </summary>
        public FillHatchOptionDlgActor()
        {
            TabIndex = 0;
            ZoneId = "IDC_Fill";
            DetailTabId = "IDC_Fill";
            DetailTabIndex = (int)Hwp.HWPDLG_TAB_FILL.__FILL__HATCH;
        }
    }

    class DashStyleListActor : HclSelectEditableActor
    {
        public DashStyleListActor()
        {
            ParameterType = HclAppModule.ParameterType.ET_DASH_STYLE;
        }

        /// <summary>
        /// Item 0 needs no set because OnGetActionId gives it the fixed action 45450. Item -1 also
        /// gives null, and other items use the base set built for ET_DASH_STYLE.
        /// </summary>
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            if (itemIndex == -1)
                return null;

            if (itemIndex == 0)
                return null;

            return base.OnGetParameterSet(groupIndex, itemIndex);
        }

        /// <summary>
        /// Item -1 gives no action and item 0 gives the fixed id 45450. All other items use the
        /// base action id.
        /// </summary>
        protected override int OnGetActionId(int groupIndex, int itemIndex)
        {
            if (itemIndex == -1)
                return -1;

            if (itemIndex == 0)
                return 45450;

            return base.OnGetActionId(groupIndex, itemIndex);
        }
    }
}
