/*
 * Texture list updater for marker fill that adds no members of its own.
 */
using HclEngineWrapper;
using Hnc.Controls.Widgets;
using Hnc.Controls.Panels;

namespace Hcl.Updater.Shape
{
    class MarkerFillTextureListUpdater : FillTextureListUpdater
    {
    }
}
