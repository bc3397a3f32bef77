/*
 * Base actor for multi-select combos. It skips runs whose command type counts as previous, gets a
 * group index from the combo's Id and an item index from its ExecuteIndex, and asks its hooks for
 * a parameter set and an action ID. It then runs the action through HclActionManager and clears
 * the combo's selection. By default the group is 0, the set comes from the UI helper for
 * ParameterType, and the action is the actor's own.
 */
using System.Collections.Generic;

using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Controls.Native;

using HclAppModule;
using HncParameterSetModule;

namespace Hcl.Actor
{
    internal abstract class HclMultiSelectEditableActor : HclActors.HclFrameActor
    {
        /// <summary>
        /// Subclasses set this to choose which kind of parameter set the default OnGetParameterSet
        /// requests from the UI helper.
        /// </summary>
        protected ParameterType ParameterType
        {
            get;
            set;
        }

        protected override bool OnRun(RunEventArgs args)
        {
            if (CommandTypeUtil.IsPrevious(args.CommandType))
            {
                return false;
            }

            IMultiSelectEditable multiCombo = args.Sender as IMultiSelectEditable;
            if (multiCombo == null)
            {
                return false;
            }

            int groupIndex = OnGetGroupIndex(multiCombo.Id);
            if (groupIndex == -1)
            {
                return false;
            }

            int itemIndex = multiCombo.ExecuteIndex;
            if (itemIndex == -1)
            {
                return false;
            }

            // A null set runs the action without parameters. A non-null set is disposed right
            // after the call.
            HncParameterSet set = OnGetParameterSet(groupIndex, itemIndex);
            int actionId = OnGetActionId(groupIndex, itemIndex);
            if (set == null)
            {
                HclActionManager.GetInstance().ExecuteAction(this.Marker, actionId);
            }
            else
            {
                HclActionManager.GetInstance().ExecuteAction(this.Marker, actionId, set);
                set.Dispose();
                set = null;
            }

            // The selection is replaced with an empty list, so the combo shows no items selected
            // after each run.
            multiCombo.SelectedIndexes = new List<int>();
            return true;
        }

        /// <summary>
        /// An override that returns -1 makes OnRun stop and return false.
        /// </summary>
        protected virtual int OnGetGroupIndex(string id)
        {
            return 0;
        }

        protected virtual HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            HclFrame hclFrame = HclApp.Instance.Current;
            if (hclFrame == null)
            {
                return null;
            }

            HclAppModule.UIHelper helper = hclFrame.GetUIHelper();
            if (helper == null)
            {
                return null;
            }

            return helper.GetParameterSet(this.ParameterType, groupIndex, itemIndex);
        }

        protected virtual int OnGetActionId(int groupIndex, int itemIndex)
        {
            return this.ActionId;
        }
    }
}
