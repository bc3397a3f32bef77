// Stand-in for the maker's UI framework (Hnc.Controls.Manager.EditExt): the edit extension that gives text boxes their
// context menu and the symbol and hanja dialogs. It is not started in the stand-in, so no menu is made.
using System;
using Hnc.Controls.Views;
using Hnc.Controls.Native;
using Hnc.Controls.Widgets;

namespace Hnc.Controls.Manager
{
    public partial class EditExt
    {
        private static readonly EditExt instance = new EditExt();

        public static EditExt Instance { get { return instance; } }

        public bool IsStarted { get; private set; }

        /// <summary>The dialog last asked for, and the text box it was asked for.</summary>
        public EditExtEventType? LastDialog { get; private set; }
        public IContextMenuable LastTarget { get; private set; }

        public ContextMenu CreateMenu() { return null; }

        public void ChangeMenuMode(IContextMenuable target, ref ContextMenu menu, ContextMenuStyle style) { }

        private void Ask(EditExtEventType type, IContextMenuable target)
        {
            LastDialog = type;
            LastTarget = target;
        }

        public void DoSymbolDlg(IContextMenuable target) { Ask(EditExtEventType.Symbol, target); }
        public void DoHanjaDlg(IContextMenuable target) { Ask(EditExtEventType.Hanja, target); }
        public void DoHanjaBusuDlg(IContextMenuable target) { Ask(EditExtEventType.HanjaBusu, target); }
        public void DoHanjaMeanDlg(IContextMenuable target) { Ask(EditExtEventType.HanjaMean, target); }
    }
}

namespace Hnc.Controls.Native
{
    public enum EditExtEventType { Symbol, Hanja, HanjaBusu, HanjaMean }

    /// <summary>A hot key of the edit extension pressed in a text box.</summary>
    public class EditExtEventArgs : EventArgs
    {
        public EditExtEventArgs(EditExtEventType type) { EventType = type; }
        public EditExtEventType EventType { get; private set; }
    }
}
