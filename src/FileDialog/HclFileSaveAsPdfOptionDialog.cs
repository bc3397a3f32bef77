using System.Collections.Generic;
using Hnc.Controls;

using Hnc.Controls.Widgets;
using Hnc.Office.Util;
using HclAppModule;

namespace Hcl.FileDialog
{
    /// <summary>
    /// The options of saving as PDF (range, pages, target, hidden sheets, quality), kept by the office recent
    /// manager, where the frame reads them when it saves.
    /// </summary>
    public class HclFileSaveAsPdfOptionDialog : Hnc.Controls.Dialog
    {
        private static readonly string[] Keys = { "Range", "StartPage", "EndPage", "Target", "HiddenSheet", "Quality" };

        public HclFileSaveAsPdfOptionDialog(Engine engine, HclMarker marker)
            : base(engine, "hcell_save_pdf_option_dlg.xml")
        {
            Marker = marker;
        }

        public HclMarker Marker { get; private set; }

        private OfficeRecentManager RecentManager
        {
            get { return Engine.RecentManager as OfficeRecentManager; }
        }

        /// <summary>
        /// Each option is shown in the widget whose id is IDC_ and the option's name.
        /// </summary>
        protected override void OnInitDialog()
        {
            if (RecentManager == null)
                return;

            List<KeyValuePair<string, string>> options = new List<KeyValuePair<string, string>>();
            RecentManager.GetSaveAsPdfOption(ref options);
            foreach (KeyValuePair<string, string> option in options)
            {
                Hnc.Controls.Views.View view = Find("IDC_" + option.Key, true);
                if (view is Check)
                    (view as Check).IsChecked = bool.Parse(option.Value);
                else if (view is ISelectable)
                    (view as ISelectable).SelectedIndex = int.Parse(option.Value);
                else if (view is ITextable)
                    (view as ITextable).Text = option.Value;
            }
        }

        protected override void OnOK()
        {
            if (RecentManager != null)
            {
                // A list with nothing picked and a page box without a number are left out: the frame reads each value
                // with short.Parse and keeps its default for an option that is not stored.
                List<KeyValuePair<string, string>> options = new List<KeyValuePair<string, string>>();
                short page;
                foreach (string key in Keys)
                {
                    Hnc.Controls.Views.View view = Find("IDC_" + key, true);
                    if (view is Check)
                        options.Add(new KeyValuePair<string, string>(key, ((view as Check).IsChecked == true).ToString()));
                    else if (view is ISelectable && (view as ISelectable).SelectedIndex >= 0)
                        options.Add(new KeyValuePair<string, string>(key, (view as ISelectable).SelectedIndex.ToString()));
                    else if (view is ITextable && short.TryParse((view as ITextable).Text, out page))
                        options.Add(new KeyValuePair<string, string>(key, page.ToString()));
                }
                RecentManager.SetSaveAsPdfOption(options);
            }
            base.OnOK();
        }
    }
}
