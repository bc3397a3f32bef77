using Hnc.Controls;
using Hnc.Controls.Widgets;
using HncParameterSetModule;
using HclMessageModule;
using HclEngineWrapperModule;
using HclEngineWrapperModule.BaseType;

using Hcl;
using Hcl.Define;
using HCell.Util;

namespace Hcl.Actor.Format
{
    /// <summary>
    /// Colour picker for the tab colour; it passes 108u, the same value as TapColorEmptyActor, so
    /// both act on one setting.
    /// </summary>
    internal class TapColorListActor : HclColorPickerActor
    {
        public TapColorListActor()
            : base(108u)
        {
        }
    }
}
