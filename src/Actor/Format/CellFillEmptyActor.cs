/*
 * Binds the HclNoneColorActor base to 101u, the same value CellFillColorListActor passes to its
 * base.
 */
using Hnc.Controls;
using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class CellFillEmptyActor : HclNoneColorActor
    {
        public CellFillEmptyActor()
            : base(101u)
        {
        }
    }
}
