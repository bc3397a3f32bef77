/*
 * Builds a pivot field list widget from a UX XML element named PivotList and keeps its entries as
 * caption and field-index pairs. The pairs live in this class. The native PivotListImpl, made on
 * the first GetNativeImpl call, gets only the captions: they are copied when it is created, and
 * AddItem and RemoveAllItem update it afterwards. InitPivotList just records the layout manager,
 * list type and owner.
 */
using System.Collections.Generic;
using Hcl.Native;
using Hnc.Controls;
using Hnc.Frame.Loader;
using WidgetBase = Hnc.Controls.Widgets.Widget;

namespace Hcl.Widgets
{
    ///<summary>
    /// PivotListLoader 클래스 입니다.
    ///</summary>
    public class PivotListLoader : ViewLoader
    {
        public PivotListLoader(Hnc.Frame.FrameEngine frameEngine)
            : base(frameEngine)
        {
        }

        public override Hnc.Controls.Views.View Load(System.Xml.XmlNode node, ContainerType containerType = ContainerType.Ignore,
            params object[] args)
        {
            if (node == null || node.Name != "PivotList")
                return null;

            var widget = new PivotList(FrameEngine.ControlEngine);
            var sCommand = Loader.ConvertString(node.Attributes[Hnc.Frame.UxXml.AttributeName.Command]);

            SetWidgetAttrs(widget, node);
            widget.CommandRef = FrameEngine.CommandManager.GetCommand(sCommand);
            return widget;
        }
    }

    /// <summary>
    /// The fields placed in one area of a pivot table (rows, columns, page or data), by caption and field index.
    /// </summary>
    public sealed class PivotList : WidgetBase
    {
        /// <summary>
        /// Key is the caption and Value the field index, in the order added; duplicates are kept.
        /// The native list receives captions in the same order, so a position here is the same
        /// position there.
        /// </summary>
        private readonly List<KeyValuePair<string, int>> items = new List<KeyValuePair<string, int>>();
        private PivotListImpl impl;

        public PivotList(Engine engine)
            : base(engine)
        {
            // -1 stands for no selection. The setter accepts any value, so fieldIndex and
            // GetCaption check the range before indexing.
            SelectedIndex = -1;
        }

        public PivotListImpl.PivotListType ListType { get; private set; }
        public HclAppModule.CHclPivotLayoutMgrProxy LayoutManager { get; private set; }
        internal Hcl.Workspace.PivotTableWS Owner { get; private set; }
        public int SelectedIndex { get; set; }

        /// <summary>
        /// The field index of the selected item, or -1 when none is selected.
        /// </summary>
        public int fieldIndex
        {
            // With items ("Region", 2) and ("Year", 5), SelectedIndex 1 gives 5, while -1 or 2
            // give -1.
            get { return SelectedIndex >= 0 && SelectedIndex < items.Count ? items[SelectedIndex].Value : -1; }
        }

        public int Count { get { return items.Count; } }

        internal void InitPivotList(HclAppModule.CHclPivotLayoutMgrProxy layoutManager, PivotListImpl.PivotListType listType,
            Hcl.Workspace.PivotTableWS owner)
        {
            LayoutManager = layoutManager;
            ListType = listType;
            Owner = owner;
        }

        public void AddItem(string caption, int index)
        {
            items.Add(new KeyValuePair<string, int>(caption, index));
            if (impl != null)
                impl.Items.Add(caption);
        }

        public void RemoveAllItem()
        {
            items.Clear();
            // The selection is reset because any earlier position would now lie past the end of
            // the empty list.
            SelectedIndex = -1;
            if (impl != null)
                impl.Items.Clear();
        }

        public string GetCaption(int index)
        {
            // An index out of range, such as -1 or Count, gives null instead of throwing.
            return index >= 0 && index < items.Count ? items[index].Key : null;
        }

        public override System.Windows.FrameworkElement GetNativeImpl()
        {
            if (impl == null)
            {
                // Copies the captions added before the native list existed; later calls return the
                // same instance without copying again.
                impl = new PivotListImpl(this);
                foreach (KeyValuePair<string, int> item in items)
                    impl.Items.Add(item.Key);
            }
            return impl;
        }
    }
}
