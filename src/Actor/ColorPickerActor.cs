/*
 * Color-picker actors that take the color from the sender's CurrentColor. HclColorPickerActor
 * writes the color as an integer into a numeric app property and then executes its action with no
 * parameter set. It restores the previous property value when execution fails or the run carries
 * preview data. ColorPickerActor instead reuses the ColorButtonActor flow, with an empty fallback
 * command. CellBorderColorListActor only stores the picked border color.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using HncParameterSetModule;
using Hcl.Define;

namespace Hcl.Actor
{
    abstract class HclColorPickerActor : HclActors.HclFrameActor
    {
                
        /// <summary>
        /// App property written by OnRun; a value of 0 makes every run return false.
        /// </summary>
        uint propertyId;
        /// <summary>
        /// Property value saved at the start of each run and written back on failure or preview.
        /// </summary>
        uint colorOld = 0;
        /// <summary>
        /// When true, OnRun only stores the color and returns true without executing the action.
        /// </summary>
        bool isOnlySet;

        public HclColorPickerActor(uint propertyId)
        {
            this.propertyId = propertyId;
        }

        public HclColorPickerActor(uint propertyId, bool isOnlySet)
            : this(propertyId)
        {
            this.isOnlySet = isOnlySet;
        }

        protected override bool OnRun(RunEventArgs args)
        {
            if (propertyId == 0)
                return false;

            HncAction action = HclAppModule.HclActionManager.GetInstance().CreateAction(this.Marker, this.ActionId);
            if (action == null)
                return false;

            ColorInfo colorInfo = OnGetColorInfo(args.Sender);
            if (colorInfo == null)
            {
                action.Dispose();                
                return false;
            }

            
            // Takes the snapshot before overwriting, so the rollback below restores the value from
            // before this run.
            HclDlgApp.Instance.AppProperty.GetProperty(propertyId, ref colorOld);
            uint color = HclUtil.ColorToInt(colorInfo.Argb);
            HclDlgApp.Instance.AppProperty.SetProperty(propertyId, color);

            if (isOnlySet == true)
            {
                action.Dispose();
                return true;
            }

            // No parameter set is passed; the new color is present only in the app property
            // written above.
            bool retVal = action.Execute(null);
            action.Dispose();

            // A failed or preview run takes the else branch and restores the snapshot; only a real
            // successful run adds the color to the recent list.
            if (retVal == true && (object[])args.PreviewDatas == null)
            {
                HclDlgApp.RecentManager.AddColor(HclDlgApp.PathManager.AppName, colorInfo, 10);
            }
            else
            {
                HclDlgApp.Instance.AppProperty.SetProperty(propertyId, colorOld);
            }

            return retVal;
        }

        /// <summary>
        /// Returns null when the sender is not a ColorPicker or has no current color; OnRun then
        /// releases the action and returns false.
        /// </summary>
        protected ColorInfo OnGetColorInfo(object sender)
        {
            ColorPicker picker = sender as ColorPicker;
            if (picker == null || picker.CurrentColor == null)
                return null;

            return picker.CurrentColor;
        }
    }

    internal abstract class ColorPickerActor : ColorButtonActor
    {
        /// <summary>
        /// The empty fallback command means a null color makes ColorButtonActor.OnRun return false.
        /// </summary>
        public ColorPickerActor(HclAppProperty.Key globalColorKey)
            : base(globalColorKey, "")
        {
        }

        protected override ColorInfo OnGetColorInfo(object sender)
        {
            ColorPicker picker = sender as ColorPicker;

            if (picker == null || picker.CurrentColor == null)
            {
                return null;
            }

            return picker.CurrentColor;
        }
    }
}

namespace Hcl.Actor.Format
{
    #region CellBorderColorList
    /// <summary>
    /// Store-only actor: the picked color is kept in CellBorderColor and no action is executed.
    /// </summary>
    class CellBorderColorListActor : HclColorPickerActor
    {
        public CellBorderColorListActor() : base((uint)Hcl.HclAppProperty.Key.CellBorderColor, true)
        {

        }
    }
    #endregion

}//Hcl.Actor.Format
