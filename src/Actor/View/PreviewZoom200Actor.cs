/*
 * Adds no members; all behaviour comes from HclPreviewFrameActor unchanged.
 */
namespace Hcl.Actor.View
{
    class PreviewZoom200Actor : HclPreviewFrameActor
    {
    }
}
