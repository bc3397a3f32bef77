/*
 * Font combos for the current frame. FontNameComboActor builds a face-name set through the frame's
 * UI helper, runs it with the actor's ActionId and, on success, records the font in the recent
 * fonts. It skips that step when the combo's bound category is a theme or user category.
 * FontSizeComboActor ignores hover commands, loads the default set, converts the combo value to
 * hundredths of a point and executes the set.
 */
using System;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    class FontNameComboActor : HclActors.HclFrameActor
    {
        /// <summary>
        /// Limit passed to AddRecentFont for the recent-font list.
        /// </summary>
        private const int maxCount = 10;

        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame f = HclApp.Instance.Current;
            if (f == null)
                return false;

            HclAppModule.UIHelper uiHelper = f.GetUIHelper();
            if (uiHelper == null)
                return false;

            Hnc.Office.Controls.Widgets.FontNameCombo fontNameCombo = args.Sender as Hnc.Office.Controls.Widgets.FontNameCombo;
            // BindTag is required because its text is the category key used both for the
            // theme/user check and for the recent-font entry.
            if (fontNameCombo == null || fontNameCombo.SelectedItem == null || fontNameCombo.BindTag == null)
                return false;

            Hnc.Office.Controls.Manager.FontData fontData = fontNameCombo.SelectedItem;
            // The set is built from the selected item's caption and released right after
            // execution.
            HncParameterSetModule.HncParameterSet set = uiHelper.GetFontFaceNameSet(fontData.Caption);

            bool retVal = false;

            retVal = f.ExecuteSetAction(ActionId, set);

            set.Dispose();
            set = null;

            if (retVal == true)
            {
                // Fonts from theme or user categories are left out of the recent list; every other
                // successful pick is recorded with its type and the current language index.
                if (!(HclApp.ControlEngine as Hnc.Office.Controls.OfficeControlEngine).FontListInfoManager.IsThemeOrUserCategory(fontNameCombo.BindTag.ToString()))
                {
                    HclApp.RecentManager.AddRecentFont(
                            HclApp.PathManager.AppName,
                            fontNameCombo.BindTag.ToString(),
                            new Hnc.Office.Util.FontInfo(fontData.Caption, fontData.FontType, (HclApp.ControlEngine as Hnc.Office.Controls.OfficeControlEngine).FontListInfoManager.LanguageIndex),
                            maxCount);
                }
            }
            else
            {
                return false;
            }
            return true;
        }
    }



    class FontSizeComboActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            Hnc.Controls.Widgets.SpinCombo spinCombo = args.Sender as Hnc.Controls.Widgets.SpinCombo;
            if (spinCombo == null)
                return false;

            // Hover commands return false before any action is created, so moving over sizes
            // applies nothing.
            if (args.CommandType == CommandType.Hover)
                return false;

            HclFrame f = HclApp.Instance.Current;
            if (f == null)
                return false;

            HncParameterSetModule.HncAction action = f.CreateAction(this.ActionId);
            if (action == null)
                return false;

            HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(this.SetId);
            if (action.GetDefault(set) == false)
            {
                if (set != null)
                {
                    set.Dispose();
                    set = null;
                }
                action.Dispose();
                action = null;
                return false;
            }

            // Uses the default precision for POINT instead of the combo's own precision, unlike
            // the line-spacing combo.
            string strCurSize = Hnc.Controls.Native.UnitTypeConverter.ValueToString(spinCombo.Cur, 
                                                                                    Hnc.Controls.Native.UnitType.POINT,
                                                                                    spinCombo.BaseUnit,
                                                                                    Hnc.Controls.Native.DefaultPrecision.GetDefaultPrecision(Hnc.Controls.Native.UnitType.POINT),
                                                                                    spinCombo.Ratio,
                                                                                    true);

            // Scales to hundredths and truncates: "10.5" becomes 1050 and 10.555 becomes 1055.
            double dblSize = Convert.ToDouble(strCurSize);
            dblSize *= 100.0;

            set.SetInt(28421, 4, (int)dblSize);


            bool retVal = action.Execute(set);

            if (set != null)
            {
                set.Dispose();
                set = null;
            }

            action.Dispose();
            action = null;

            return retVal;
        }
    }
}    
