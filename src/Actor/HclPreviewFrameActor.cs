/*
 * Base actor that hands its action to the frame proxy instead of applying a parameter set. OnInit
 * copies the command's action and set IDs the first time it runs, OnModify accepts, and OnExecute
 * calls the proxy's OnCommandAction.
 */
using Hnc.Controls;

using HncParameterSetModule;

using HclAppModule;


namespace Hcl.Actor
{
    internal abstract class HclPreviewFrameActor : HclParamActor
    {
        protected override bool OnInit(HclCommand command)
        {
            if (command == null)
            {
                return false;
            }

            // Later calls keep the first command's IDs, so initialising again with another command
            // does not change them.
            if (this.IsInit == true)
            {
                return true;
            }

            this.ActionId = command.ActionId;
            this.SetId = command.ParameterSetId;
            this.IsInit = true;

            return true;
        }

        protected override int OnModify(HncParameterSet set)
        {
            // Always goes on to OnExecute.
            return (int)ModalReturn.OK;
        }

        protected override bool OnExecute(HncParameterSet set)
        {
            HclFrame hclFrame = HclApp.Instance.Current;
            if(hclFrame == null)
            {
                return false;
            }

            HclFrameProxy proxy = hclFrame.FrameProxy;
            bool isProtected = false;
            // The protection flag filled by the proxy is not read afterwards. The method returns
            // true whenever a frame exists.
            proxy.OnCommandAction(this.ActionId, ref isProtected);

            return true;
        }
    }
}
