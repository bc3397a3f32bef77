using Talretec.Controls;
using Talretec.Controls.Widgets;
using TalretecParameterSetModule;

using Hcl;
using Hcl.Define;
using HCell.Util;

namespace Hcl.Actor.Format
{
    /// <summary>
    /// Clears the tab colour; it passes 108u, the same value as TapColorListActor.
    /// </summary>
    internal class TapColorEmptyActor : HclNoneColorActor
    {
        public TapColorEmptyActor()
            : base(108u)
        {
        }
    }
}
