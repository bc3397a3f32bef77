using System.Collections.Generic;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Frame.Loader;
using ButtonWidget = Hnc.Controls.Widgets.Button;
using WidgetBase = Hnc.Controls.Widgets.Widget;

namespace Hcl.Widgets
{
    ///<summary>
    /// DefinedNameListLoader 클래스 입니다.
    ///</summary>
    public class DefinedNameListLoader : ViewLoader
    {
        public DefinedNameListLoader(Hnc.Frame.FrameEngine frameEngine)
            : base(frameEngine)
        {
        }

        public override Hnc.Controls.Views.View Load(System.Xml.XmlNode node, ContainerType containerType = ContainerType.Ignore,
            params object[] args)
        {
            if (node == null || node.Name != "DefinedNameList")
                return null;

            var widget = new DefinedNameList(FrameEngine.ControlEngine);
            var sCommand = Loader.ConvertString(node.Attributes[Hnc.Frame.UxXml.AttributeName.Command]);

            SetWidgetAttrs(widget, node);
            widget.CommandRef = FrameEngine.CommandManager.GetCommand(sCommand);
            return widget;
        }
    }

    /// <summary>
    /// The defined names of the document, a button each; using one runs the list's command with that name.
    /// </summary>
    public sealed class DefinedNameList : WidgetBase
    {
        private readonly List<ButtonWidget> items = new List<ButtonWidget>();

        /// <summary>
        /// Its element: a drop-down (headed by its caption, or id) holding its name buttons' elements.
        /// </summary>
        public DefinedNameList(Engine engine)
            : base(engine)
        {
            NativeImplFactory = () => new System.Windows.Controls.MenuItem();
            NativeImplState = ShowNames;
        }

        private void ShowNames(object element)
        {
            System.Windows.Controls.MenuItem list = (System.Windows.Controls.MenuItem)element;
            list.Header = Caption ?? Id;
            list.Items.Clear();
            foreach (ButtonWidget item in items)
                list.Items.Add(item.GetNativeImpl());
        }

        /// <summary>
        /// The name whose button was used last.
        /// </summary>
        public string SelectedName { get; private set; }

        public int GetListCount()
        {
            return items.Count;
        }

        /// <summary>
        /// Null or empty names get no button.
        /// </summary>
        public void SetDefinedNameList(string[] names)
        {
            foreach (ButtonWidget item in items)
                item.Commanding -= item_Commanding;
            items.Clear();
            if (names == null)
                return;

            foreach (string name in names)
            {
                if (string.IsNullOrEmpty(name))
                    continue;
                ButtonWidget button = new ButtonWidget(Engine);
                button.Id = name;
                button.Caption = name;
                button.Commanding += item_Commanding;
                items.Add(button);
            }
        }

        private void item_Commanding(object sender, System.EventArgs e)
        {
            SelectedName = (sender as ButtonWidget).Caption;
            if (CommandRef != null)
                Engine.ActorManager.Run(CommandRef.Name, null, this);
        }
    }
}
