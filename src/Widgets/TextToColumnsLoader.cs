using System.Xml;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Frame;
using Hnc.Frame.Loader;
using Hnc.Frame.UxXml;

namespace Hcl.Widgets
{
    ///<summary>
    /// TextToColumnsLoader 클래스 입니다.
    ///</summary>
    public class TextToColumnsLoader : ViewLoader
    {
        /// <summary>
        /// 생성자.
        /// </summary>
        /// <param name="frameEngine">FrameEngine모듈.</param>
        public TextToColumnsLoader(FrameEngine frameEngine)
            : base(frameEngine)
        {
        }

        /// <summary>
        /// 현재 Loader가 응답하는 XML 하위 노드의 View 객체를 생성하여 반환합니다.
        /// </summary>
        /// <param name="node">한 개의 XML 하위 노드.</param>
        /// <param name="containerType">상위 Container에서 구성된 styleType.</param>
        /// <param name="args">추가 인수</param>
        /// <returns>View 객체.</returns>
        public override Hnc.Controls.Views.View Load(XmlNode node, ContainerType containerType = ContainerType.Ignore,
            params object[] args)
        {
            // Any node that is not a TextToColumns element is declined with null, so the caller
            // can try other loaders.
            if (node == null || node.Name != "TextToColumns")
                return null;

            var widget = new TextToColumns(FrameEngine.ControlEngine);
            // The command attribute is resolved to a Command object here, and the widget keeps
            // that reference.
            var sCommand = Loader.ConvertString(node.Attributes[AttributeName.Command]);
            var command = FrameEngine.CommandManager.GetCommand(sCommand);

            // Attributes are applied before CommandRef is set, so the command is assigned after
            // every XML attribute.
            SetWidgetAttrs(widget, node);
            widget.CommandRef = command;
            return widget;
        }
    }
}
