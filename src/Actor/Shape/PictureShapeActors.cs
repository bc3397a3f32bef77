/*
 * Sets ET_GLOW as the glow gallery's parameter type for the base list actor. The picture glow
 * gallery inherits this unchanged, so both galleries behave the same.
 */
using HclAppModule;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using HclEngineWrapper;
using HncParameterSetModule;
using HncOfficeModule;
using HncBaseModule;
using Hnc.Office.Util;

using Hcl;

namespace Hcl.Actor.Shape
{
    class ShapeGlowListActor : HclSelectEditableActor
    {
        public ShapeGlowListActor()
        {
            ParameterType = HclAppModule.ParameterType.ET_GLOW;
        }
    }
}

namespace Hcl.Actor.Picture
{
    class PictureGlowListActor : Hcl.Actor.Shape.ShapeGlowListActor
    {
    }
}
