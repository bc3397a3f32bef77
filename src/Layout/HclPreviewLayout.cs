/*
 * Lays out the print preview as a grid. InitLayout adds one HclViewHost for the frame's main pane,
 * but only while the layout manager supplies a frame. Dispose removes that host and disposes it,
 * then drops the manager. After that, Frame is null and InitLayout does nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Hcl.View;
using ViewPos = Hnc.Controls.Views.DocumentTabItem.ViewPos;

namespace Hcl.Layout
{
    /// <summary>
    /// The print-preview layout: one pane in which the engine draws the pages.
    /// </summary>
    public class HclPreviewLayout : Grid, IDisposable
    {
        private HclLayoutManager layoutManager;
        private HclViewHost previewView;

        public HclPreviewLayout(HclLayoutManager layoutManager)
        {
            this.layoutManager = layoutManager;
        }

        public HclFrame Frame { get { return layoutManager != null ? layoutManager.Frame : null; } }

        /// <summary>
        /// Zero by zero until the grid has been laid out.
        /// </summary>
        public Size ViewAreaSize { get { return new Size(ActualWidth, ActualHeight); } }

        public void InitLayout()
        {
            // Repeat calls do nothing. Without a frame nothing is made, and a later call can still
            // make the host.
            if (previewView != null || Frame == null)
                return;

            previewView = new HclViewHost(Frame.FrameProxy, ViewPos.ViewMain);
            Children.Add(previewView);
        }

        public void SetFocus()
        {
            if (previewView != null)
                previewView.Focus();
        }

        public void Dispose()
        {
            if (previewView != null)
            {
                // Removed before it is disposed, so the grid never holds a disposed host.
                Children.Remove(previewView);
                previewView.Dispose();
                previewView = null;
            }
            layoutManager = null;
        }
    }
}
