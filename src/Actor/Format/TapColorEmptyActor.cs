/*
 * Binds the HclNoneColorActor base to 108u, the same value TapColorListActor passes to its base.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class TapColorEmptyActor : HclNoneColorActor
    {
        public TapColorEmptyActor()
            : base(108u)
        {
        }
    }
}
