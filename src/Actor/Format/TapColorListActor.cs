/*
 * Binds the HclColorPickerActor base to 108u, the same value TapColorEmptyActor passes to its
 * base.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class TapColorListActor : HclColorPickerActor
    {
        public TapColorListActor()
            : base(108u)
        {
        }
    }
}
