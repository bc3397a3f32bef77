/*
 * Updaters for shape size, position, print and arrangement commands. OriginalSizeUpdater sets its
 * enabled state from the document proxy's selection check, then fills the original width and
 * height fields in centimeters from the transformation set. The position and print updaters hand
 * back the helper's mode and flag. Most classes declare no members and take all their behavior
 * from their base updaters.
 */
using System;
using System.Windows;
using HncParameterSetModule;
using Hnc.Controls.Widgets;
using Hnc.Controls;
using Hnc.Office.Util;
using HclAppModule;
using Hnc.Office.Controls;
using Hnc.Office.Dlg;

namespace Hcl.Updater.Shape
{
    class OriginalSizeUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            HclFrame current = HclApp.Instance.Current;
            // The enabled state is set first, so it is applied even when the size lookup below
            // returns early.
            HclDocProxy docProxy = current != null ? current.DocProxy : null;

            if (docProxy != null && docProxy.IsObjectSelected(2, true))
                widget.IsEnabled = true;
            else
                widget.IsEnabled = false;


            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            UIHelper helper = frame.GetUIHelper();
            if (helper == null)
                return;

            HncParameterSet set = helper.GetTransformationSet();
            if (set == null)
                return;

            // Both original-size items must exist; otherwise both text fields are cleared.
            if (!set.ItemExist(40970) || !set.ItemExist(40971))
            {
                ((ITextable)widget.Find("IDC_OriginalWidth")).Text = string.Empty;
                ((ITextable)widget.Find("IDC_OriginalHeight")).Text = string.Empty;

                return;
            }

            Size original_size = helper.GetOriginalSize(set);

            // Sizes are treated as logical units at the EMU unit's DPI, converted to centimeters
            // and shown with two decimals, so a width of 3.5 cm reads "3.50 cm".
            Unit unit = Unit.Create(Emu.Length);
            float width = Hnc.Office.Util.UnitConverter.LogicalToCm(Convert.ToSingle(original_size.Width), unit.Dpi);
            float height = Hnc.Office.Util.UnitConverter.LogicalToCm(Convert.ToSingle(original_size.Height), unit.Dpi);

            ((ITextable)widget.Find("IDC_OriginalWidth")).Text = string.Format("{0:F2}", width) + " cm";
            ((ITextable)widget.Find("IDC_OriginalHeight")).Text = string.Format("{0:F2}", height) + " cm";

            set = null;
        }
    }

    /// <summary>
    /// Uses the helper's object position mode as the selected index, and -1 when there is no frame
    /// or helper.
    /// </summary>
    class ObjectPositionUpdater : HclSelectEditableUpdater
    {
        protected override int OnGetSelectedIndex(string id)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return -1;

            UIHelper helper = frame.GetUIHelper();
            if (helper == null)
                return -1;

            return helper.GetObjectPosMode();
        }
    }

    /// <summary>
    /// Checked exactly when the helper reports print-object mode; false when there is no frame or
    /// helper.
    /// </summary>
    class PrintObjectUpdater : HclCheckableUpdater
    {
        protected override bool OnIsChecked()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            UIHelper helper = frame.GetUIHelper();
            if (helper == null)
                return false;

            return helper.IsPrintObjectMode();
        }
    }

    /// <summary>
    /// These updaters declare no members, so their behavior comes entirely from HclUpdater.
    /// </summary>
    class OjbectPositionChangeNothingUpdater : HclUpdater { }
    class GroupUpdater : HclUpdater { }
    class UngroupUpdater : HclUpdater { }

    class OrderFirstUpdater : HclUpdater { }
    class OrderFrontUpdater : HclUpdater { }
    class OrderLastUpdater : HclUpdater { }
    class OrderBackUpdater : HclUpdater{ }

    /// <summary>
    /// Enabled only while the current frame enables the align action; false when there is no
    /// current frame.
    /// </summary>
    class ShapeAlignButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            return frame.IsEnabledAction(45611);
        }
    }
    
    class AlignLeftUpdater : HclUpdater { }
    class AlignCenterUpdater : HclUpdater { }
    class AlignRightUpdater : HclUpdater { }
    class AlignTopUpdater : HclUpdater { }
    class AlignMiddleUpdater : HclUpdater { }
    class AlignBottomUpdater : HclUpdater { }
    class AlignHorizSpaceEqualUpdater : HclUpdater { }
    class AlignVertSpaceEqualUpdater : HclUpdater { }
    
    /// <summary>
    /// These declare no members, so check state and enabling come entirely from
    /// HclCheckableUpdater.
    /// </summary>
    class ToggleSnapBoundsUpdater : HclCheckableUpdater { }
    class ToggleSnapGridUpdater : HclCheckableUpdater { }
    class Rotate270Updater : HclUpdater { }
    class Rotate90Updater : HclUpdater { }
    class FlipYUpdater : HclUpdater { }
    class FlipXUpdater : HclUpdater { }
    class ShapeDefaultPropertyUpdater : HclUpdater { }

    
    class StraightConnectorUpdater : HclCheckableUpdater { }
    class BentConnectorUpdater : HclCheckableUpdater { }
    class CurvedConnectorUpdater : HclCheckableUpdater { }


    
    class SavePictureDlgUpdater : HclUpdater { }
}
