/*
 * Lets the user pick an object in the OLE insert dialog and passes the choice to frame action
 * 53794 as a parameter set. The action is created and its defaults are loaded into the set before
 * the dialog opens. After a confirmed choice, the set is filled from SelectedOLEInfo and executed.
 * OnRun returns false on every path, whether or not the action ran.
 */
using System;
using Hcl;
using Hcl.FileDialog;
using HncAppModule;
using HncParameterSetModule;
using HncBaseModule;

namespace Hcl.Actor.Insert
{
    internal class InsertOLEDlgActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            HclFrame parentFrame = Hcl.HclApp.Instance.Current;

            InsertOLEDlg insertOLEDlg = new InsertOLEDlg(parentFrame.GetWindowHandle());
            // If the frame cannot create the action, the dialog is disposed without ever being
            // shown.
            HncAction insertOLE = parentFrame.CreateAction(53794);
            if (insertOLE == null)
            {
                insertOLEDlg.Dispose();
                return false;
            }
            HncParameterSet set = new HncParameterSet(0);
            // Loads the action's default values into the set, so any entry not overwritten below
            // keeps its default.
            insertOLE.GetDefault(set);

            if (insertOLEDlg.ShowDialog() == true)
            {
                // A chosen file whose path DrawUtil.IsImageFilterEnabled rejects stops the insert,
                // and an error message looked up by key is shown.
                if (insertOLEDlg.SelectedOLEInfo != null && !HncOfficeModule.DrawUtil.IsImageFilterEnabled(insertOLEDlg.SelectedOLEInfo.FilePath))
                {
                    ((Hnc.Controls.Framework)HclApp.Framework).ErrorMessageUsingKey("IDS_HNC_BASE_ERROR_PREVENT_BY_SECURITY");
                    insertOLEDlg.Dispose();
                    return false;
                }

                if (insertOLEDlg.SelectedOLEInfo == null)
                {
                    insertOLE.Dispose();
                    insertOLEDlg.Dispose();
                    return false;
                }

                // 28677 is removed first so that a value left by GetDefault is not passed on when
                // the DrawAspect check below skips the icon entries.
                set.RemoveItem(28677);
                // Guid.ToString() gives the hyphenated form without braces, so braces are added
                // here, e.g. "{xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}".
                String sGuid = "{" + insertOLEDlg.SelectedOLEInfo.GUID.ToString() + "}";
                set.SetString(28675, sGuid);
                set.SetUInt(28673, 6, insertOLEDlg.SelectedOLEInfo.SelectedType);
                set.SetInt(28676, 4, insertOLEDlg.SelectedOLEInfo.DrawAspect);
                set.SetString(28674, insertOLEDlg.SelectedOLEInfo.FilePath);
                // The icon path, IconMM and icon size entries are written only when DrawAspect is
                // 4.
                if (insertOLEDlg.SelectedOLEInfo.DrawAspect == 4)
                {
                    set.SetString(28677, insertOLEDlg.SelectedOLEInfo.IconPath);
                    set.SetInt(28678, 4, insertOLEDlg.SelectedOLEInfo.IconMM);
                    set.SetInt(28679, 4, insertOLEDlg.SelectedOLEInfo.IconWidth);
                    set.SetInt(28680, 4, insertOLEDlg.SelectedOLEInfo.IconHeight);
                }

                insertOLE.Execute(set);
            }

            insertOLE.Dispose();
            insertOLEDlg.Dispose();

            return false;
        }
    }
}
