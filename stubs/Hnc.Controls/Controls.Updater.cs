// Stand-in for the maker's UI framework (Hnc.Controls): what an updater is, the items that lists are filled with and
// their images, and the visual-tree helpers the updaters use.
using System;
using System.Collections.Generic;

namespace Hnc.Controls
{
    /// <summary>Sets a command's widgets' state.</summary>
    public interface IUpdater
    {
        void Update(Hnc.Controls.Widgets.Widget widget, int flag);
    }

    public static partial class AttrType
    {
        public const Visibility Visibility_Visible = Visibility.Visible;
        public const Visibility Visibility_Collapsed = Visibility.Collapsed;
    }

    public partial class Data
    {
        public Data() { }
        public Data(string caption) { Caption = caption; }
        public Data(string caption, Image image, object tag) : this(caption, image) { Tag = tag; }
    }

    public partial class DataSource
    {
        public IEnumerator<Data> GetEnumerator() { return items.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>An image drawn on request: a placeholder is valid once its picture is made.</summary>
    public partial class Image
    {
        public object Tag { get; set; }
        public bool IsValid { get; set; }
        public System.Windows.Threading.DispatcherOperation DispatcherOperation { get; set; }
        private Delegate wpfRequestSource;
        public event System.Windows.RoutedEventHandler RequestSource { add { wpfRequestSource = Delegate.Combine(wpfRequestSource, value); } remove { wpfRequestSource = Delegate.Remove(wpfRequestSource, value); } }

        public static Image CreateNullImage(Engine engine, int width, int height) { return new Image(); }
        public static Image CreateFromHBitmap(Engine engine, IntPtr hBitmap) { return new Image { IsValid = true }; }
        public static Image CreateFromHBitmap(Engine engine, IntPtr hBitmap, int width, int height) { return CreateFromHBitmap(engine, hBitmap); }

        public static void ResetDispatcherOperation(Image image)
        {
            if (image != null) image.DispatcherOperation = null;
        }
    }

    public static partial class Util
    {
        public static T FindParent<T>(System.Windows.DependencyObject child) where T : System.Windows.DependencyObject
        {
            System.Windows.DependencyObject parent = child == null ? null : System.Windows.Media.VisualTreeHelper.GetParent(child);
            return parent == null ? null : parent as T ?? FindParent<T>(parent);
        }

        /// <summary>The nearest view above the view that is a T.</summary>
        public static T FindAncestor<T>(Hnc.Controls.Views.View view) where T : Hnc.Controls.Views.View
        {
            for (Hnc.Controls.Views.View parent = view == null ? null : view.Parent; parent != null; parent = parent.Parent)
                if (parent is T) return (T)parent;
            return null;
        }
    }
}
