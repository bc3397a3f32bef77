/*
 * Actors for picture art effects: a zone header whose five buttons each pick an effect group, a
 * gallery whose picked item is sent the same way, an empty reset actor, and a dialog actor that
 * opens the property pane. The header and the gallery both write their index into parameter item
 * 28674 of the actor's own set.
 */
using HclEngineWrapper;
using HclAppModule;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using Hnc.Controls;
using Hcl.Actor.Shape;

namespace Hcl.Actor.Picture
{
    class PictureArtEffectZoneHeaderActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            Button clickedBtn = args.Sender as Button;
            if (clickedBtn == null)
                return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            // The UI helper is only checked for null. Without it the action is not run.
            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return false;

            HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(SetId);
            // Button ids IDC_Effect1 to IDC_Effect5 map to groups 0 to 4. Any other id leaves -1,
            // and that -1 is still written and sent.
            int artEffectGroup = -1;
            switch (clickedBtn.Id)
            {
                case "IDC_Effect1":
                    artEffectGroup = 0;
                    break;
                case "IDC_Effect2":
                    artEffectGroup = 1;
                    break;
                case "IDC_Effect3":
                    artEffectGroup = 2;
                    break;
                case "IDC_Effect4":
                    artEffectGroup = 3;
                    break;
                case "IDC_Effect5":
                    artEffectGroup = 4;
                    break;
            }
            set.SetUInt(28674, 9, artEffectGroup);

            // Returns the engine action's result. The set is disposed whether the action succeeded
            // or failed.
            bool bResult = frame.ExecuteSetAction(ActionId, set);
            set.Dispose();
            set = null;
            return bResult;
        }
    }

    class PictureArtEffectListActor : HclSelectEditableActor
    {
        /// <summary>
        /// Writes itemIndex, not groupIndex, into the same item that the header buttons fill.
        /// </summary>
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(SetId);
            set.SetUInt(28674, 9, itemIndex);

            return set;
        }
    }

    internal class ArtEffectNoneActor : HclParamActor
    {
    }

    /// <summary>
    /// Opens the property pane on the picture tab at the effect zone with no detail tab.
    /// </summary>
    class ArtEffectDlgActor : Hcl.Actor.Shape.ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
    {
        public ArtEffectDlgActor()
        {
            TabIndex = (int)Hwp.HWPDLG_TAB__OBJECT_PROPERTY.__OBJECT_PROPERTY__PICTURE;
            ZoneId = "IDC_Effect";
            DetailTabId = "";
            DetailTabIndex = -1;
        }
    }
}
