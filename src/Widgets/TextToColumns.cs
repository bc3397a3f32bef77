using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Hcl.Native;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using NativeWidgetsetView = Hcl.Native.TextToColumnsImpl;
using WidgetBase = Hnc.Controls.Widgets.Widget;

namespace Hcl.Widgets
{
    ///<summary>
    /// TextToColumns 클래스 입니다.
    ///</summary>
    public class TextToColumns : WidgetBase
    {
        #region Property
        /// <summary>
        /// 화면 모드 프로퍼티 입니다.
        /// </summary>
        public ViewMode ViewMode
        {
            get
            {
                return GetImpl().ViewMode;
            }

            set
            {
                GetImpl().ViewMode = value;
            }
        }

        /// <summary>
        /// 데이터 타입. 구분기호/정폭 프로퍼티 입니다.
        /// </summary>
        public DataType DataType
        {
            get
            {
                return GetImpl().DataType;
            }

            set
            {
                GetImpl().DataType = value;
            }
        }

        /// <summary>
        /// 구분 기호 프로퍼티 입니다.
        /// </summary>
        public DelimiterType DelimiterType
        {
            get
            {
                return GetImpl().DelimiterType;
            }

            set
            {
                GetImpl().DelimiterType = value;
            }
        }

        /// <summary>
        /// 기타(구분자) 프로퍼티 입니다.
        /// </summary>
        public char? DelimiterEtc
        {
            get
            {
                return GetImpl().DelimiterEtc;
            }

            set
            {
                GetImpl().DelimiterEtc = value;
            }
        }

        /// <summary>
        /// 연속된 구분 기호 처리 프로퍼티 입니다.
        /// </summary>

        public bool IsReDelimiterToOne
        {
            get
            {
                return GetImpl().IsReDelimiterToOne;
            }

            set
            {
                GetImpl().IsReDelimiterToOne = value;
            }
        }

        /// <summary>
        /// 텍스트 구분 기호 프로퍼티 입니다.
        /// </summary>

        public BunchType BunchType
        {
            get
            {
                return GetImpl().BunchType;
            }

            set
            {
                GetImpl().BunchType = value;
            }
        }

        /// <summary>
        /// 컬럼 갯수 프로퍼티 입니다.
        /// </summary>
        public int ColumnsCount
        {
            get
            {
                return GetImpl().Columns.Count;
            }
        }
        #endregion
        #region Event
        /// <summary>
        /// These events are re-raised from the impl; ScrollChanged and VScrollChanged pass the
        /// impl's sender on, while SelectedColumnChanged reports this widget as sender.
        /// </summary>
        public event System.EventHandler SelectedColumnChanged;
        public event System.Windows.Controls.ScrollChangedEventHandler ScrollChanged;
        public event System.Windows.RoutedPropertyChangedEventHandler<double> VScrollChanged;
        #endregion
        /// <summary>
        /// 생성자.
        /// </summary>
        /// <param name="engine">Engine 객체.</param>
        public TextToColumns(Engine engine)
            : base(engine)
        {
        }

        /// <summary>
        /// 관리되지 않는 리소스를 해제하고 CLR관련 리소스를 해제합니다.
        /// </summary>
        /// <param name="disposing">모두 해제 여부.</param>
        protected override void Dispose(bool disposing)
        {
            // Guards against a second Dispose, which would otherwise unhook and dispose the impl
            // twice.
            if (disposed)
                return;

            if (disposing)
            {
                // Handlers are detached before the impl is disposed, so the impl keeps no
                // reference back to this widget.
                UnregisterEvent();
                if (impl != null)
                {
                    impl.Dispose();
                    impl = null;
                }
            }

            base.Dispose(disposing);
            disposed = true;
        }

        #region private

        /// <summary>
        /// Does nothing when the impl was never created, because no handlers were attached in that
        /// case.
        /// </summary>
        private void UnregisterEvent()
        {
            if(impl != null)
            {
                impl.SelectedColumnChanged -= impl_SelectedColumnChanged;
                impl.ScrollChanged -= impl_ScrollChanged;
                impl.VScrollChanged -= impl_VScrollChanged;
            }
        }

        #endregion
        public override bool IsSupportMnemonic
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// TextToColumns의 id를 이용해 찾거나 하위 View중에 위치한 View를 찾습니다.
        /// </summary>
        /// <param name="id">찾고자 하는 View의 id.</param>
        /// <param name="descendant">TextToColumns의 하위 View까지 찾을지 유무.</param>
        /// <returns>찾은 TextToColumns 객체 혹은 null.</returns>
        public override Hnc.Controls.Views.View Find(string id, bool descendant)
        {
            if (string.IsNullOrEmpty(id))
                return null;

            // Only this widget's own id matches; descendant is ignored and children are never
            // searched.
            if (this.Id == id)
                return this;
            return null;
        }

        ///<summary>
        /// 현재 위젯의 완전한 갱신이 요청되었을 때 호출됩니다. 실질적인 widget 정보의 갱신이 일어나는 핵심 함수.
        ///Frame에서의 Update가 호출되고 FrameGroupName에 정의된 Frame의 FrameTarget이 FrameGroupName에 정의된 WorkspaceBar인 경우에 실행된다.
        ///</summary>
        ///<param name="flag">Update Flags.</param>
        ///<see cref="Hnc.Controls.Views.View.Update"/>     
        public override void Update(int flag)
        {
            // A hidden widget skips the update entirely, so its state refreshes only after it
            // becomes visible.
            if (Visibility != AttrType.Visibility.Visible)
                return;
            base.Update(flag);
        }

        ///<summary>
        /// TextToColumns의 FrameworkElement 객체를 가져옵니다.
        ///</summary>
        public override FrameworkElement GetNativeImpl()
        {
            return GetImpl();
        }
        private void impl_SelectedColumnChanged(object sender, System.EventArgs e)
        {
            if (SelectedColumnChanged != null)
            {
                SelectedColumnChanged(this, System.EventArgs.Empty);
            }
        }
        /// <summary>
        /// Creates the impl lazily and subscribes its three events exactly once, so every property
        /// access goes through here.
        /// </summary>
        public virtual TextToColumnsImpl GetImpl()
        {
            if (impl == null)
            {
                impl = new TextToColumnsImpl(Engine);
                impl.SelectedColumnChanged += impl_SelectedColumnChanged;
                impl.ScrollChanged += impl_ScrollChanged;
                impl.VScrollChanged += impl_VScrollChanged;
            }
            return impl;
        }
        private void impl_ScrollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e)
        {
            if (ScrollChanged != null)
            {
                ScrollChanged(sender, e);
            }
        }
        private void impl_VScrollChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            if (VScrollChanged != null)
            {
                VScrollChanged(sender, e);
            }
        }

        /// <summary>
        /// 텍스트 변환 초기화
        /// </summary>
        public void InitTextToColumns(int startRow, int endRow)
        {
            // The row span is end minus start, so startRow 3 and endRow 10 give 7; it must be set
            // before InitTextToColumns runs.
            GetImpl().mTotalRows = endRow - startRow;
            GetImpl().InitTextToColumns();
        }

        /// <summary>
        /// 텍스트 정보를 설정합니다.
        /// </summary>
        public void SetTextInfos(List<TextInfo> textInfos)
        {
            GetImpl().SetTextInfos(textInfos);
        }

        /// <summary>
        /// 데이터 형식을 설정합니다.
        /// </summary>
        /// <param name="dataFormatType">지정할 데이터 형식 타입 수치.</param>
        public void SetDataFormatType(DataFormatType dataFormatType)
        {
            // Operates on whichever column is currently selected in the impl.
            int colIndex = GetImpl().GetSelectedColumnIndex();
            GetImpl().SetDataFormatType(colIndex, dataFormatType);
        }

        /// <summary>
        /// 지정된 데이터의 형식 타입을 가져옵니다.
        /// </summary>
        /// <returns>데이터 형식.</returns>
        public DataFormatType GetDataFormatType()
        {
            int colIndex = GetImpl().GetSelectedColumnIndex();
            return GetImpl().GetDataFormatType(colIndex);
        }

        /// <summary>
        ///  지정된 데이터의 형식 타입을 가져옵니다.
        /// </summary>
        /// <returns>데이터 형식.</returns>
        public DataFormatType GetDataFormatType(int index)
        {
            // Unlike the parameterless overload, this one reads the column at the given index
            // instead of the selected column.
            return GetImpl().GetDataFormatType(index);
        }

        /// <summary>
        /// 선택된 컬럼의 break line 위치를 가져옵니다.
        /// </summary>
        public int GetBreakLinePos(int index)
        {
            return GetImpl().GetBreakLinePos(index);
        }

        #region variable

        protected TextToColumnsImpl impl;
        private bool disposed = false;

        #endregion
    }
}
