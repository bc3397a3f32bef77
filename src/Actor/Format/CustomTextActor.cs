/*
 * Forwards the sender's checked state to the document proxy's custom-text setting. An
 * indeterminate (null) state changes nothing but still reports success, so a missing document
 * proxy is the only case that returns false.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using HncParameterSetModule;

using HclAppModule;
using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class CustomTextActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclDocProxy docProxy = HclApp.Instance.Current.DocProxy;
            if (docProxy == null)
            {
                return false;
            }

            bool? isChecked = (args.Sender as ICheckable).IsChecked;
            if (isChecked == null)
            {
                return true;
            }

            docProxy.SetCustomTextObject((bool)isChecked);
            return true;
        }
    }
}
