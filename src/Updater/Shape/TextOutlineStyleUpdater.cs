/*
 * Adapts the base line style updater to text outlines: the constructor sets isTextTab, and
 * GetPenSet returns the text background pen set, or null when there is no frame or helper.
 */
using HclAppModule;

namespace Hcl.Updater.Shape
{
    class TextOutlineStyleUpdater : LineStyleUpdater
    {
        public TextOutlineStyleUpdater()
        {
            isTextTab = true;
        }
        protected override HncParameterSetModule.HncParameterSet GetPenSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            return uiHelper.GetParameterSet(ParameterType.kPT_TextBgPenSet);
        }
    }
}
