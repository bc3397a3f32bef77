using System.Collections.Generic;
using System.Text;
using Hcl.Native;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using Hnc.Frame.Loader;
using ButtonWidget = Hnc.Controls.Widgets.Button;
using WidgetBase = Hnc.Controls.Widgets.Widget;

namespace Hcl.Widgets
{
    ///<summary>
    /// FunctionListLoader 클래스 입니다.
    ///</summary>
    public class FunctionListLoader : ViewLoader
    {
        /// <summary>
        /// 생성자.
        /// </summary>
        /// <param name="frameEngine">FrameEngine모듈.</param>
        public FunctionListLoader(Hnc.Frame.FrameEngine frameEngine)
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
        public override Hnc.Controls.Views.View Load(System.Xml.XmlNode node, ContainerType containerType = ContainerType.Ignore,
            params object[] args)
        {
            // Declines any node other than FunctionList by returning null.
            if (node == null || node.Name != "FunctionList")
                return null;

            var widget = new FunctionList(FrameEngine.ControlEngine);
            var sCommand = Hnc.Frame.Loader.Loader.ConvertString(node.Attributes[Hnc.Frame.UxXml.AttributeName.Command]);
            var command = FrameEngine.CommandManager.GetCommand(sCommand);

            SetWidgetAttrs(widget, node);
            widget.CommandRef = command;
            return widget;
        }
    }
    /// <summary>
    /// FunctionList 클래스 입니다.
    /// </summary>
    public sealed class FunctionList : WidgetBase
    {
        /// <summary>
        /// 최근 함수 앱 속성 인덱스.
        /// </summary>
        private const uint RecentFunctionProperty = 128;
        /// <summary>
        /// 최근 함수 목록 파라미터 셋 ID.
        /// </summary>
        private const uint RecentFunctionListParamId = 1090;
        /// <summary>
        /// 최근 함수 목록 이름 아이템 ID.
        /// </summary>
        private const uint RecentFunctionListNameItemId = 16396;

        /// <summary>
        /// 생성자.
        /// <param name="engine">Engine 객체.</param>
        /// </summary>
        public FunctionList(Engine engine)
            : base(engine)
        {
            // The items list is created here, so Update, Clear and AddItem can use it without a
            // null check.
            items = new List<WidgetBase>();
        }

        /// <summary>
        /// 관리되지 않는 리소스를 해제하고 CLR관련 리소스를 해제합니다.
        /// </summary>
        /// <param name="disposing">모두 해제 여부.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                //FrameworkElement 해제.
                if (impl != null)
                {
                    impl.Dispose();
                    impl = null;
                }
                // ManagedObject 해제
                if (items != null)
                {
                    // Each button is disposed before the list is emptied, so no widget is left
                    // holding its Commanding handler.
                    foreach (WidgetBase item in items)
                    {
                        if (item != null)
                            item.Dispose();
                    }
                    items.Clear();
                }
            }
            base.Dispose(disposing);
            disposed = true;
        }

        /// <summary>
        /// FunctionList의 id를 이용해 찾거나 하위 View중에 위치한 View를 찾습니다.
        /// </summary>
        /// <param name="id">찾고자 하는 View의 id.</param>
        /// <param name="descendant">FunctionList의 하위 View까지 찾을지 유무.</param>
        /// <returns>찾은 FunctionList 객체 혹은 null.</returns>
        public override Hnc.Controls.Views.View Find(string id, bool descendant)
        {
            // Always returns null, even for this widget's own id.
            return null;
        }

        /// <summary>
        /// FunctionList를 그립니다.
        /// </summary>
        /// <param name="flag">Update flag.</param>
        public override void Update(int flag)
        {
            if (Visibility != AttrType.Visibility.Visible)
                return;

            base.Update(flag);
            // Child buttons are updated only after the base update, and only while this list is
            // visible.
            foreach (WidgetBase item in items)
            {
                item.Update(flag);
            }
        }

        public override System.Windows.FrameworkElement GetNativeImpl()
        {
            return GetImpl();
        }

        private FunctionListImpl GetImpl()
        {
            if (impl == null)
                impl = new FunctionListImpl();
            return impl;
        }

        private void item_Commanding(object sender, System.EventArgs e)
        {
            var item = sender as MenuItemBase;
            if (item == null)
                return;
            // The property is set to the clicked function's id only while FunctionDlg runs, then
            // reset to an empty string afterwards.
            item.UnSelect();
            var app = HclDlgApp.Instance;
            app.AppProperty.SetProperty(RecentFunctionProperty, item.Id);
            Engine.ActorManager.Run("FunctionDlg", null);
            app.AppProperty.SetProperty(RecentFunctionProperty, "");
        }

        /// <summary>
        /// Null or empty names are skipped, so no blank buttons are created.
        /// </summary>
        private void AddItem(string funcName)
        {
            if (string.IsNullOrEmpty(funcName))
                return;

            ButtonWidget button = new ButtonWidget(Engine);

            button.ContainerType = ContainerType.HorizontalToolBarItem;
            button.Id = funcName;
            button.Caption = funcName;
            button.Visibility = AttrType.Visibility.Visible;
            // Each button's Commanding event goes to item_Commanding, and both the widget list and
            // the panel receive it.
            button.Width = -2;


            button.Commanding += item_Commanding;
            items.Add(button);
            GetImpl().AddItem(button.GetNativeImpl());
        }

        private void Clear()
        {
            // Child widgets are removed here without being disposed.
            items.Clear();
            GetImpl().Clear();
        }

        public void SetFunctionList(HclAppModule.HclDocProxy doc, Command command)
        {
            if (command == null)
                return;

            // The recent list is rebuilt on every call: it is cleared first and stays empty when
            // there is no document or no name array.
            if (command.Name.Equals("RecentFunctionList"))
            {
                Clear();
                if (doc == null) return;

                HncParameterSetModule.HncParameterSet recentFuncSet = new HncParameterSetModule.HncParameterSet(RecentFunctionListParamId);
                doc.LoadRecentFuncList(recentFuncSet);
                HncParameterSetModule.HncParameterArray names = recentFuncSet.GetItemArray(RecentFunctionListNameItemId);
                if (names == null) return;
                int num = names.GetCount();
                for (int i = 0; i < num; i++)
                {
                    AddItem(names.GetString(i));
                }
                return;
            }

            // Any other list is filled only once, and later calls leave the existing buttons in
            // place.
            if (items.Count > 0)
                return;

            StringBuilder sb = new StringBuilder();

            sb.Append("IDD_"); //prefix
            sb.Append(command.Name);
            // The replace covers the last four characters: they start at index Name.Length because
            // the "IDD_" prefix is also four long. "List" is removed only when it ends the name, so
            // "MathList" gives "IDD_Math", and a "List" earlier in the name stays.
            sb.Replace("List", "", command.Name.Length, 4);//suffix

            DataSource source = HclDlgApp.DataSourceManager.GetAt(sb.ToString());
            if (source == null)
                return;

            int count = source.Count;
            for (int i = 0; i < count; i++)
            {
                Data data = source.GetAt(i);
                // Null entries in the data source are skipped.
                if (data != null)
                    AddItem(data.Caption);
            }
        }
        #region variable
        /// <summary>
        /// FunctionList 위젯의 nativeImpl.
        /// </summary>
        private FunctionListImpl impl;

        /// <summary>
        /// 최근 실행 명령어 버튼.
        /// </summary>
        private List<WidgetBase> items;
        private bool disposed = false;
        #endregion
    }
}
