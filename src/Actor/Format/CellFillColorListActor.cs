/*
 * Binds the HclColorPickerActor base to the value 101u through its constructor and adds nothing
 * else.
 */
using Hnc.Controls;
using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class CellFillColorListActor : HclColorPickerActor
    {
        public CellFillColorListActor()
            : base(101u)
        {
        }
    }
}
