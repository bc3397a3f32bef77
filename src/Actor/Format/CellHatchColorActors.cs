/*
 * Declares two actors: one binds HclNoneColorActor to 107u, and the other adds nothing to
 * HclParamActor.
 */
using Hnc.Controls;
using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class CellHatchColorDefaultActor : HclNoneColorActor
    {
        public CellHatchColorDefaultActor()
            : base(107u)
        {
        }
    }
    
    internal class CellHatchColorActor : HclParamActor
    {
    }
}
