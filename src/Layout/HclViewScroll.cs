using System;
using HclAppModule;
using ViewPos = Hnc.Controls.Views.DocumentTabItem.ViewPos;

namespace Hcl.Layout
{
    /// <summary>
    /// The scroll bars of one pane of the sheet tab view, as the engine reads and sets them.
    /// </summary>
    public class HclViewScroll : IDisposable
    {
        private HclSheetTabView owner;

        public HclViewScroll(HclSheetTabView owner, ViewPos viewPos)
        {
            this.owner = owner;
            ViewPos = viewPos;
        }

        public ViewPos ViewPos { get; private set; }

        public bool GetScrollInfo(int bar, ScrollInfo info)
        {
            return owner != null && owner.GetScrollInfo(ViewPos, bar, info);
        }

        public void SetScrollInfo(int bar, ScrollInfo info)
        {
            if (owner != null)
                owner.SetScrollInfo(ViewPos, bar, info);
        }

        public void Dispose()
        {
            owner = null;
        }
    }
}
