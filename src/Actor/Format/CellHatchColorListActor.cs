using Hnc.Controls;
using HclMessageModule;
using HclEngineWrapperModule;
using HclEngineWrapperModule.BaseType;
using HncParameterSetModule;

using Hcl;
using Hcl.Define;
using HCell.Util;

namespace Hcl.Actor.Format
{
    /// <summary>
    /// Colour picker for the hatch colour; it passes 107u, the same value as
    /// CellHatchColorDefaultActor.
    /// </summary>
    internal class CellHatchColorListActor : HclColorPickerActor
    {
        public CellHatchColorListActor()
            : base(107u)
        {
        }
    }
}
