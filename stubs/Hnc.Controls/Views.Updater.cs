// Stand-in for the maker's UI framework (Hnc.Controls.Views): finding a view below another, context-menu items that
// are enabled and checked by id, and the state of the frame's status bar and launcher.
namespace Hnc.Controls.Views
{
    public partial class View
    {
        /// <summary>This view or the one below it, at any depth, with the id.</summary>
        public View Find(string id) { return Find(id, true); }
    }

    public partial class ContextMenu
    {
        public void EnableMenuItem(string id, bool enable)
        {
            View item = Find(id, true);
            if (item != null) item.IsEnabled = enable;
        }

        public void CheckMenuItem(string id, bool check)
        {
            Hnc.Controls.Widgets.Button item = Find(id, true) as Hnc.Controls.Widgets.Button;
            if (item != null) item.IsChecked = check;
        }
    }

    public partial class FrameWindow
    {
        public AttrType.Visibility GetStatusBarVisibility() { return StatusBarVisible ? AttrType.Visibility.Visible : AttrType.Visibility.Collapsed; }
    }

    public partial class Launcher
    {
        /// <summary>Whether the launcher is still loading the application.</summary>
        public bool IsAppLoading { get; set; }
    }
}
