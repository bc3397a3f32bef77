namespace Hcl
{
    internal partial class HclFrameEngine
    {
        /// <summary>
        /// The clipboard pane of the current frame while it exists.
        /// </summary>
        public Hnc.Controls.Views.View ClipboardView { get; private set; }

        /// <summary>
        /// The clipboard pane was made: it is kept and filled with the clipboard's items.
        /// </summary>
        private void clipboard_Initialized(object sender, System.EventArgs eventArgs)
        {
            ClipboardView = sender as Hnc.Controls.Views.View;
            if (ClipboardView != null)
                ClipboardView.Update(-1);
        }

        private void clipboard_Uninitialized(object sender, System.EventArgs eventArgs)
        {
            if (ClipboardView == sender)
                ClipboardView = null;
        }
    }
}
