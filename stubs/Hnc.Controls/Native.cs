// Stand-in for the maker's UI framework (Hnc.Controls.Native): the WPF controls that the program's XAML and templates
// place or derive from, the scroll-bar state, Win32 calls and small helpers.
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Hnc.Controls.Manager;


namespace Hnc.Controls.Native
{
    /// <summary>The button of a widget: a click raises Commanding.</summary>
    public class ButtonImpl : Button, IDisposable
    {
        public event EventHandler Commanding;

        protected override void OnClick()
        {
            base.OnClick();
            if (Commanding != null) Commanding(this, EventArgs.Empty);
        }

        public void Dispose() { Commanding = null; }
    }

    public class DocumentTabButtonImpl : Button { }

    public class ButtonMenuImpl : MenuItem { }

    /// <summary>A scroll viewer whose content keeps a fixed width.</summary>
    public class ScrollViewerEx : ScrollViewer
    {
        public double FixedWidth { get; set; }
    }

    /// <summary>The state of a scroll bar in one piece.</summary>
    public class ScrollBarInfo
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public double ViewportSize { get; set; }
        public double Value { get; set; }
    }

    public class ScrollBarImpl : ScrollBar
    {
        public event EventHandler NextButtonClicked;
        public event EventHandler PrevButtonClicked;

        public static ScrollBarInfo GetScrollBarInfo(ScrollBarImpl bar)
        {
            return new ScrollBarInfo { Minimum = bar.Minimum, Maximum = bar.Maximum, ViewportSize = bar.ViewportSize, Value = bar.Value };
        }

        public static void SetScrollBarInfo(ScrollBarImpl bar, ScrollBarInfo info)
        {
            bar.Minimum = info.Minimum;
            bar.Maximum = info.Maximum;
            bar.ViewportSize = info.ViewportSize;
            bar.Value = info.Value;
        }

        protected void OnNextButtonClicked() { if (NextButtonClicked != null) NextButtonClicked(this, EventArgs.Empty); }
        protected void OnPrevButtonClicked() { if (PrevButtonClicked != null) PrevButtonClicked(this, EventArgs.Empty); }
    }

    /// <summary>The framework's text box: the edit extension (symbols, hanja) runs on it through hot keys.</summary>
    public class EditImplBase : TextBox, IDisposable
    {
        public EditImplBase()
        {
            GotKeyboardFocus += EditImplBase_GotKeyboardFocus;
            MouseDoubleClick += EditImplBase_MouseDoubleClick;
        }

        public event EventHandler<EditExtEventArgs> HotKeyRun;

        public bool IsNumeric { get; set; }

        public bool IsEditable
        {
            get { return !IsReadOnly; }
            set { IsReadOnly = !value; }
        }

        protected void OnHotKeyRun(EditExtEventArgs e) { if (HotKeyRun != null) HotKeyRun(this, e); }

        protected void EditImplBase_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) { SelectAll(); }

        protected void EditImplBase_MouseDoubleClick(object sender, MouseButtonEventArgs e) { SelectAll(); }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
    }

    /// <summary>Win32 calls of the framework.</summary>
    public static class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern bool PeekMessage(ref System.Windows.Interop.MSG msg, IntPtr hwnd, int filterMin, int filterMax, int remove);

        [DllImport("user32.dll")]
        public static extern short GetKeyState(int key);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr handle);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPrivateProfileSection(string section, byte[] buffer, int size, string fileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern bool WritePrivateProfileString(string section, string key, string value, string fileName);
    }

    /// <summary>Conversions between device pixels and WPF's device-independent units, and the working area.</summary>
    public static class CoordinateUtil
    {
        public static Rect PixelRectToDipRect(Rect rect)
        {
            Matrix m = DpiMatrix();
            return new Rect(rect.X / m.M11, rect.Y / m.M22, rect.Width / m.M11, rect.Height / m.M22);
        }

        private static Matrix DpiMatrix()
        {
            PresentationSource source = Application.Current == null || Application.Current.MainWindow == null ? null
                : PresentationSource.FromVisual(Application.Current.MainWindow);
            return source == null || source.CompositionTarget == null ? Matrix.Identity : source.CompositionTarget.TransformToDevice;
        }

        /// <summary>The rectangle when it lies on the work area, else the work area itself.</summary>
        public static Rect GetWorkingRect(Rect rect)
        {
            Rect work = SystemParameters.WorkArea;
            return rect.IsEmpty || rect.Width <= 0 || !work.IntersectsWith(rect) ? work : rect;
        }
    }

    public static class KeyUtil
    {
        public static bool IsCtrlPressed { get { return (Keyboard.Modifiers & ModifierKeys.Control) != 0; } }
        public static bool IsShiftPressed { get { return (Keyboard.Modifiers & ModifierKeys.Shift) != 0; } }
    }

    /// <summary>A view that the framework hosts as a native element.</summary>
    public interface INativeHostedView { }

    public class DocumentTabItemImpl : ContentControl
    {
        /// <summary>The outline of a tab around its caption.</summary>
        public static Geometry GetTabPath(FrameworkElement caption)
        {
            double w = caption == null ? 0 : caption.ActualWidth, h = caption == null ? 0 : caption.ActualHeight;
            return new RectangleGeometry(new Rect(0, 0, w, h));
        }
    }
}

namespace Hnc.Controls.Native
{
    public enum WindowMessage
    {
        WM_COMMAND = 0x0111,
        WM_CONTEXTMENU = 0x007B,
        WM_DROPFILES = 0x0233
    }
}

// The framework's extension methods stand in namespace System, so that every file that uses System has them.
namespace System
{
    using System.Windows.Input;

    public static class ExtensionMethods
    {
        /// <summary>Drops every handler of an event field (the framework's way to release them).</summary>
        public static void Dispose(this Delegate handler)
        {
            if (handler == null) return;
            foreach (Delegate d in handler.GetInvocationList()) Delegate.Remove(handler, d);
        }

        /// <summary>The key pressed, with the system and IME keys resolved to the real one.</summary>
        public static Key GetRealKey(this KeyEventArgs e)
        {
            if (e.Key == Key.System) return e.SystemKey;
            if (e.Key == Key.ImeProcessed) return e.ImeProcessedKey;
            return e.Key;
        }
    }

}
