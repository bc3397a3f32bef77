/*
 * Applies a color, line spacing or cell pattern chosen in the UI to the active document, through
 * an engine action and a parameter set. ColorButtonActor.OnRun is a template built on overridable
 * hooks. It creates the action from Marker and ActionId, reads a ColorInfo from the sender, turns
 * it into a parameter set and executes it. After a successful run that carries no preview data, it
 * also saves a copy of the set as the global color and records the color as recent.
 * LineSpaceComboActor scales and clamps the spin-combo value and writes it into a cell-format set.
 * CellHatchListActor maps the chosen pattern to a work id and updates the image of the enclosing
 * button.
 */
using System;
using Hcl.Define;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using HclAppModule;

namespace Hcl.Actor
{
    abstract class ColorButtonActor : HclActors.HclFrameActor
    {
        /// <summary>
        /// App property key under which OnSaveColorSet stores the last applied color set;
        /// subclasses pass a different key to keep their own remembered color.
        /// </summary>
        protected HclAppProperty.Key globalColorKey;
        /// <summary>
        /// Command run through ActorManager when the sender yields no color; a null or empty name
        /// makes that case simply return false.
        /// </summary>
        private string emptyCommandName;

        public ColorButtonActor(HclAppProperty.Key globalColorKey, string emptyCommandName)
        {
            this.globalColorKey = globalColorKey;
            this.emptyCommandName = emptyCommandName;
        }

        /// <summary>
        /// The action is created first and disposed on every return path; a false result at any
        /// step means nothing was applied.
        /// </summary>
        protected override bool OnRun(RunEventArgs args)
        {
            HncParameterSetModule.HncAction action = HclAppModule.HclActionManager.GetInstance().CreateAction(this.Marker, this.ActionId);
            if (action == null)
                return false;

            // A null color is not an error here: for TextFillColorActor the run is handed to the
            // "FillEmpty" command with the same marker, and that command's result is returned.
            ColorInfo colorInfo = OnGetColorInfo(args.Sender);
            if (colorInfo == null)
            {
                action.Dispose();
                return string.IsNullOrEmpty(emptyCommandName) ? false : HclDlgApp.ActorManager.Run(emptyCommandName, this.Marker);
            }

            // A null set from the conversion hook aborts before anything is executed.
            HncParameterSetModule.HncParameterSet set = OnToParameterSet(colorInfo);
            if (set == null)
            {
                action.Dispose();
                return false;
            }

            // The action is released right after execution; set stays alive because the
            // persistence step below still reads it.
            bool retVal = action.Execute(set);
            action.Dispose();

            // Persistence happens only when the action succeeded and args.PreviewDatas is null, so
            // a preview run never overwrites the saved global color or the recent list.
            if (retVal && (object[])args.PreviewDatas == null)
            {
                // The saved set is a separate object created with this actor's SetId and filled
                // from set, so disposing set at the end does not dispose what OnSaveColorSet
                // received.
                HncParameterSetModule.HncParameterSet clone = new HncParameterSetModule.HncParameterSet(this.SetId);
                set.Clone(clone);
                OnSaveColorSet(clone);

                // Adds the applied color to the recent colors under the application's name, with
                // 10 passed as the last argument.
                HclDlgApp.RecentManager.AddColor(HclDlgApp.PathManager.AppName, colorInfo, 10);
            }

            set.Dispose();
            return retVal;
        }

        /// <summary>
        /// Default color source: only a ColorButton sender yields a color; any other sender returns
        /// null, which sends OnRun down the empty-command path.
        /// </summary>
        protected virtual ColorInfo OnGetColorInfo(object sender)
        {
            ColorButton colorButton = null;
            if (sender is ColorButton)
                colorButton = sender as ColorButton;

            if (colorButton == null)
                return null;

            return colorButton.ColorInfo;
        }

        /// <summary>
        /// Conversion hook; returning null makes OnRun fail without executing the action.
        /// </summary>
        protected virtual HncParameterSetModule.HncParameterSet OnToParameterSet(ColorInfo colorInfo)
        {
            return Hnc.Office.Util.ParameterSetUtil.ToColorParameterSet(colorInfo);
        }

        /// <summary>
        /// Stores the cloned set under globalColorKey in the dialog app's properties.
        /// </summary>
        protected virtual void OnSaveColorSet(HncParameterSetModule.HncParameterSet set)
        {
            HclDlgApp.Instance.AppProperty.SetProperty(globalColorKey, set);
        }

        /// <summary>
        /// Guards against repeated Dispose calls, so base.Dispose runs once per instance.
        /// </summary>
        bool disposed = false;
        protected override void Dispose(bool disposing)
        {
            if (disposed == true)
                return;

            if (disposing == true)
            {
                if (this.emptyCommandName != null)
                {//list에서 공통으로 사용하는 문자열일 수 있으므로 절대 dispose() 하면 안 됨
                    emptyCommandName = null;
                }
            }

            base.Dispose(disposing);

            disposed = true;
        }
    }
}

namespace Hcl.Actor.Format
{
    /// <summary>
    /// Fill color button: remembers the set under FillColor and falls back to the "FillEmpty"
    /// command when the button has no color.
    /// </summary>
    class TextFillColorActor : ColorButtonActor
    {
        public TextFillColorActor() : base(HclAppProperty.Key.FillColor, "FillEmpty")
        {

        }
    }

    #region TextFillColorListActor
    /// <summary>
    /// Picker variant: stores the picked color in the TextFillColor property and then runs its
    /// action, without a fallback command.
    /// </summary>
    class TextFillColorListActor : HclColorPickerActor
    {
        public TextFillColorListActor() : base((uint)Hcl.HclAppProperty.Key.TextFillColor)
        {

        }
    }
    #endregion

    #region LineSpace
    /// <summary>
    /// Applies the spin-combo value as line spacing to the paragraph format of the current cell
    /// selection.
    /// </summary>
    class LineSpaceComboActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            Hnc.Controls.Widgets.SpinCombo spinCombo = args.Sender as Hnc.Controls.Widgets.SpinCombo;
            if (spinCombo == null)
                return false;

            HclFrame f = HclApp.Instance.Current;
            if (f == null)
                return false;

            HclDocProxy doc = HclApp.Instance.Current.DocProxy;
            if (doc == null)
                return false;            

            // This action id is also used by CellFormatComboActor; here it supplies defaults and
            // applies the set when a range is selected.
            HncParameterSetModule.HncAction action = f.CreateAction(53889);
            if (action == null)
                return false;

            //줄 간격을 조절했던 문단에서 더블 클릭하면 줄 간격 설정 원상태 복구됨 (간격 이전에 조정한 적이 없으면 문제 없음.)
            //단일 문단 취득시에 range Selected된 상황으로 가서 줄간격 확인을 하면 문제가 발생함으로 
            //합성 set을 사용하지 않고 별도의 set으로 취득하도록 처리.
            HncParameterSetModule.HncParameterSet parentSet = new HncParameterSetModule.HncParameterSet(ParameterSetCommon.HC_PST_FORMAT_CELL);
            // Read step: with a range selected, the defaults come from the action; otherwise the
            // document proxy fills parentSet with the true call, which pairs with the false call
            // at the apply step below.
            if (doc.IsRangeSelected())
            {
                if (action.GetDefault(parentSet) == false)
                {
                    if (parentSet != null)
                    {
                        parentSet.Dispose();
                        parentSet = null;
                    }
                    action.Dispose();
                    action = null;
                    return false;
                }
            }
            else
            {
                doc.OnFormatObject(parentSet, true);
            }

            // The nested item set is where the spacing fields are written; if it is missing, both
            // parentSet and the action are released and nothing is applied.
            HncParameterSetModule.HncParameterSet set = parentSet.GetItemSet(23043);
            if (set == null)
            {
                if (parentSet != null)
                {
                    parentSet.Dispose();
                    parentSet = null;
                }
                action.Dispose();
                action = null;
                return false;
            }

            // Converts the combo's current value to a string in POINT units, using the combo's own
            // base unit, precision and ratio.
            string curValue = Hnc.Controls.Native.UnitTypeConverter.ValueToString(spinCombo.Cur,
                                                                                   Hnc.Controls.Native.UnitType.POINT,
                                                                                   spinCombo.BaseUnit,
                                                                                   spinCombo.Precision,
                                                                                   spinCombo.Ratio,
                                                                                   true/*사용자 유닛 사용*/);
            // Scales points by 100 and truncates: "12.5" becomes 1250, and "-3" becomes -300,
            // which the next check clamps to 0.
            int lineSpace = (int)(Convert.ToDouble(curValue) * 100);

            if ( lineSpace < 0)
                lineSpace = 0;

            // The clamp runs before the exact-line doubling, so the written value can reach
            // 100000.
            if (lineSpace > 50000)
                lineSpace = 50000;

            // When the exact-line field is nonzero the value is doubled: 1250 becomes 2500.
            if (set.GetUInt(HclParameterSetCommon.HCLPARA_TYS_UIEXACTLINE) != 0)
            {
                lineSpace <<= 1;
            }

            // Keeps the existing paragraph-property mask and adds the Spacing and LineSpacing
            // bits, so other flags already in the set survive.
            int flag = set.GetInt(ParameterSetCommon.HCL_ATT_PARAGRAPH_PROP);
            flag |= (int)ParameterSetCommon.HCL_ParaProp.Spacing;
            flag |= (int)ParameterSetCommon.HCL_ParaProp.LineSpacing;

            parentSet.SetInt(23074, 2, 1);
            // Writes the exact-line value back unchanged, as item type 6, so that it travels with
            // the set being applied.
            set.SetInt(HclParameterSetCommon.HCLPARA_TYS_UIEXACTLINE, 6, set.GetUInt(HclParameterSetCommon.HCLPARA_TYS_UIEXACTLINE));
            set.SetInt(HclParameterSetCommon.HCLPARA_ATT_LINESPACING, 4, lineSpace);
            set.SetInt(ParameterSetCommon.HCL_ATT_PARAGRAPH_PROP, 8, flag);

            // Apply step mirrors the read step: the action for a range selection, the document
            // proxy for everything else.
            if (doc.IsRangeSelected())
            {
                action.Execute(parentSet);
            }
            else
            {
                doc.OnFormatObject(parentSet, false);
            }

            // Only parentSet is disposed; set was taken from parentSet and is not disposed on its
            // own.
            if (parentSet != null)
            {
                parentSet.Dispose();
                parentSet = null;
            }

            action.Dispose();
            action = null;

            return true;
        }

    }
#endregion

    #region CellHatchList
    /// <summary>
    /// Cell pattern list: each item index selects one formatting work id, and the menu or big
    /// button that hosts the list shows the chosen pattern's image.
    /// </summary>
    class CellHatchListActor : HclSelectEditableActor
    {
        public enum Pattern
        {
            None = -1,
            Solid = 0,
            Gray75 = 1,
            Gray50 = 2,
            Gray25 = 3,
            Gray16 = 4,
            Gray8 = 5,
            Horz = 6,
            Vert = 7,
            Down = 8,
            Up = 9,
            Checker = 10,
            SemiGray75 = 11,
            LightHorz = 12,
            LightVert = 13,
            LightDown = 14,
            LightUp = 15,
            Grid = 16,
            CrissCross = 17,
        }

        /// <summary>
        /// Every item gets the same empty set with id 0; the chosen pattern is carried only by the
        /// action id.
        /// </summary>
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            HncParameterSetModule.HncParameterSet ret = new HncParameterSetModule.HncParameterSet(
                0);

            return ret;
        }

        /// <summary>
        /// The item index is cast to Pattern: -1 maps to None, 6 to Horz and so on; any index
        /// outside -1..17 returns -1.
        /// </summary>
        protected override int OnGetActionId(int groupIndex, int itemIndex)
        {
            switch ( (Pattern)itemIndex )
            {
                case Pattern.None:          return WorkId.WORK_FORMAT_PATTERN_NONE;
                case Pattern.Solid:         return WorkId.WORK_FORMAT_PATTERN_SOLID;
                case Pattern.Gray75:        return WorkId.WORK_FORMAT_PATTERN_GREY75;
                case Pattern.Gray50:        return WorkId.WORK_FORMAT_PATTERN_GREY50;
                case Pattern.Gray25:        return WorkId.WORK_FORMAT_PATTERN_GREY25;
                case Pattern.Gray16:        return WorkId.WORK_FORMAT_PATTERN_GRAY16;
                case Pattern.Gray8:         return WorkId.WORK_FORMAT_PATTERN_GRAY8;
                case Pattern.Horz:          return WorkId.WORK_FORMAT_PATTERN_HORZ;
                case Pattern.Vert:          return WorkId.WORK_FORMAT_PATTERN_VERT;
                case Pattern.Down:          return WorkId.WORK_FORMAT_PATTERN_DOWN;
                case Pattern.Up:            return WorkId.WORK_FORMAT_PATTERN_UP;
                case Pattern.Checker:       return WorkId.WORK_FORMAT_PATTERN_CHECKER;
                case Pattern.SemiGray75:    return WorkId.WORK_FORMAT_PATTERN_SEMIGREY75;
                case Pattern.LightHorz:     return WorkId.WORK_FORMAT_PATTERN_LIGHTHORZ;
                case Pattern.LightVert:     return WorkId.WORK_FORMAT_PATTERN_LIGHTVERT;
                case Pattern.LightDown:     return WorkId.WORK_FORMAT_PATTERN_LIGHTDOWN;
                case Pattern.LightUp:       return WorkId.WORK_FORMAT_PATTERN_LIGHTUP;
                case Pattern.Grid:          return WorkId.WORK_FORMAT_PATTERN_GRID;
                case Pattern.CrissCross:    return WorkId.WORK_FORMAT_PATTERN_CRISSCROSS;
            }

            return -1;
        }
        /// <summary>
        /// Walks up from parent to the first Button whose container type is BigButton or Menu and
        /// gives it image itemIndex from the pattern data source; buttons of other types are passed
        /// over.
        /// </summary>
        protected override void ParentControllUpdate(Hnc.Controls.Views.View parent, int groupIndex, int itemIndex)
        {
            Hnc.Controls.DataSource datas = HclApp.DataSourceManager.GetAt("IDD_FormatCellPatterns_SM");

            for (; parent != null; parent = parent.Parent)
            {
                if (parent is Hnc.Controls.Widgets.Button)
                {
                    if ((parent as Hnc.Controls.Widgets.Button).ContainerType == Hnc.Controls.ContainerType.BigButton ||
                       (parent as Hnc.Controls.Widgets.Button).ContainerType == Hnc.Controls.ContainerType.Menu)
                    {
                        (parent as Hnc.Controls.Widgets.Button).Image = datas.GetImage(itemIndex);
                        return;
                    }
                }
            }
        }

    }
    #endregion
    
}//end of Hcl.Actor.Format
