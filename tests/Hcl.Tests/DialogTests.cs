/*
 * Drives the spreadsheet's dialogs through the static Hnc.Controls.Dialog.User hook. The hook is
 * handed each shown dialog, lets the test set its widgets, and its return is what the tests expect
 * ShowDialog to report as OK or cancel. The sheet-selection tests build a model set holding the
 * book name, the current sheet and the sheet list. They map it through a ParameterSetConverter
 * into the dialog's Set, then map the result back into the model. The PDF option and drive save
 * tests check what comes out of the dialog: options stored in the recent manager, and the path and
 * file type the save dialog returns. Every test clears the hook afterwards.
 */
using System.IO;
using Hcl.Dialog;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Office.Dlg;
using HncParameterSetModule;
using Xunit;

namespace Hcl.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Runs before each test; touching the singleton here fails the test early if HclApp cannot
        /// be created, so every dialog below can rely on it.
        /// </summary>
        public DialogTests()
        {
            Assert.NotNull(HclApp.Instance);
        }

        /// <summary>
        /// Builds model set 1069: the book name under key 16385, the current sheet under 16386 and
        /// an array of both sheet names under 16387. The current sheet starts as Sheet1, which the
        /// cancel test expects to survive.
        /// </summary>
        private static HncParameterSet SheetModel()
        {
            HncParameterSet model = new HncParameterSet(1069);
            model.SetString(16385, "Book1");
            model.SetString(16386, "Sheet1");
            HncParameterArray sheets = new HncParameterArray();
            sheets.SetString(0, "Sheet1");
            sheets.SetString(1, "Sheet2");
            model.SetItemArray(16387, sheets);
            return model;
        }

        /// <summary>
        /// Maps dialog items 0 to 3 onto the model keys of SheetModel. Item 2 carries the sheet
        /// array, with type 32769 on both sides. Items 1 and 3 both come from key 16386, and the
        /// tests read item 3 as the chosen sheet.
        /// </summary>
        private static ParameterSetConverter SheetConverter()
        {
            ParameterSetConverter converter = new ParameterSetConverter(0, 1069);
            converter.Add(0, 1, 16385, 1, false, ParameterSetConverter.ConvertDir.DIALOG_PARAM_TO_UI_PARAM);
            converter.Add(1, 1, 16386, 1, false, ParameterSetConverter.ConvertDir.DIALOG_PARAM_TO_UI_PARAM);
            converter.Add(2, 32769, 16387, 32769, false, ParameterSetConverter.ConvertDir.DIALOG_PARAM_TO_UI_PARAM);
            converter.Add(3, 1, 16386, 1, false, ParameterSetConverter.ConvertDir.DIALOG_PARAM_TO_UI_PARAM);
            return converter;
        }

        /// <summary>
        /// Sets the callback for one ShowDialog only and clears it in finally, so an assert failing
        /// inside the callback still leaves the static hook empty for later tests.
        /// </summary>
        private static bool Show(HclParameterSetDlg dlg, System.Func<Hnc.Controls.Dialog, bool> user)
        {
            Hnc.Controls.Dialog.User = user;
            try { return dlg.ShowDialog() == true; }
            finally { Hnc.Controls.Dialog.User = null; }
        }

        [Fact]
        public void SelectSheetListsTheSheetsAndHandsBackTheChosenOne()
        {
            HncParameterSet model = SheetModel();
            ParameterSetConverter converter = SheetConverter();
            HclParameterSetDlg dlg = HclDlgApp.CreateDlg("SelectSheetDlg", null);
            dlg.Set = converter.ToDialog(model);

            // Captured by the callback so the list's items can still be checked after the dialog
            // closes.
            List list = null;
            Assert.True(Show(dlg, d =>
            {
                Assert.Equal("Book1", ((ITextable)d.Find("IDC_Original", true)).Text);
                list = (List)d.Find("IDC_workSheetList", true);
                // Index 1 chooses Sheet2; on OK it reaches the model through ToModel under key
                // 16386.
                list.SelectedIndex = 1;
                return true;
            }));

            // The list was filled from the sheet array item, in the array's order.
            Assert.Equal(new[] { "Sheet1", "Sheet2" }, list.Items.ConvertAll(i => i.Caption));
            converter.ToModel(dlg.Set, model);
            Assert.Equal("Sheet2", model.GetString(16386));
        }

        [Fact]
        public void CancelledOrWidgetlessSelectSheetKeepsTheSheet()
        {
            HclParameterSetDlg dlg = HclDlgApp.CreateDlg("SelectSheetDlg", null);
            dlg.Set = SheetConverter().ToDialog(SheetModel());
            // A false return cancels, so item 3 keeps the value the converter copied in, Sheet1.
            Assert.False(Show(dlg, d => false));
            Assert.Equal("Sheet1", dlg.Set.GetString(3));

            // Temporarily rewrites the dialog's XML view beside the executable without the sheet
            // list; finally restores the text even if an assert fails.
            string view = Path.Combine(Hnc.Controls.Manager.PathManager.ExeDir, "Dialogs", "hcell_select_sheet_dlg.xml");
            string original = File.ReadAllText(view);
            try
            {
                File.WriteAllText(view, original.Replace("<List id=\"IDC_workSheetList\"/>", ""));
                dlg = HclDlgApp.CreateDlg("SelectSheetDlg", null);
                dlg.Set = SheetConverter().ToDialog(SheetModel());
                // The callback answers OK only when the list is really gone, so a true result also
                // proves the edited view was loaded.
                Assert.True(Show(dlg, d => d.Find("IDC_workSheetList", true) == null));
                Assert.Equal("Sheet1", dlg.Set.GetString(3));
            }
            finally
            {
                File.WriteAllText(view, original);
            }
        }
    
        [Fact]
        public void PdfOptionsChosenOnOkAreRememberedForTheNextSave()
        {
            // The options are read afterwards from the recent manager, not from the disposed
            // dialog.
            using (Hcl.FileDialog.HclFileSaveAsPdfOptionDialog dlg = new Hcl.FileDialog.HclFileSaveAsPdfOptionDialog(HclApp.ControlEngine, null))
            {
                Hnc.Controls.Dialog.User = d =>
                {
                    ((ISelectable)d.Find("IDC_Quality", true)).SelectedIndex = 1;
                    ((Check)d.Find("IDC_HiddenSheet", true)).IsChecked = true;
                    ((ITextable)d.Find("IDC_EndPage", true)).Text = "7";
                    return true;
                };
                try { Assert.True(dlg.ShowDialog() == true); }
                finally { Hnc.Controls.Dialog.User = null; }
            }

            // Options come back as string pairs: the quality index as its number, the check as
            // True, and the end page as typed.
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> options =
                new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
            ((Hnc.Office.Util.OfficeRecentManager)HclApp.ControlEngine.RecentManager).GetSaveAsPdfOption(ref options);
            Assert.Contains(new System.Collections.Generic.KeyValuePair<string, string>("Quality", "1"), options);
            Assert.Contains(new System.Collections.Generic.KeyValuePair<string, string>("HiddenSheet", "True"), options);
            Assert.Contains(new System.Collections.Generic.KeyValuePair<string, string>("EndPage", "7"), options);
        }

        [Fact]
        public void TheDrivesSaveDialogGivesTheNameTypedOnTheDriveWithThePickedTypesExtension()
        {
            // A save-type dialog whose filters come from the program's save filter list and whose
            // name box starts as Book1.
            using (NetfficeFileDlg dlg = new NetfficeFileDlg(HclApp.ControlEngine, CommonNetfficeFileDlg.NetfficeDlgType.SaveFileDlg, null))
            {
                dlg.AddFilter(HclAppModule.HclUtilProxy.GetSaveFilter());
                dlg.SetDefaultFileName("Book1");
                Hnc.Controls.Dialog.User = d =>
                {
                    Edit name = (Edit)d.Find("IDC_FileName", true);
                    Assert.Equal("Book1", name.Text);
                    Assert.True(d.Find("IDC_Password", true).IsEnabled);
                    Combo types = (Combo)d.Find("IDC_FileType", true);
                    // Execute applies the change as a user's pick would. The asserts expect type 1
                    // to disable the password box and enable the save-option button.
                    types.SelectedIndex = 1;
                    types.Execute();
                    Assert.False(d.Find("IDC_Password", true).IsEnabled);
                    Assert.True(d.Find("IDC_SaveOption", true).IsEnabled);
                    // The part before the slash names a folder on the drive.
                    name.Text = "Project/Report";
                    return true;
                };
                try { Assert.True(dlg.ShowDialog() == true); }
                finally { Hnc.Controls.Dialog.User = null; }

                // Joins the drive URL, the typed folder and name, and the picked type's extension,
                // giving .../Project/Report.pdf.
                Assert.Equal(HclApp.PathManager.NetfficeServerUrl + "/Project/Report.pdf", dlg.GetPathName());
                // The type index is passed plus one; the picked entry 1 is expected to map back to
                // save type 1.
                Assert.Equal(1, HclAppModule.HclUtilProxy.GetSaveFileType(dlg.GetFileTypeIndex() + 1));
            }
        }
    }
}
