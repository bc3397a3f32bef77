/*
 * Connects the external-document link dialog to the application. OnInit subscribes five handlers
 * to the dialog's events and Dispose removes them, and both steps require Dlg to be a
 * LinkExternDocDlg. The open handler reads index and path arrays from the dialog's parameter set
 * and opens each selected file that exists, warning about missing ones. The change, break,
 * check-state and update handlers each pass the parameter set to a numbered action through
 * HclActionManager. Only the break handler reports its outcome back, through the event args.
 */
using System;
using System.Text;
using Hcl.Dialog;
using HclAppModule;
using Hnc.Controls;
using System.IO;

namespace Hcl.Actor.Edit
{
    class LinkExternDocDlgActor : HclDlgActor
    {
        /// <summary>
        /// Makes Dispose unsubscribe the handlers and run base disposal no more than once.
        /// </summary>
        private bool disposed = false;

        protected override bool OnInit(Hcl.HclCommand command)
        {
            // Base initialisation runs first so that Dlg is available. Its result is returned, but
            // the handlers below are attached in either case.
            bool result = base.OnInit(command);

            ((this.Dlg) as LinkExternDocDlg).ExecuteOpenSource += new System.Windows.RoutedEventHandler(LinkExternDocDlgActor_ExecuteOpen);
            ((this.Dlg) as LinkExternDocDlg).ExecuteChangeSource += new System.Windows.RoutedEventHandler(LinkExternDocDlgActor_ExecuteChange);
            ((this.Dlg) as LinkExternDocDlg).ExecuteBreakLink += new System.Windows.RoutedEventHandler(LinkExternDocDlgActor_ExecuteBreakLink);
            ((this.Dlg) as LinkExternDocDlg).ExecuteCheckState += new System.Windows.RoutedEventHandler(LinkExternDocDlgActor_ExecuteCheckState);
            ((this.Dlg) as LinkExternDocDlg).ExecuteUpdateValue += new System.Windows.RoutedEventHandler(LinkExternDocDlgActor_ExecuteUpdateValue);

            return result;
        }

        /// <summary>
        /// Handlers are removed only on explicit disposal (disposing true); when disposing is
        /// false, only base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed == true)
                return;
            if (disposing == true)
                UnregisterEvent();
            base.Dispose(disposing);
            disposed = true;
        }

        /// <summary>
        /// Each removal builds a new delegate for the same method on the same instance. Delegate
        /// equality compares target and method, so this detaches the delegates added in OnInit.
        /// </summary>
        protected void UnregisterEvent()
        {
            ((this.Dlg) as LinkExternDocDlg).ExecuteOpenSource -= new System.Windows.RoutedEventHandler(LinkExternDocDlgActor_ExecuteOpen);
            ((this.Dlg) as LinkExternDocDlg).ExecuteChangeSource -= new System.Windows.RoutedEventHandler(LinkExternDocDlgActor_ExecuteChange);
            ((this.Dlg) as LinkExternDocDlg).ExecuteBreakLink -= new System.Windows.RoutedEventHandler(LinkExternDocDlgActor_ExecuteBreakLink);
            ((this.Dlg) as LinkExternDocDlg).ExecuteCheckState -= new System.Windows.RoutedEventHandler(LinkExternDocDlgActor_ExecuteCheckState);
            ((this.Dlg) as LinkExternDocDlg).ExecuteUpdateValue -= new System.Windows.RoutedEventHandler(LinkExternDocDlgActor_ExecuteUpdateValue);
        }

        /// <summary>
        /// Item 16388 holds indexes into the path list held by item 16386. Example: indexes 0 and 2
        /// open paths 0 and 2. Empty paths are skipped, and a file missing on disk produces a
        /// warning instead of opening.
        /// </summary>
        void LinkExternDocDlgActor_ExecuteOpen(object sender, System.Windows.RoutedEventArgs e)
        {
            HclFrame hclframe = HclApp.Instance.Current;
            HncParameterSetModule.HncParameterArray pathArray = this.Dlg.Set.GetItemArray(16386);
            HncParameterSetModule.HncParameterArray arrayOpen = this.Dlg.Set.GetItemArray(16388);
            string szPath;
            int index = -1;
            for (int i = 0; i < arrayOpen.GetCount(); i++)
            {
                index = arrayOpen.GetInt(i);
                szPath = pathArray.GetString(index);
                if (!System.String.IsNullOrEmpty(szPath))
                {
                    FileInfo info = new FileInfo(szPath);
                    if (info.Exists)
                    {
                        // Each existing file is opened in the current frame with OpenType.New and
                        // the default frame options.
                        hclframe.OpenDocument(szPath, (uint)Define.HclDef.OpenType.New, (uint)Define.HclDef.FrameOpenOption.Default);
                    }
                    else
                    {
                        // If the IDS_FILE_NOT_EXIST format is unavailable, the warning shows the
                        // full path instead; otherwise the format receives only the file name.
                        String format = HclDlgApp.ControlEngine.StringManager.GetFormatString("IDS_FILE_NOT_EXIST");
                        String message = null;
                        if (format != null)
                        {
                            message = System.String.Format(format, info.Name);
                        }
                        else
                        {
                            message = info.FullName;
                        }
                        HclDlgApp.ControlEngine.Framework.WarningMessage(message);
                    }
                }
            }
        }
        /// <summary>
        /// Runs action 53628 with the dialog's parameter set; the result is discarded.
        /// </summary>
        void LinkExternDocDlgActor_ExecuteChange(object sender, System.Windows.RoutedEventArgs e)
        {
            HclActionManager.GetInstance().ExecuteAction(this.Marker, 53628, Dlg.Set);
        }
        /// <summary>
        /// Writes the action's success into isOK, which requires the event args to be
        /// LinkExternArgs.
        /// </summary>
        void LinkExternDocDlgActor_ExecuteBreakLink(object sender, System.Windows.RoutedEventArgs e)
        {
            bool result = HclActionManager.GetInstance().ExecuteAction(this.Marker, 53629, Dlg.Set);
            (e as LinkExternArgs).isOK = result;
        }
        /// <summary>
        /// Runs action 53630 with the parameter set; the result is discarded.
        /// </summary>
        void LinkExternDocDlgActor_ExecuteCheckState(object sender, System.Windows.RoutedEventArgs e)
        {
            HclActionManager.GetInstance().ExecuteAction(this.Marker, 53630, Dlg.Set);
        }
        /// <summary>
        /// Runs action 53631 with the parameter set; the result is discarded.
        /// </summary>
        void LinkExternDocDlgActor_ExecuteUpdateValue(object sender, System.Windows.RoutedEventArgs e)
        {
            HclActionManager.GetInstance().ExecuteAction(this.Marker, 53631, Dlg.Set);
        }
    }
}
