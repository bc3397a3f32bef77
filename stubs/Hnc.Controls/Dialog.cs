// Stand-in for the maker's UI framework (Hnc.Controls.Dialog): a dialog loads the view file it names (XML beside the
// program, in Dialogs/) and makes its widgets from it, finds them by id, and runs its init, OK and close steps. Its
// user is whoever acts through Dialog.User (as a test does); with none, it is a plain modal WPF window while the
// program's WPF application runs, and it cancels where none runs (where WPF's assemblies are absent, as under Mono).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Hnc.Controls.Manager;
using Hnc.Controls.Views;

namespace Hnc.Controls
{
    public partial class Dialog : IDisposable
    {
        private readonly List<View> views = new List<View>();
        private bool loaded;
        private string caption;

        /// <summary>The WPF window that shows the dialog while it is open, if any; kept as object so the class loads without WPF.</summary>
        private object window;

        public Dialog(Engine engine, string viewFile)
        {
            Engine = engine;
            ViewFile = viewFile;
        }

        /// <summary>Acts as the dialog's user once it is initialised: true presses OK, false cancels.</summary>
        public static Func<Dialog, bool> User { get; set; }

        public Engine Engine { get; private set; }
        public string ViewFile { get; private set; }
        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                if (window != null) ShowTitle();
            }
        }
        public bool? DialogResult { get; protected set; }
        public bool IsOpen { get; private set; }

        protected void LoadView()
        {
            if (loaded) return;
            loaded = true;
            views.AddRange(LoadViews());
        }

        /// <summary>The dialog's views, made when it is first shown or searched: those of its view file (a dialog with none may make its own).</summary>
        protected virtual List<View> LoadViews() { return ViewFileLoader.Load(Engine, ViewFile); }

        public View Find(string id, bool descendant)
        {
            LoadView();
            return ViewFileLoader.Find(views, id, descendant);
        }

        /// <summary>
        /// Initialises the dialog, lets its user act (Dialog.User, else the user of its window while the program's
        /// window runs), then closes it; true when it closed with OK.
        /// </summary>
        public bool? ShowDialog()
        {
            LoadView();
            IsOpen = true;
            DialogResult = null;
            OnInitDialog();
            if (IsOpen && User == null && WindowRunning()) ShowWindow();
            if (IsOpen)
            {
                bool ok = User != null && User(this);
                // The user's act may have closed the dialog already (a double click that presses OK, for one).
                if (IsOpen)
                {
                    if (ok) OnOK();
                    else OnCancel();
                }
            }
            if (IsOpen) Close();
            return DialogResult == true;
        }

        /// <summary>Closes the dialog, and its window when it has one.</summary>
        public void Close()
        {
            if (!IsOpen) return;
            IsOpen = false;
            if (window != null) CloseWindow();
            OnClosed();
        }

        /// <summary>Whether the program's window runs: a WPF application does (never so where WPF's assemblies are absent).</summary>
        internal static bool WindowRunning()
        {
            return AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == "PresentationFramework") && ApplicationRunning();
        }

        private static bool ApplicationRunning() { return System.Windows.Application.Current != null; }

        /// <summary>
        /// Shows the dialog as a plain modal WPF window over the active one: its caption, its views' elements, OK
        /// (OnOK) and Cancel (OnCancel). Closing the window is Cancel; it stays while the dialog stays open.
        /// </summary>
        private void ShowWindow()
        {
            System.Windows.Controls.StackPanel body = View.NewColumn(views);
            System.Windows.Controls.Button ok = new System.Windows.Controls.Button { Content = "OK", MinWidth = 75 };
            System.Windows.Controls.Button cancel = new System.Windows.Controls.Button { Content = "Cancel", MinWidth = 75 };
            ok.Click += (s, e) => OnOK();
            cancel.Click += (s, e) => OnCancel();
            System.Windows.Controls.StackPanel buttons = new System.Windows.Controls.StackPanel
            {
                Orientation = System.Windows.Controls.Orientation.Horizontal,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Right
            };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            System.Windows.Controls.DockPanel panels = new System.Windows.Controls.DockPanel();
            System.Windows.Controls.DockPanel.SetDock(buttons, System.Windows.Controls.Dock.Bottom);
            panels.Children.Add(buttons);
            panels.Children.Add(body);

            System.Windows.Window dialogWindow = new System.Windows.Window
            {
                Title = Caption,
                Content = panels,
                SizeToContent = System.Windows.SizeToContent.WidthAndHeight,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner
            };
            foreach (System.Windows.Window other in System.Windows.Application.Current.Windows)
                if (other.IsActive) dialogWindow.Owner = other;
            dialogWindow.Closing += (s, e) =>
            {
                if (!IsOpen) return;
                window = null;
                OnCancel();
                if (!IsOpen) return;
                window = dialogWindow;
                e.Cancel = true;
            };
            // The views' elements are let go, so that the dialog can be shown again.
            dialogWindow.Closed += (s, e) => body.Children.Clear();
            window = dialogWindow;
            dialogWindow.ShowDialog();
            window = null;
        }

        private void ShowTitle() { ((System.Windows.Window)window).Title = caption; }

        /// <summary>Closes the window; the dialog is already closed, so the window's closing is no Cancel.</summary>
        private void CloseWindow()
        {
            System.Windows.Window dialogWindow = (System.Windows.Window)window;
            window = null;
            dialogWindow.Close();
        }

        public void SetDefaultFocus() { }

        protected virtual void OnInitDialog() { }

        /// <summary>Closes the dialog with OK; a dialog that finds its input wrong does not call it.</summary>
        protected virtual void OnOK()
        {
            DialogResult = true;
            Close();
        }

        protected virtual void OnCancel()
        {
            DialogResult = false;
            Close();
        }

        protected virtual void OnClosed() { }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            foreach (View view in views) view.Dispose();
            views.Clear();
        }
    }
}

namespace Hnc.Controls
{
    /// <summary>Reads a view file (Dialogs/ beside the program): each element makes the widget class it names.</summary>
    public static class ViewFileLoader
    {
        public static List<View> Load(Engine engine, string viewFile)
        {
            List<View> views = new List<View>();
            string path = Path.Combine(PathManager.ExeDir, "Dialogs", viewFile ?? string.Empty);
            if (string.IsNullOrEmpty(viewFile) || !File.Exists(path)) return views;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                View view = MakeView(engine, node);
                if (view != null) views.Add(view);
            }
            return views;
        }

        /// <summary>
        /// The view of an element: the frame engine's loader registered for its name makes it, else the widget class
        /// it names, with its attributes and child views; then it is initialised.
        /// </summary>
        public static View MakeView(Engine engine, XmlNode node)
        {
            if (node.NodeType != XmlNodeType.Element) return null;
            Hnc.Frame.FrameEngine frameEngine = engine.FrameEngine;
            View view = frameEngine == null ? null : frameEngine.UxXmlLoader.LoadRegistered(node);
            if (view == null)
            {
                Type type = ActorManager.FindType(node.Name, typeof(View));
                if (type == null) return null;
                view = (View)Activator.CreateInstance(type, engine);
                SetAttributes(view, node);
                foreach (XmlNode child in node.ChildNodes)
                {
                    View childView = MakeView(engine, child);
                    if (childView != null) view.Add(childView);
                }
            }
            view.RaiseInitialized();
            return view;
        }

        /// <summary>
        /// Sets what an element's attributes name: id, caption, the command a widget is bound to, and any other
        /// property of the view by its name (ToolBoxId, ItemStyle, CommandType, ContainerType, a list's ItemsSource by
        /// the data source's id...).
        /// </summary>
        public static void SetAttributes(View view, XmlNode node)
        {
            foreach (XmlAttribute attr in node.Attributes)
            {
                if (attr.Name == "id") view.Id = attr.Value;
                else if (attr.Name == "caption") view.Caption = attr.Value;
                else if (attr.Name == "command")
                {
                    Hnc.Frame.FrameEngine frameEngine = view.FrameEngine;
                    Widgets.Widget widget = view as Widgets.Widget;
                    if (widget != null && frameEngine != null) widget.CommandRef = frameEngine.CommandManager.GetCommand(attr.Value);
                }
                else
                {
                    System.Reflection.PropertyInfo property = view.GetType().GetProperty(attr.Name);
                    if (property == null || !property.CanWrite) continue;
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    property.SetValue(view, type.IsEnum ? Enum.Parse(type, attr.Value)
                        : type == typeof(DataSource) ? view.FrameEngine.DataSourceManager.GetAt(attr.Value)
                        : Convert.ChangeType(attr.Value, type, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }

        public static View Find(List<View> views, string id, bool descendant)
        {
            foreach (View view in views)
            {
                View found = view.Id == id ? view : descendant ? view.Find(id, true) : null;
                if (found != null) return found;
            }
            return null;
        }
    }
}
