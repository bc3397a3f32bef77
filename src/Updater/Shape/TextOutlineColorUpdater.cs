/*
 * A color button updater bound to the PK_TEXT_LINE_COLOR property key. It is enabled only when
 * GetSelectedChartForm is negative or IsChartTextEnable returns true.
 */
namespace Hcl.Updater.Shape
{
    internal class TextOutlineColorUpdater : ColorButtonUpdater
    {
        public TextOutlineColorUpdater() : base(HclAppProperty.Key.PK_TEXT_LINE_COLOR)
        {
        }

        /// <summary>
        /// Returns false when there is no current frame or UI helper, which keeps the button
        /// disabled.
        /// </summary>
        protected override bool OnIsEnabled()
        {
            HclAppModule.UIHelper helper;
            HclFrame current = HclApp.Instance.Current;
            if (current == null)
            {
                return false;
            }
            if ((helper = current.GetUIHelper()) == null)
            {
                return false;
            }
            return ((helper.GetSelectedChartForm() < 0) || helper.IsChartTextEnable());
        }
    }
}
