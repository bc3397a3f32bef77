/*
 * Resets a color app property to uint.MaxValue and clears the color shown on the enclosing
 * ColorButton. Unless isOnlySet is true, the actor then executes its action with no parameter set.
 * After a failed or preview run it restores the previous property value.
 * CellBorderColorDefaultActor only stores the value, while TextFillDefaultActor also executes.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using HncParameterSetModule;
using Hcl.Define;

namespace Hcl.Actor
{
    abstract class HclNoneColorActor : HclActors.HclFrameActor
    {
        /// <summary>
        /// App property that is reset; 0 makes OnRun return false.
        /// </summary>
        uint propertyId;
        /// <summary>
        /// Value saved at the start of each run for the rollback.
        /// </summary>
        uint colorOld = 0;

        //색상이 자동으로 돌아가지 않도록 - isOnlySet(해당 액터에 명령 전송을 수행 하지 않고 저장한된 색상으로 설정만 하도록 하는 옵션 : 워드에서는 모든 옵션을 인수로 전달해야 해서 개별처리 힘듬.
        bool isOnlySet;

        public HclNoneColorActor(uint propertyId)
        {
            this.propertyId = propertyId;
        }

        public HclNoneColorActor(uint propertyId, bool isOnlySet)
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

            // The snapshot comes before the overwrite, so a rollback restores the value from
            // before this run.
            HclDlgApp.Instance.AppProperty.GetProperty(propertyId, ref colorOld);
            HclDlgApp.Instance.AppProperty.SetProperty(propertyId, uint.MaxValue);
            // The button update runs before the isOnlySet branch, so it happens in both modes.
            ParentColorButtonUpdate(args.Sender);

            if (isOnlySet == true)
            {
                action.Dispose();
                return true;
            }

            bool retVal = action.Execute(null);
            action.Dispose();

            // A failed run or one with preview data restores the snapshot; the cleared ColorButton
            // is left as it is.
            if (retVal == false || (object[])args.PreviewDatas != null)
            {
                HclDlgApp.Instance.AppProperty.SetProperty(propertyId, colorOld);
            }
            return retVal;
        }

        /// <summary>
        /// The search starts at widget.Parent, not at the widget, and stops at the first
        /// ColorButton ancestor, whose ColorInfo is cleared.
        /// </summary>
        protected virtual void ParentColorButtonUpdate(Widget widget)
        {
            for (Hnc.Controls.Views.View parent = widget.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is ColorButton)
                {
                    (parent as ColorButton).ColorInfo = null;
                    return;
                }
            }
        }
    }

}

namespace Hcl.Actor.Format
{

    #region formatBorderColorDefault
    /// <summary>
    /// Store-only: writes uint.MaxValue into CellBorderColor and clears the button without
    /// executing an action.
    /// </summary>
    class CellBorderColorDefaultActor : HclNoneColorActor
    {
        public CellBorderColorDefaultActor() : base((uint)Hcl.HclAppProperty.Key.CellBorderColor, true)
        {

        }
    }
    #endregion

    #region TextFillDefaultActor
    class TextFillDefaultActor : HclNoneColorActor
    {
        /// <summary>
        /// Resets TextFillColor and then executes the action, restoring the old value if that fails
        /// or is a preview.
        /// </summary>
        public TextFillDefaultActor() : base((uint)Hcl.HclAppProperty.Key.TextFillColor)
        {

        }
    }
    #endregion

}//Hcl.Actor.Format
