using System;
using System.Windows.Controls;
using HclAppModule;
using ViewPos = Hnc.Controls.Views.DocumentTabItem.ViewPos;

namespace Hcl.View
{
    /// <summary>
    /// The element in which the engine draws one pane of the sheet. It hands the pane's scrolling to the engine
    /// and lets the engine read and set the pane's scroll bars through its HclViewScroll.
    /// </summary>
    public class HclViewHost : Border, IDisposable
    {
        public HclViewHost(HclFrameProxy frameProxy, ViewPos viewPos)
        {
            FrameProxy = frameProxy;
            ViewPos = viewPos;
            Focusable = true;
        }

        public HclFrameProxy FrameProxy { get; private set; }
        public ViewPos ViewPos { get; private set; }
        public Hcl.Layout.HclViewScroll ViewScroll { get; private set; }

        public void SetViewScroll(Hcl.Layout.HclViewScroll viewScroll)
        {
            ViewScroll = viewScroll;
        }

        /// <summary>
        /// scrollCode is the Win32 scroll code (SB_*) that the sheet tab view mapped from the WPF event.
        /// </summary>
        public void OnScroll(bool vertical, int scrollCode, int pos)
        {
            if (FrameProxy != null)
                FrameProxy.OnScroll((int)ViewPos, vertical, scrollCode, pos);
        }

        public void Dispose()
        {
            FrameProxy = null;
            ViewScroll = null;
        }
    }
}
