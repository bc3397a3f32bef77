/*
 * Declares an actor that adds no members to its HclParamActor base.
 */
using Hnc.Controls;
using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class CellFillColorActor : HclParamActor
    {
    }
}
