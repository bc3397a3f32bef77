/*
 * Keeps all inherited behaviour, only setting isOutline to true when constructed.
 */
namespace Hcl.Actor.Shape
{
    class MarkerOutlineEmptyActor : MarkerFillEmptyActor
    {
        public MarkerOutlineEmptyActor()
        {
            isOutline = true;
        }
    }
}
