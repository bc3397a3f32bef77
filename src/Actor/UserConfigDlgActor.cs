/*
 * Implements IActor directly and shows the user configuration dialog modally on each run,
 * disposing the dialog when it closes.
 */
using System;

using Hnc.Controls;

using Hnc.Frame.Dlg;

namespace Hcl.Actor
{
    internal class UserConfigDlgActor : IActor, IDisposable
    {
        public bool Run(RunEventArgs args)
        {
            using (UserConfigDlg dlg = new UserConfigDlg(args.Engine, HclApp.Instance.FrameEngine)) 
            {
		        dlg.ShowDialog();
            }
            return true;
        }

        /// <summary>
        /// Nothing is held between runs, so Dispose has no work to do.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
