/*
 * Builds a rich-text editor widget from a UX XML element named HclRichEdit and keeps its plain
 * text. The loader creates the widget, applies the node's common attributes, then binds the
 * command named by the node's command attribute. The widget holds its text in a field until
 * GetNativeImpl first creates the WPF RichTextBox; from then on, Text reads from and writes to the
 * box's document, and the field only caches the last value.
 */
using System.Windows.Controls;
using System.Windows.Documents;
using Hnc.Controls;
using Hnc.Frame.Loader;
using WidgetBase = Hnc.Controls.Widgets.Widget;

namespace Hcl.Widgets
{
    ///<summary>
    /// HclRichEditLoader 클래스 입니다.
    ///</summary>
    public class HclRichEditLoader : ViewLoader
    {
        public HclRichEditLoader(Hnc.Frame.FrameEngine frameEngine)
            : base(frameEngine)
        {
        }

        public override Hnc.Controls.Views.View Load(System.Xml.XmlNode node, ContainerType containerType = ContainerType.Ignore,
            params object[] args)
        {
            // A null node or an element with any other name gives null, and no widget is created.
            if (node == null || node.Name != "HclRichEdit")
                return null;

            var widget = new HclRichEdit(FrameEngine.ControlEngine);
            var sCommand = Loader.ConvertString(node.Attributes[Hnc.Frame.UxXml.AttributeName.Command]);

            SetWidgetAttrs(widget, node);
            widget.CommandRef = FrameEngine.CommandManager.GetCommand(sCommand);
            return widget;
        }
    }

    /// <summary>
    /// A widget for editing formatted text, shown by a WPF rich text box.
    /// </summary>
    public sealed class HclRichEdit : WidgetBase
    {
        private string text = string.Empty;
        private RichTextBox impl;

        public HclRichEdit(Engine engine)
            : base(engine)
        {
        }

        public string Text
        {
            get
            {
                if (impl != null)
                    text = new TextRange(impl.Document.ContentStart, impl.Document.ContentEnd).Text.TrimEnd('\r', '\n');
                return text;
            }
            set
            {
                text = value ?? string.Empty;
                if (impl != null)
                    impl.Document = new FlowDocument(new Paragraph(new Run(text)));
            }
        }

        public override System.Windows.FrameworkElement GetNativeImpl()
        {
            if (impl == null)
            {
                impl = new RichTextBox();
                impl.Document = new FlowDocument(new Paragraph(new Run(text)));
            }
            return impl;
        }
    }
}
