/*
 * Keeps all inherited behaviour, only setting isPen to true when constructed.
 */
namespace Hcl.Actor.Shape
{
    class MarkerOutlineAutoActor : MarkerFillAutoActor
    {
        public MarkerOutlineAutoActor()
        {
            isPen = true;
        }
    }
}
