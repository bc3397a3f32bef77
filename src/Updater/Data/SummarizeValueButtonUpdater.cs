/*
 * Sets the checked state of pivot summarize buttons so that only the button matching the current
 * data function is checked. SummarizeButtonCheckUtil.SetCheck compares the function reported by
 * the frame's UIHelper with one HclPivotSubtotalFunction value. Seven small updaters each call it
 * with a single value: SUM, COUNT, AVERAGE, MAX, MIN, PRODUCT or STDDEVP.
 * SummarizeValueButtonUpdater itself adds nothing to HclUpdater.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Updater.Data
{
    class SummarizeValueButtonUpdater : HclUpdater
    {
    }

    class SummarizeButtonCheckUtil
    {
        /// <summary>
        /// Needs a frame, its UIHelper and a Button widget. If any of these is missing, the
        /// button's checked state is not touched.
        /// </summary>
        public static void SetCheck(Hnc.Controls.Widgets.Widget widget, int type)
        {
            Hcl.HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            Button button = widget as Button;
            if (button == null)
            {
                return;
            }

            // A match gives checked and anything else gives unchecked, so every call sets the
            // state explicitly. For example, when the current function is COUNT, the COUNT button
            // is checked and the SUM button is cleared.
            if (uiHelper.APivotDataFuncUpdateUI() == type)
            {
                button.IsChecked = true;
            }
            else
            {
                button.IsChecked = false;
            }
        }
    }

    /// <summary>
    /// This updater and those after it differ only in the function constant they pass to SetCheck.
    /// </summary>
    class SummarizeValueTotalUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            SummarizeButtonCheckUtil.SetCheck(widget, (int)HclAppModule.HclPivotSubtotalFunction.SUM);
        }
    }

    class SummarizeValueCountUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            SummarizeButtonCheckUtil.SetCheck(widget, (int)HclAppModule.HclPivotSubtotalFunction.COUNT);
        }
    }

    class SummarizeValueAverageUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            SummarizeButtonCheckUtil.SetCheck(widget, (int)HclAppModule.HclPivotSubtotalFunction.AVERAGE);
        }
    }

    class SummarizeValueMaxUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            SummarizeButtonCheckUtil.SetCheck(widget, (int)HclAppModule.HclPivotSubtotalFunction.MAX);
        }
    }

    class SummarizeValueMinUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            SummarizeButtonCheckUtil.SetCheck(widget, (int)HclAppModule.HclPivotSubtotalFunction.MIN);
        }
    }

    class SummarizeValueProductUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            SummarizeButtonCheckUtil.SetCheck(widget, (int)HclAppModule.HclPivotSubtotalFunction.PRODUCT);
        }
    }

    class SummarizeValueStddevpUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            SummarizeButtonCheckUtil.SetCheck(widget, (int)HclAppModule.HclPivotSubtotalFunction.STDDEVP);
        }
    }
}
