/*
 * Builds the standard layout, a grid with a formula edit bar above a document workspace and a
 * draggable splitter between them. InitLayout creates the sheet tab view and the formula bar view
 * once. After each layout pass, InitEqViewBaseHeight runs, and it records heights only on the
 * first pass after the formula bar exists: the one-line row height, and from it the editor line
 * height, the margin, a four-line expanded height and the splitter step. Splitter drags, the
 * expand button and EqBarVisibleLines resize the row and keep EqView.Expanded true exactly when
 * the row is taller than one line. Dispose detaches every handler and then releases both child
 * views.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using System.Windows.Interop;

using Hnc.Controls.Manager;
using Hcl.Dialog;


namespace Hcl.Layout
{
    /// <summary>
    /// 标准布局
    /// </summary>
    public partial class HclNormalLayout : Grid
    {
        /// <summary>
        /// Nulled by Dispose, after which Frame returns null.
        /// </summary>
        private HclLayoutManager layoutManager;
        public HclFrame    Frame { get { return layoutManager != null ? layoutManager.Frame : null; } }

        /// <summary>
        /// Created lazily by CreateEqView and disposed and nulled by Dispose.
        /// </summary>
        private HclEqView eqView;
        /// <summary>
        /// Created lazily by CreateEditorViewHost and disposed and nulled by Dispose.
        /// </summary>
        private HclSheetTabView sheetTabView;

        public HclSheetTabView SheetTabView { get { return sheetTabView; } }
        public HclEqView EqView { get { return eqView; } }

        //公式编辑行最适高度
        private double eqViewDefaultHeight = 0;
        /// <summary>
        /// These heights are filled together by InitEqViewBaseHeight, and a zero
        /// eqViewDefaultHeight means nothing has been measured yet. For example, a 30 high row with
        /// a 22 high editor and 2 + 2 margins gives a line of 18, a margin of 12 and an expanded
        /// height of 12 + 18 * 4 = 84.
        /// </summary>
        private double eqViewEditorLineHeight = 0;
        private double eqViewEditorMarginHeight = 0;
        /// <summary>
        /// Also overwritten with the current row height when a drag starts while expanded, or when
        /// the button collapses the bar.
        /// </summary>
        private double eqViewExpandedHeight = 0;

        //页签最小高度
        private const double sheetTabMinHeight = 80;

        /// <summary>
        /// Set by SetWorkspaceManager, and UnregisterEvent detaches from whichever manager is
        /// stored here.
        /// </summary>
        public WorkspaceManager m_WorkspaceManager;

        private bool disposed;

        #region 公式编辑栏和文档工作区域的构建及基础API

        /// <summary>
        /// 标准布局的构造
        /// </summary>
        public HclNormalLayout(HclLayoutManager layoutManager)
        {
            // Must run first, because Splitter, the panes and the row definition come from the
            // XAML.
            InitializeComponent();

            this.layoutManager = layoutManager;
            Splitter.DragStarted += Splitter_DragStarted;
            Splitter.DragDelta   += Splitter_DragDelta;
            Splitter.DragCompleted += Splitter_DragCompleted;
            // LayoutUpdated fires after every layout pass, and the handler returns at once after
            // the first successful measurement.
            LayoutUpdated += OnUpdateUI;
        }

        void OnUpdateUI(object sender, EventArgs e)
        {
            InitEqViewBaseHeight();
        }

        /// <summary>
        /// 开始拖拽公式编辑栏的分割条
        /// </summary>
        private void Splitter_DragStarted(object sender, DragStartedEventArgs e)
        {
            // Limits the drag to between one line and the grid height less 80 for the sheet tabs;
            // with a 600 high grid the row can grow to 520.
            EqViewRowDefinition.MinHeight = EqViewDefaultHeight;
            EqViewRowDefinition.MaxHeight = ActualHeight - sheetTabMinHeight;

            // Only an expanded bar has a height worth caching for the next expand click.
            if (EqView.Expanded)
            {
                //缓存当前展开的高度，以便收起时点击展开按钮时有数值可用
                eqViewExpandedHeight = EqViewRowDefinition.ActualHeight;
            }
        }

        /// <summary>
        /// 拖拽中
        /// </summary>
        private void Splitter_DragDelta(object sender, DragDeltaEventArgs e)
        {
            //设置展开状态
            UpdateEqViewExpanded();
        }

        /// <summary>
        /// 拖拽完成
        /// </summary>
        private void Splitter_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // Runs once more after the drag ends so the final height sets the state.
            UpdateEqViewExpanded();
        }

        /// <summary>
        /// 处理展开按钮事件
        /// </summary>
        private void ExpandButton_Click(object sender, RoutedEventArgs e)
        {
            // The toggle button flips Expanded before it raises Click, so a bar just expanded
            // restores the cached expanded height and a bar just collapsed caches its height and
            // returns to one line.
            if (EqView.Expanded)
            {
                // With the measured values, this is the cached height or four lines by default.
                EqViewRowDefinition.Height = new GridLength(EqViewExpandedHeight);
            }
            else
            {
                //展开之前的高度
                eqViewExpandedHeight = EqViewRowDefinition.ActualHeight;
                // A collapsed bar always returns to the measured one-line height.
                EqViewRowDefinition.Height = new GridLength(EqViewDefaultHeight);
            }
        }

        /// <summary>
        /// Native views in the sheet tabs are switched off for the length of a workspace edge drag
        /// and switched back on in workspace_EdgeDragEnd.
        /// </summary>
        void workspaceManager_EdgeDragStart(object sender, MouseEventArgs e)
        {
            sheetTabView.EnableNativeViews(false);
        }

        void workspaceManager_EdgeDragEnd(object sender, MouseEventArgs e)
        {
            sheetTabView.EnableNativeViews(true);
        }

        #region Dispose时，需要释放对象占有的资源

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The flag is set even when disposing is false, so Dispose(false) releases nothing and a
        /// later Dispose(true) does nothing.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Must come before the fields are nulled, because UnregisterEvent reads eqView
                    // and m_WorkspaceManager.
                    UnregisterEvent();

                    //释放托管对象资源
                    layoutManager = null;

                    //释放区域视图
                    ViewPane.Children.Clear();
                    if (sheetTabView != null)
                    {
                        sheetTabView.Dispose();
                        sheetTabView = null;
                    }

                    //释放公式编辑栏视图
                    EqViewPane.Children.Clear();
                    if (eqView != null)
                    {
                        eqView.Dispose();
                        eqView = null;
                    }
                }
            }
            this.disposed = true;
        }
        #endregion

        /// <summary>
        /// 初始化布局
        /// 创建编辑器主视图和公式编辑栏
        /// </summary>
        public void InitLayout()
        {
            // A ViewPane that already has children means the layout was built, so repeated calls
            // do nothing.
            if (ViewPane.Children.Count == 0)
            {
                ViewPane.Children.Add(CreateEditorViewHost());
                ViewPane.Children[0].Visibility = Visibility.Visible;

                // Built after the sheet tab view; CreateEqView reaches the frame through
                // layoutManager.
                EqViewPane.Children.Add(CreateEqView());
            }
        }

        /// <summary>
        /// 设置公式编辑栏的可视性
        /// </summary>
        public void SetEqViewVisibility(Visibility visibility)
        {
            EqView.Visibility = visibility;
            EqViewPane.Visibility = visibility;
            Splitter.Visibility = visibility;
            Separator.Visibility = visibility;

            // Fixed heights are applied only after measurement. Hiding the bar, or showing it
            // before measurement, resets the row to Auto with no minimum so the row fits its
            // content.
            if (visibility == Visibility.Visible && EqViewDefaultHeight > 0)
            {
                if (EqView.Expanded)
                {
                    EqViewRowDefinition.Height = new GridLength(EqViewExpandedHeight);
                }
                else
                {
                    //公式编辑框高度不变，仍然保持一行；刷新布局=>高度还原成默认（一行）
                    EqViewRowDefinition.Height = new GridLength(EqViewDefaultHeight);
                }
            }
            else
            {
                //清除原有行高
                EqViewRowDefinition.MinHeight = 0;
                EqViewRowDefinition.Height = GridLength.Auto;
            }
        }

        /// <summary>
        /// 公式编辑栏当前行高
        /// </summary>
        public int EqBarHeight
        {
            get
            {
                // The cast truncates any fractional pixels.
                return (int)EqViewRowDefinition.ActualHeight;
            }
        }

        /// <summary>
        /// 公式编辑栏可见行数（没有下限约束）
        /// </summary>
        public int EqBarVisibleLines
        {
            get
            {
                // Before measurement this reports one line. With the example values, a row 84 high
                // gives (84 - 12) / 18 = 4.
                return EqViewDefaultHeight > 0 ? (int)((EqViewRowDefinition.ActualHeight - eqViewEditorMarginHeight) / eqViewEditorLineHeight) : 1;
            }
            set
            {
                // Counts below one are ignored. Setting 3 gives 12 + 18 * 3 = 66, which is above
                // 30, so the bar counts as expanded; setting 1 gives exactly 30 and stays
                // collapsed.
                if (value >= 1)
                {
                    double height = eqViewEditorMarginHeight + eqViewEditorLineHeight * value;
                    EqViewRowDefinition.Height = new GridLength(height);
                    EqView.Expanded = height > EqViewDefaultHeight;
                }
            }
        }

        /// <summary>
        /// 公式编辑栏的比较合适的默认高度
        /// </summary>
        private double EqViewDefaultHeight
        {
            get
            {
                // Reading this property triggers the one-time measurement if it has not yet
                // happened.
                InitEqViewBaseHeight();
                return eqViewDefaultHeight;
            }
        }

        /// <summary>
        /// 公式编辑栏的比较合适的展开高度（一般为4行）
        /// </summary>
        private double EqViewExpandedHeight
        {
            get
            {
                // Triggers the same measurement, so the first read can return the computed
                // four-line height.
                InitEqViewBaseHeight();
                return eqViewExpandedHeight;
            }
        }

        /// <summary>
        /// 申请文档工作区焦点
        /// </summary>
        public void SetFocus()
        {
            // Does nothing until InitLayout has created the sheet tab view and its main view
            // exists.
            if (SheetTabView != null && SheetTabView.MainView != null)
            {
                SheetTabView.MainView.Focus();
            }
        }
        #endregion

        public void SetWorkspaceManager(WorkspaceManager workspaceManager)
        {
            m_WorkspaceManager = workspaceManager;
            if (m_WorkspaceManager != null)
            {
                // The handlers are attached to the given manager only when it is not null.
                m_WorkspaceManager.EdgeDragStart += workspaceManager_EdgeDragStart;
                m_WorkspaceManager.EdgeDragEnd += workspaceManager_EdgeDragEnd;
            }
        }

        private void UnregisterEvent()
        {
            Splitter.DragStarted -= Splitter_DragStarted;
            Splitter.DragDelta -= Splitter_DragDelta;
            Splitter.DragCompleted -= Splitter_DragCompleted;
            LayoutUpdated -= OnUpdateUI;

            if (eqView != null)
            {
                eqView.ExpandButtonClick -= ExpandButton_Click;
            }

            if (m_WorkspaceManager != null)
            {
                m_WorkspaceManager.EdgeDragStart -= workspaceManager_EdgeDragStart;
                m_WorkspaceManager.EdgeDragEnd -= workspaceManager_EdgeDragEnd;
            }
        }

        /// <summary>
        /// 创建文档工作区视图
        /// </summary>
        private FrameworkElement CreateEditorViewHost()
        {
            if (sheetTabView == null)
            {
                // Requires a live layoutManager, so this must run before Dispose.
                sheetTabView = new HclSheetTabView(layoutManager.Frame);
            }
            return sheetTabView.InitSheetTab();
        }

        /// <summary>
        /// 创建公式编辑栏
        /// </summary>
        private FrameworkElement CreateEqView()
        {
            if (eqView == null)
            {
                eqView = new HclEqView(this);
                // The subscription here is matched by the removal in UnregisterEvent.
                eqView.ExpandButtonClick += ExpandButton_Click;

                //设置公式编辑栏编辑行为接送端对象
                Frame.FrameProxy.SetEqEditSite((HclAppModule.IHclEqEditSiteCli)eqView.EqEdit);

                eqView.UpdateLayout();
            }
            return eqView;
        }

        /// <summary>
        /// 初始化公式编辑栏一行的基础高度
        /// </summary>
        private void InitEqViewBaseHeight()
        {
            // Runs at most once with results. It waits until the formula bar exists, and a nonzero
            // default height shows the work is done.
            if (eqView == null || eqViewDefaultHeight != 0)
            {
                return;
            }

            // Whatever height the row has on the first pass after creation becomes the one-line
            // default, so the row must still show a single line at that time.
            eqViewDefaultHeight = EqViewRowDefinition.ActualHeight;
            eqViewEditorLineHeight = eqView.EqEdit.ActualHeight - eqView.EqEdit.Margin.Top - eqView.EqEdit.Margin.Bottom;
            eqViewEditorMarginHeight = eqViewDefaultHeight - eqViewEditorLineHeight;
            eqViewExpandedHeight = eqViewEditorMarginHeight + eqViewEditorLineHeight * 4;

            // A zero line height would make every drag step zero, so the splitter increment is
            // left alone in that case.
            if (eqViewEditorLineHeight > 0)
            {
                //设置拖拽间隔为一行高度（分割条左右边距1）
                Splitter.DragIncrement = eqViewEditorLineHeight;
            }

            // Fixing the row at its measured pixel height gives later drags and height assignments
            // a fixed height to start from instead of Auto.
            ClearEqViewRowDefinitionAutoHeight();
        }

        /// <summary>
        /// 清除公式编辑栏的自动行高，改为当前高度的固定行高（10、11字体图形配置下，公式编辑栏的高度为自动计算得出）
        /// </summary>
        private void ClearEqViewRowDefinitionAutoHeight()
        {
            EqViewRowDefinition.Height = new GridLength(EqViewRowDefinition.ActualHeight);
        }

        /// <summary>
        /// 公式编辑栏是否展开
        /// 每次调Splitter的拖拽完成后状态发生变动时或者高度发生变化时，需要刷新下EqView的状态（EqViewPane没有做成自定义的控件，不知道具体的行数）
        /// </summary>
        private void UpdateEqViewExpanded()
        {
            // The comparison is strict, so a row exactly one line high counts as collapsed.
            EqView.Expanded = EqViewRowDefinition.ActualHeight > EqViewDefaultHeight;
        }
    }
}
