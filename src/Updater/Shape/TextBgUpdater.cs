/*
 * Declares the checkable updaters for text fill-empty and text outline-empty, both with only
 * inherited behavior.
 */
using Hnc.Controls.Widgets;
using HncParameterSetModule;
using HclAppModule;
using Hnc.Office.Util;
using Hnc.Controls.Views;

namespace Hcl.Updater.Shape
{
    class TextFillEmptyUpdater : HclCheckableUpdater
    {
    }

    class TextOutlineEmptyUpdater : HclCheckableUpdater
    {
    }
}
