using Hnc.Controls;
using HncParameterSetModule;
using HclAppModule;

namespace Hcl.Dialog
{
    /// <summary>
    /// A dialog that shows and edits a parameter set: the actor that opens it hands it the set (Set) made from the
    /// action's set, and reads the set back after OK.
    /// </summary>
    public class HclParameterSetDlg : Hnc.Controls.Dialog
    {
        public HclParameterSetDlg(Engine engine, string viewFile)
            : base(engine, viewFile)
        {
        }

        /// <summary>
        /// The dialog's parameter set.
        /// </summary>
        public HncParameterSet Set { get; set; }

        /// <summary>
        /// The document the dialog works on; the current one when none was given.
        /// </summary>
        public HclMarker Marker { get; set; }

        protected HclDocProxy DocProxy
        {
            get
            {
                HclMarker marker = Marker ?? HclDlgApp.CurrentMarker;
                return marker == null ? null : marker.GetDocProxy();
            }
        }

        /// <summary>
        /// The values of the bound widgets go into the set before the dialog closes.
        /// </summary>
        protected override void OnOK()
        {
            Hnc.Office.Dlg.Binder.UpdateSource(Set);
            base.OnOK();
        }
    }
}
