using Hnc.Controls;
using Hnc.Controls.Widgets;

namespace Hcl.Actor
{
    internal abstract class ColorPickerActor : ColorButtonActor
    {
        /// <summary>
        /// Passes an empty string as the second argument to the base actor.
        /// </summary>
        public ColorPickerActor(HclAppProperty.Key globalColorKey)
            : base(globalColorKey, "")
        {
        }

        /// <summary>
        /// Returns null when the sender is not a ColorPicker or the picker has no current colour
        /// yet.
        /// </summary>
        protected override ColorInfo OnGetColorInfo(object sender)
        {
            ColorPicker picker = sender as ColorPicker;

            if (picker == null || picker.CurrentColor == null)
            {
                return null;
            }

            return picker.CurrentColor;
        }
    }
}
