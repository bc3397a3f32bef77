/*
 * Binds the text glow and shadow color pickers to their parameter types through the base
 * constructor. The gradient preset and transform updaters only inherit HclUpdater.
 */
using Hnc.Controls.Widgets;
using Hnc.Office.Util;
using static Hnc.Controls.AttrType;


using HclAppModule;
using HncParameterSetModule;

namespace Hcl.Updater.Shape
{
    class TextGlowColorListUpdater : ColorPickerUpdater
    {
        public TextGlowColorListUpdater() : base(ParameterType.kPT_TextGlowStyle) {}
    }

    class TextShadowColorListUpdater : ColorPickerUpdater
    {
        public TextShadowColorListUpdater() :  base(ParameterType.kPT_TextShadowStyle) {}
    }

    class TextGradientPresetListUpdater : HclUpdater
    {
    }

    class TextOutlineGradientPresetListUpdater : HclUpdater
    {
    }

    class TextTransformNoneUpdater : HclUpdater
    {
    }

    class TextTransformListUpdater : HclUpdater
    {
    }
}
