using HclEngineWrapper;
using HclAppModule;
using HncParameterSetModule;

using Hcl;

namespace Hcl.Actor.PreView
{
    /// <summary>
    /// Switches the frame to the print preview layout after the base action succeeds; CloseActor
    /// switches back to the normal layout.
    /// </summary>
    class PreviewActor : HclAppModuleActor
    {
        protected override bool OnExecute(HncParameterSet set)
        {
            if (base.OnExecute(set) == false)
                return false;

            // The current frame is used without a null check and is assumed to exist once the base
            // action succeeds.
            HclApp.Instance.Current.SetActiveLayout((int)Define.HclDef.FrameLayout.PreviewPrint);

            return true;
        }
    }

    class CloseActor : HclAppModuleActor
    {
        protected override bool OnExecute(HncParameterSet set)
        {
            // The incoming set is ignored and null is passed to the base action.
            if (base.OnExecute(null) == false)
                return false;

            HclApp.Instance.Current.SetActiveLayout((int)Define.HclDef.FrameLayout.Normal);

            return true;
        }
    }
}
