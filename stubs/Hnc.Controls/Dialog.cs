// Stand-in for the maker's UI framework (Hnc.Controls.Dialog): a dialog loads the view file it names (XML beside the
// program, in Dialogs/) and makes its widgets from it, finds them by id, and runs its init, OK and close steps. No
// window is shown: the dialog's user is whoever acts through Dialog.User (as a test does); with none, it cancels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Hnc.Controls.Manager;
using Hnc.Controls.Views;

namespace Hnc.Controls
{
    public partial class Dialog : IDisposable
    {
        private readonly List<View> views = new List<View>();
        private bool loaded;

        public Dialog(Engine engine, string viewFile)
        {
            Engine = engine;
            ViewFile = viewFile;
        }

        /// <summary>Acts as the dialog's user once it is initialised: true presses OK, false cancels.</summary>
        public static Func<Dialog, bool> User { get; set; }

        public Engine Engine { get; private set; }
        public string ViewFile { get; private set; }
        public bool? DialogResult { get; protected set; }
        public bool IsOpen { get; private set; }

        public string ViewPath { get { return Path.Combine(PathManager.ExeDir, "Dialogs", ViewFile ?? string.Empty); } }

        /// <summary>Makes the widgets that the view file lists; an element names the widget's class.</summary>
        protected void LoadView()
        {
            if (loaded) return;
            loaded = true;
            if (string.IsNullOrEmpty(ViewFile) || !File.Exists(ViewPath)) return;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(ViewPath);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                View view = MakeView(node);
                if (view != null) views.Add(view);
            }
        }

        private View MakeView(XmlNode node)
        {
            if (node.NodeType != XmlNodeType.Element) return null;
            Type type = ActorManager.FindType(node.Name, typeof(View));
            if (type == null) return null;
            View view = (View)Activator.CreateInstance(type, Engine);
            XmlAttribute id = node.Attributes["id"], caption = node.Attributes["caption"];
            if (id != null) view.Id = id.Value;
            if (caption != null) view.Caption = caption.Value;
            foreach (XmlNode child in node.ChildNodes)
            {
                View childView = MakeView(child);
                if (childView != null) view.Add(childView);
            }
            return view;
        }

        public View Find(string id, bool descendant)
        {
            LoadView();
            foreach (View view in views)
            {
                View found = view.Id == id ? view : descendant ? view.Find(id, true) : null;
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Initialises the dialog, lets its user act, then closes it; true when it closed with OK.</summary>
        public bool? ShowDialog()
        {
            LoadView();
            IsOpen = true;
            DialogResult = null;
            OnInitDialog();
            if (IsOpen)
            {
                if (User != null && User(this)) OnOK();
                else OnCancel();
            }
            if (IsOpen) Close();
            return DialogResult == true;
        }

        public void Close()
        {
            if (!IsOpen) return;
            IsOpen = false;
            OnClosed();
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
