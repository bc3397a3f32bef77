/*
 * Runs a spreadsheet window's bottom bar and pane grid. It is a WPF ItemsControl whose items are
 * HclSheetTabItem tabs mirrored from the document proxy, plus hosted views arranged by row and
 * column splitters with the scroll bars they share. UpdateSheetTab pulls sheet count, names,
 * colors, visibility and selection from DocProxy. Tab clicks, the navigation buttons, the goto
 * menu and tab drag-and-drop push changes back through DocProxy and FrameProxy. Template elements
 * are resolved in OnApplyTemplate, and most layout methods rely on it having run. Splitter drags
 * hide the hosted views behind a screenshot, SplitRow/SplitColumn resize the grid and notify the
 * frame, and UpdatePane/SetSplitPos bring the registered views in line with the visible splitters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Hcl.View;
using Hnc.Controls;
using Hnc.Controls.Native;
using Hnc.Controls.Views;
using Hnc.Controls.Views.DocumentTabItem;
using Hnc.Controls.Widgets;
using Hnc.Util;
using Image=Hnc.Controls.Image;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Windows.Size;
using HclAppModule;
using System.Windows.Controls.Primitives;
using System.Threading;

namespace Hcl.Layout
{
    #region HclSheetTabView

    /// <summary>
    /// Only AddTab and RemoveTab add or remove single tabs, and they keep the four per-tab mouse
    /// handlers attached exactly while a tab is in Items; Dispose detaches them from every tab
    /// still present before clearing.
    /// </summary>
    public class HclSheetTabView : ItemsControl, INativeHostedView, IDisposable
    {
        #region Members

        /// <summary>
        /// Minimum pane size in pixels. A split that would leave either pane narrower or shorter
        /// than this is dropped and the panes are merged instead. For example, with an 800-pixel
        /// view area a column split at 790 merges because 790 + 20 exceeds 800.
        /// </summary>
        public const double SplittingSnapSize = 20;
        /// <summary>
        /// Set when the active sheet changes or tabs are appended. UpdateSheetTab consumes it by
        /// scrolling the tab strip to the active tab and then clearing it.
        /// </summary>
        bool updateActiveTabScroll = false;

        /// <summary>
        /// Backing flags for EnableTabArea and VisibleHorizScrollBar; their setters reapply the
        /// bottom row layout through UpdateVisibleTabAreaAndHorizScrollBar.
        /// </summary>
        private bool enableTabArea = true;
        private bool visibleHorizScrollBar = true;
        /// <summary>
        /// Backing flag for VisibleVertScrollBar, applied by UpdateVisibleVertScrollBar.
        /// </summary>
        private bool visibleVertScrollBar = true;

        /// <summary>
        /// Template elements resolved by name in OnApplyTemplate. Each stays null if the template
        /// has no element of that name, and Dispose drops the references.
        /// </summary>
        private Grid partMainGrid;
        private RowDefinition partTopRowDef;
        private RowDefinition partBottomRowDef;
        private RowDefinition partTabRowDef;
        private ColumnDefinition partLeftColumnDef;
        private ColumnDefinition partRightColumnDef;
        private ColumnDefinition partVertScrollColDef;
        private Border partLeftTabAndScrollBarArea;
        private ColumnDefinition partTabAreaColDef;
        private Border partNaviButtonBorder;
        private ScrollViewer partTabScrollViewer;
        private StackPanel partTabHolderOutPanel;
        private Hnc.Controls.Widgets.Button partGoto;
        private DocumentTabButtonImpl partFirst;
        private DocumentTabButtonImpl partPrev;
        private DocumentTabButtonImpl partNext;
        private DocumentTabButtonImpl partLast;
        private System.Windows.Controls.Button partAdd;
        private ScrollBarImpl partHorizScrollBar1;
        private ScrollBarImpl partHorizScrollBar2;
        private ScrollBarImpl partVertScrollBar1;
        private ScrollBarImpl partVertScrollBar2;
        private Border partHorizScrollBar1Border;
        private Border partHorizScrollBar2Border;
        private ColumnDefinition partHorizScrollBar1ColDef;
        private ColumnDefinition partHorizScrollSplitterColDef;
        private ColumnDefinition partSheetTabGridSplitterColDef;
        private GridSplitter partRowSplitter;
        private GridSplitter partColumnSplitter;
        private GridSplitter partCrossSplitter;
        private GridSplitter partTabAreaSplitter;
        private GridSplitter partHorizScrollSplitter;
        private GridSplitter partVertScrollSplitter;
        private Border partRowSplitPreviewLine;
        private Border partColumnSplitPreviewLine;
        private System.Windows.Controls.Image partOverlappedImage;

        /// <summary>
        /// Hosted views keyed by pane position. SetView adds with Dictionary.Add, so a position
        /// must be emptied by RemoveView or CreatePane before it is set again.
        /// </summary>
        private Dictionary<ViewPos, FrameworkElement> nativeViews = new Dictionary<ViewPos, FrameworkElement>();
        /// <summary>
        /// One scroll adapter per pane position, created on first request by GetViewScroll and kept
        /// even after the view at that position is removed.
        /// </summary>
        private Dictionary<ViewPos, HclViewScroll> viewScrolls = new Dictionary<ViewPos, HclViewScroll>();

        /// <summary>
        /// Buffer reused by SelectedTabIndexes: each read clears and refills it, so a list obtained
        /// earlier changes on the next read.
        /// </summary>
        private List<int> selectedTabIndexes;

        /// <summary>
        /// Records whether the hosted views are currently shown. EnableNativeViews uses it so a
        /// stream of drag events captures the screen once and restores once.
        /// </summary>
        private bool isEnableNativeViews = true;

        /// <summary>
        /// Offsets applied to the split preview lines during cross and scroll-splitter drags; the
        /// drag-completed handlers read the final position back from them.
        /// </summary>
        private TranslateTransform rowSplitPreviewLineTT;
        private TranslateTransform colSplitPreviewLineTT;

        /// <summary>
        /// One tooltip reused to show text beside a scroll bar track. Its text is set from outside
        /// through ScrollBarToolTip or SetScrollTooltip.
        /// </summary>
        private ToolTip scrollToolTip = new ToolTip();

        /// <summary>
        /// Scratch value refilled on every ViewAreaSize read.
        /// </summary>
        private Size viewAreaSize;

        /// <summary>
        /// Holds a view passed to SetView before the template's main grid exists. OnApplyTemplate
        /// adds it to the grid and clears this field; only one such pending view is kept.
        /// </summary>
        HclViewHost viewHost;

        private bool disposed = false;
        #endregion

        #region Dependency properties registration
        /// <summary>
        /// Points the default style key at this type so the theme's control template, which
        /// supplies the PART_ elements looked up in OnApplyTemplate, is applied.
        /// </summary>
        static HclSheetTabView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HclSheetTabView),
                                                     new FrameworkPropertyMetadata(typeof(HclSheetTabView)));
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Takes the owning frame, through which DocProxy and FrameProxy are reached for every
        /// sheet and split operation.
        /// </summary>
        public HclSheetTabView(HclFrame frame)
        {
            Engine = HclApp.ControlEngine;
            Frame = frame;

            // The main view host is created up front at the ViewMain position. It is put into the
            // grid on Loaded if nothing occupies that position yet.
            MainView = new HclViewHost(FrameProxy, Hnc.Controls.Views.DocumentTabItem.ViewPos.ViewMain);
            selectedTabIndexes = new List<int>();

            // Each drag cursor is loaded from the skin cursor folder only when its file exists;
            // otherwise that cursor field stays null.
            string path = Engine.PathManager.SkinCursorPath + @"copydoc.cur";
            if (File.Exists(path))
                copyDocCursor = new Cursor(path);
            path = Engine.PathManager.SkinCursorPath + @"copydocs.cur";
            if(File.Exists(path))
                copyDocsCursor = new Cursor(path);
            path = Engine.PathManager.SkinCursorPath + @"movedoc.cur";
            if(File.Exists(path))
                moveDocCursor = new Cursor(path);
            path = Engine.PathManager.SkinCursorPath + @"movedocs.cur";
            if(File.Exists(path))
                moveDocsCursor = new Cursor(path);
            path = Engine.PathManager.SkinCursorPath + @"prohibited.cur";
            if (File.Exists(path))
                prohibitedCursor = new Cursor(path);

            // The timers are only created here and started from TabHolder_MouseDown and
            // OnDragOver. The 300 ms one paces auto-scrolling of the tab strip during a drag, and
            // the 200 ms one must elapse after a press before a tab drag may start.
            dragScrollingTimer = new System.Timers.Timer(300);
            dragScrollingTimer.Elapsed += new System.Timers.ElapsedEventHandler(dragScrollingTimer_Elapsed);
            dragStartDelayTimer = new System.Timers.Timer(200);
            dragStartDelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(dragStartDelayTimer_Elapsed);

            // Loaded places the main view and reapplies the scroll bar width; SizeChanged
            // collapses a column split that has become too narrow.
            this.Loaded += new RoutedEventHandler(HclSheetTabView_Loaded);
            this.SizeChanged += new SizeChangedEventHandler(HclSheetTabView_SizeChanged);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Public disposal entry point. With no finalizer, the cleanup in Dispose(bool) runs only
        /// when this is called.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
        
        #region Overrides

        private void Dispose(bool disposing)
        {
            // Repeated calls return here, so handlers are detached and hosts disposed at most
            // once.
            if (this.disposed)
                return;

            if (disposing)
            {
                // Hosted views still registered are disposed; views already taken out with
                // RemoveView are not reached here.
                foreach (KeyValuePair<ViewPos, FrameworkElement> keyPair in nativeViews)
                {
                    HclViewHost native = keyPair.Value as HclViewHost;
                    if (native != null)
                    {
                        native.Dispose();
                    }
                }
                nativeViews.Clear();

                // Each scroll adapter created by GetViewScroll is disposed as well.
                foreach (KeyValuePair<ViewPos, HclViewScroll> keyPair in viewScrolls)
                {
                    if (keyPair.Value != null)
                    {
                        keyPair.Value.Dispose();
                    }
                }
                viewScrolls.Clear();

                // Every template element that had handlers attached in OnApplyTemplate gets them
                // removed with matching delegates, so the elements no longer reference this
                // control.
                if (partMainGrid != null)
                {
                    partMainGrid.KeyDown -= new KeyEventHandler(partMainGrid_KeyDown);
                    partMainGrid = null;
                }

                if (partTopRowDef != null)
                {
                    partTopRowDef = null;
                }

                if (partBottomRowDef != null)
                {
                    partBottomRowDef = null;
                }

                if (partTabRowDef != null)
                {
                    partTabRowDef = null;
                }

                if (partLeftColumnDef != null)
                {
                    partLeftColumnDef = null;
                }

                if (partRightColumnDef != null)
                {
                    partRightColumnDef = null;
                }

                if (partVertScrollColDef != null)
                {
                    partVertScrollColDef = null;
                }

                if (partLeftTabAndScrollBarArea != null)
                {
                    partLeftTabAndScrollBarArea = null;
                }

                if (partTabAreaColDef != null)
                {
                    partTabAreaColDef = null;
                }

                if (partNaviButtonBorder != null)
                {
                    partNaviButtonBorder = null;
                }

                if (partTabScrollViewer != null)
                {
                    partTabScrollViewer.ScrollChanged -= new ScrollChangedEventHandler(partTabScrollViewer_ScrollChanged);
                    partTabScrollViewer.SizeChanged -= new SizeChangedEventHandler(partTabScrollViewer_SizeChanged);
                    partTabScrollViewer = null;
                }

                if (partTabHolderOutPanel != null)
                {
                    partTabHolderOutPanel = null;
                }

                if (partGoto != null)
                {
                    partGoto.SubmenuOpened -= new RoutedEventHandler(partGoto_SubmenuOpened);

                    if (partGoto.Children != null)
                    {
                        // Goto entries were built by UpdateGotoSubMenu with gotoMenuItem_Clicked
                        // attached; each is unhooked and disposed before the menu is emptied.
                        foreach (Hnc.Controls.Widgets.Button menu in partGoto.Children)
                        {
                            menu.Commanding -= new EventHandler(gotoMenuItem_Clicked);
                            menu.Dispose();
                        }
                        partGoto.Clear();
                    }

                    partGoto = null;
                }

                if (partFirst != null)
                {
                    partFirst.Click -= new RoutedEventHandler(partFirst_Click);
                    partFirst = null;
                }

                if (partPrev != null)
                {
                    partPrev.Click -= new RoutedEventHandler(partPrev_Click);
                    partPrev = null;
                }

                if (partNext != null)
                {
                    partNext.Click -= new RoutedEventHandler(partNext_Click);
                    partNext = null;
                }

                if (partLast != null)
                {
                    partLast.Click -= new RoutedEventHandler(partLast_Click);
                    partLast = null;
                }

                if (partAdd != null)
                {
                    partAdd.Click -= new RoutedEventHandler(partAddSheet_Click);
                    partAdd = null;
                }

                if (partHorizScrollBar1 != null)
                {
                    partHorizScrollBar1.Scroll -= new ScrollEventHandler(partHorizScrollBar1_Scroll);
                    partHorizScrollBar1.NextButtonClicked -= new EventHandler(partHorizScrollBar1_NextButtonClicked);
                    partHorizScrollBar1.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(partHorzScrollBar_PreviewMouseLeftButtonDown);
                    partHorizScrollBar1.PreviewMouseLeftButtonUp -= new MouseButtonEventHandler(partHorzScrollBar_PreviewMouseLeftButtonUp);
                    partHorizScrollBar1.SizeChanged -= new SizeChangedEventHandler(partHorizScrollBar1_SizeChanged);
                    partHorizScrollBar1 = null;
                }

                if (partHorizScrollBar2 != null)
                {
                    partHorizScrollBar2.Scroll -= new ScrollEventHandler(partHorizScrollBar2_Scroll);
                    partHorizScrollBar2.NextButtonClicked -= new EventHandler(partHorizScrollBar2_NextButtonClicked);
                    partHorizScrollBar2.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(partHorzScrollBar_PreviewMouseLeftButtonDown);
                    partHorizScrollBar2.PreviewMouseLeftButtonUp -= new MouseButtonEventHandler(partHorzScrollBar_PreviewMouseLeftButtonUp);
                    partHorizScrollBar2 = null;
                }

                if (partVertScrollBar1 != null)
                {
                    partVertScrollBar1.Scroll -= new ScrollEventHandler(partVertScrollBar1_Scroll);
                    partVertScrollBar1.NextButtonClicked -= new EventHandler(partVertScrollBar1_NextButtonClicked);
                    partVertScrollBar1.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(partVertScrollBar_PreviewMouseLeftButtonDown);
                    partVertScrollBar1.PreviewMouseLeftButtonUp -= new MouseButtonEventHandler(partVertScrollBar_PreviewMouseLeftButtonUp);
                    partVertScrollBar1 = null;
                }

                if (partVertScrollBar2 != null)
                {
                    partVertScrollBar2.Scroll -= new ScrollEventHandler(partVertScrollBar2_Scroll);
                    partVertScrollBar2.NextButtonClicked -= new EventHandler(partVertScrollBar2_NextButtonClicked);
                    partVertScrollBar2.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(partVertScrollBar_PreviewMouseLeftButtonDown);
                    partVertScrollBar2.PreviewMouseLeftButtonUp -= new MouseButtonEventHandler(partVertScrollBar_PreviewMouseLeftButtonUp);
                    partVertScrollBar2 = null;
                }

                if (partHorizScrollBar1ColDef != null)
                {
                    partHorizScrollBar1ColDef = null;
                }

                if (partSheetTabGridSplitterColDef != null)
                {
                    partSheetTabGridSplitterColDef = null;
                }

                if (partHorizScrollBar1Border != null)
                {
                    partHorizScrollBar1Border = null;
                }

                if (partHorizScrollBar2Border != null)
                {
                    partHorizScrollBar2Border = null;
                }

                if (partRowSplitter != null)
                {
                    partRowSplitter.MouseDoubleClick -= new MouseButtonEventHandler(partRowSplitter_MouseDoubleClick);
                    partRowSplitter.DragDelta -= new DragDeltaEventHandler(partViewSplitter_DragDelta);
                    partRowSplitter.DragCompleted -= new DragCompletedEventHandler(partViewSplitter_DragCompleted);
                    partRowSplitter = null;
                }

                if (partColumnSplitter != null)
                {
                    partColumnSplitter.MouseDoubleClick -= new MouseButtonEventHandler(partColumnSplitter_MouseDoubleClick);
                    partColumnSplitter.DragDelta -= new DragDeltaEventHandler(partViewSplitter_DragDelta);
                    partColumnSplitter.DragCompleted -= new DragCompletedEventHandler(partViewSplitter_DragCompleted);
                    partColumnSplitter = null;
                }

                if (partCrossSplitter != null)
                {
                    partCrossSplitter.MouseDoubleClick -= new MouseButtonEventHandler(partCrossSplitter_MouseDoubleClick);
                    partCrossSplitter.DragDelta -= new DragDeltaEventHandler(partCrossSplitter_DragDelta);
                    partCrossSplitter.DragCompleted -= new DragCompletedEventHandler(partCrossSplitter_DragCompleted);
                    partCrossSplitter = null;
                }

                if (partTabAreaSplitter != null)
                {
                    partTabAreaSplitter = null;
                }

                if (partHorizScrollSplitter != null)
                {
                    partHorizScrollSplitter.DragDelta -= new DragDeltaEventHandler(partScrollSplitter_DragDelta);
                    partHorizScrollSplitter.DragCompleted -= new DragCompletedEventHandler(partScrollSplitter_DragCompleted);
                    partHorizScrollSplitter = null;
                }

                if (partVertScrollSplitter != null)
                {
                    partVertScrollSplitter.DragDelta -= new DragDeltaEventHandler(partScrollSplitter_DragDelta);
                    partVertScrollSplitter.DragCompleted -= new DragCompletedEventHandler(partScrollSplitter_DragCompleted);
                    partVertScrollSplitter = null;
                }

                if (partHorizScrollSplitterColDef != null)
                {
                    partHorizScrollSplitterColDef = null;
                }

                if (partRowSplitPreviewLine != null)
                {
                    partRowSplitPreviewLine = null;
                }

                if (partColumnSplitPreviewLine != null)
                {
                    partColumnSplitPreviewLine = null;
                }

                if (partOverlappedImage != null)
                {
                    partOverlappedImage = null;
                }

                if (nativeViews != null)
                {
                    nativeViews = null;
                }

                if (selectedTabIndexes != null)
                {
                    selectedTabIndexes.Clear();
                    selectedTabIndexes = null;
                }

                if (rowSplitPreviewLineTT != null)
                {
                    rowSplitPreviewLineTT = null;
                }

                if (colSplitPreviewLineTT != null)
                {
                    colSplitPreviewLineTT = null;
                }

                if (scrollToolTip != null)
                {
                    scrollToolTip = null;
                }

                // Both timers are unhooked and disposed, which stops them.
                if (dragScrollingTimer != null)
                {
                    dragScrollingTimer.Elapsed -= new System.Timers.ElapsedEventHandler(dragScrollingTimer_Elapsed);
                    dragScrollingTimer.Dispose();
                    dragScrollingTimer = null;
                }

                if (dragStartDelayTimer != null)
                {
                    dragStartDelayTimer.Elapsed -= new System.Timers.ElapsedEventHandler(dragStartDelayTimer_Elapsed);
                    dragStartDelayTimer.Dispose();
                    dragStartDelayTimer = null;
                }

                if (partMainGrid != null && partMainGrid.Children.Count > 0)
                    partMainGrid.Children.Clear();

                if (viewHost != null)
                    viewHost = null;

                this.Loaded -= new RoutedEventHandler(HclSheetTabView_Loaded);
                this.SizeChanged -= new SizeChangedEventHandler(HclSheetTabView_SizeChanged);

                // Tab items are unhooked one by one, as RemoveTab does for a single tab, before
                // the collection is cleared.
                if (this.Items != null)
                {
                    foreach (HclSheetTabItem item in this.Items)
                    {
                        item.MouseDown -= new MouseButtonEventHandler(TabHolder_MouseDown);
                        item.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(TabHolder_PreviewMouseLeftButtonDown);
                        item.PreviewMouseMove -= new MouseEventHandler(TabHolder_PreviewMouseMove);
                        item.PreviewMouseLeftButtonUp -= new MouseButtonEventHandler(TabHolder_PreviewMouseLeftButtonUp);
                    }
                    this.Items.Clear();
                }
                // Clearing Frame makes DocProxy and FrameProxy return null from here on, which
                // most handlers test before acting.
                Frame = null;
                Engine = null;
                MainView = null;
            }
            this.disposed = true;
        }

        /// <summary>
        /// Resolves every PART_ element by name and wires its events. An element absent from the
        /// template leaves its field null and gets no handlers, which is why most methods test
        /// these fields before use.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            partMainGrid = Template.FindName("PART_MainGrid", this) as Grid;
            if (partMainGrid != null)
            {
                partMainGrid.KeyDown += new KeyEventHandler(partMainGrid_KeyDown);
                // A view registered before the template existed is added to the grid now, and the
                // pending slot is cleared.
                if (viewHost != null)
                {
                    partMainGrid.Children.Add(viewHost);
                    viewHost = null;
                }
            }

            partTopRowDef = Template.FindName("PART_TopViewRowDef", this) as RowDefinition;
            partVertScrollColDef = Template.FindName("PART_VertScrollColDef", this) as ColumnDefinition;

            partBottomRowDef = Template.FindName("PART_BottomViewRowDef", this) as RowDefinition;
            partTabRowDef = Template.FindName("PART_HorizScrollRowDef", this) as RowDefinition;
            partLeftColumnDef = Template.FindName("PART_LeftViewColDef", this) as ColumnDefinition;
            partRightColumnDef = Template.FindName("PART_RightViewColDef", this) as ColumnDefinition;

            partLeftTabAndScrollBarArea = Template.FindName("PART_LeftTabAndScrollBarArea", this) as Border;
            partTabAreaColDef = Template.FindName("PART_TabArea_ColDef", this) as ColumnDefinition;
            partNaviButtonBorder = Template.FindName("PART_NaviButtonBorder", this) as Border;

            // Only the first horizontal bar reports size changes, which store its width ratio in
            // the document.
            partHorizScrollBar1 = Template.FindName("PART_HorizScrollBar1", this) as ScrollBarImpl;
            if (partHorizScrollBar1 != null)
            {
                partHorizScrollBar1.Scroll += new ScrollEventHandler(partHorizScrollBar1_Scroll);
                partHorizScrollBar1.NextButtonClicked += new EventHandler(partHorizScrollBar1_NextButtonClicked);
                partHorizScrollBar1.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(partHorzScrollBar_PreviewMouseLeftButtonDown);
                partHorizScrollBar1.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(partHorzScrollBar_PreviewMouseLeftButtonUp);
                partHorizScrollBar1.SizeChanged += new SizeChangedEventHandler(partHorizScrollBar1_SizeChanged);
            }

            partHorizScrollBar2 = Template.FindName("PART_HorizScrollBar2", this) as ScrollBarImpl;
            if (partHorizScrollBar2 != null)
            {
                partHorizScrollBar2.Scroll += new ScrollEventHandler(partHorizScrollBar2_Scroll);
                partHorizScrollBar2.NextButtonClicked += new EventHandler(partHorizScrollBar2_NextButtonClicked);
                partHorizScrollBar2.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(partHorzScrollBar_PreviewMouseLeftButtonDown);
                partHorizScrollBar2.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(partHorzScrollBar_PreviewMouseLeftButtonUp);
            }

            partVertScrollBar1 = Template.FindName("PART_VertScrollBar1", this) as ScrollBarImpl;
            if (partVertScrollBar1 != null)
            {
                partVertScrollBar1.Scroll += new ScrollEventHandler(partVertScrollBar1_Scroll);
                partVertScrollBar1.NextButtonClicked += new EventHandler(partVertScrollBar1_NextButtonClicked);
                partVertScrollBar1.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(partVertScrollBar_PreviewMouseLeftButtonDown);
                partVertScrollBar1.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(partVertScrollBar_PreviewMouseLeftButtonUp);
            }

            partVertScrollBar2 = Template.FindName("PART_VertScrollBar2", this) as ScrollBarImpl;
            if (partVertScrollBar2 != null)
            {
                partVertScrollBar2.Scroll += new ScrollEventHandler(partVertScrollBar2_Scroll);
                partVertScrollBar2.NextButtonClicked += new EventHandler(partVertScrollBar2_NextButtonClicked);
                partVertScrollBar2.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(partVertScrollBar_PreviewMouseLeftButtonDown);
                partVertScrollBar2.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(partVertScrollBar_PreviewMouseLeftButtonUp);
            }

            partHorizScrollBar1ColDef = Template.FindName("PART_HorizScrollBar1_ColDef", this) as ColumnDefinition;
            partSheetTabGridSplitterColDef = Template.FindName("PART_SheetTabGridSpliter", this) as ColumnDefinition;
            partHorizScrollBar1Border = Template.FindName("PART_HorizScrollBar1Border", this) as Border;
            partHorizScrollBar2Border = Template.FindName("PART_HorizScrollBar2Border", this) as Border;

            // Each split preview line gets its own TranslateTransform; ShowPreviewLine moves the
            // lines by changing these transforms, not the grid layout.
            partRowSplitPreviewLine = Template.FindName("PART_RowSplitPreviewLine", this) as Border;
            if (partRowSplitPreviewLine != null)
            {
                rowSplitPreviewLineTT = new TranslateTransform();
                partRowSplitPreviewLine.RenderTransform = rowSplitPreviewLineTT;
            }

            partColumnSplitPreviewLine = Template.FindName("PART_ColumnSplitPreviewLine", this) as Border;
            if (partColumnSplitPreviewLine != null)
            {
                colSplitPreviewLineTT = new TranslateTransform();
                partColumnSplitPreviewLine.RenderTransform = colSplitPreviewLineTT;
            }

            partRowSplitter = Template.FindName("PART_RowSplitter", this) as GridSplitter;
            if (partRowSplitter != null)
            {
                partRowSplitter.MouseDoubleClick += new MouseButtonEventHandler(partRowSplitter_MouseDoubleClick);
                partRowSplitter.DragDelta += new DragDeltaEventHandler(partViewSplitter_DragDelta);
                partRowSplitter.DragCompleted += new DragCompletedEventHandler(partViewSplitter_DragCompleted);
            }

            partColumnSplitter = Template.FindName("PART_ColumnSplitter", this) as GridSplitter;
            if (partColumnSplitter != null)
            {
                partColumnSplitter.MouseDoubleClick += new MouseButtonEventHandler(partColumnSplitter_MouseDoubleClick);
                partColumnSplitter.DragDelta += new DragDeltaEventHandler(partViewSplitter_DragDelta);
                partColumnSplitter.DragCompleted += new DragCompletedEventHandler(partViewSplitter_DragCompleted);
            }

            partCrossSplitter = Template.FindName("PART_CrossSplitter", this) as GridSplitter;
            if (partCrossSplitter != null)
            {
                partCrossSplitter.MouseDoubleClick += new MouseButtonEventHandler(partCrossSplitter_MouseDoubleClick);
                partCrossSplitter.DragDelta += new DragDeltaEventHandler(partCrossSplitter_DragDelta);
                partCrossSplitter.DragCompleted += new DragCompletedEventHandler(partCrossSplitter_DragCompleted);
            }

            partHorizScrollSplitter = Template.FindName("PART_HorizScrollSplitter", this) as GridSplitter;
            if (partHorizScrollSplitter != null)
            {
                // Splitter and button tooltip texts come from the engine's string table by key.
                partHorizScrollSplitter.ToolTip = Engine.StringManager.GetString("IDS_HorizonSplitter");
                partHorizScrollSplitter.DragDelta += new DragDeltaEventHandler(partScrollSplitter_DragDelta);
                partHorizScrollSplitter.DragCompleted += new DragCompletedEventHandler(partScrollSplitter_DragCompleted);
            }

            partHorizScrollSplitterColDef = Template.FindName("PART_HorizScrollSplitter_ColDef", this) as ColumnDefinition;

            partVertScrollSplitter = Template.FindName("PART_VertScrollSplitter", this) as GridSplitter;
            if (partVertScrollSplitter != null)
            {
                partVertScrollSplitter.ToolTip = Engine.StringManager.GetString("IDS_VerticalSplitter");
                partVertScrollSplitter.DragDelta += new DragDeltaEventHandler(partScrollSplitter_DragDelta);
                partVertScrollSplitter.DragCompleted += new DragCompletedEventHandler(partScrollSplitter_DragCompleted);
            }

            partTabAreaSplitter = Template.FindName("PART_TabAreaSplitter", this) as GridSplitter;
            partTabScrollViewer = Template.FindName("PART_TabScrollViewer", this) as ScrollViewer;
            if (partTabScrollViewer != null)
            {
                partTabScrollViewer.ScrollChanged += new ScrollChangedEventHandler(partTabScrollViewer_ScrollChanged);
                partTabScrollViewer.SizeChanged += new SizeChangedEventHandler(partTabScrollViewer_SizeChanged);
            }


            // The goto slot in the template is a ButtonMenuImpl. A widget Button is built here and
            // its native element inserted into it; its list of sheets is filled now and rebuilt
            // each time the submenu opens.
            ButtonMenuImpl partGotoImpl = Template.FindName("PART_Goto", this) as ButtonMenuImpl;
            if (partGotoImpl != null)
            {
                partGoto = new Hnc.Controls.Widgets.Button(Engine);
                partGoto.ToolTip = Engine.StringManager.GetString("IDS_SheetList");
                partGoto.ContainerType = ContainerType.TabPane;

                // The goto image is optional: it is applied only when the skin dictionary entry is
                // a BitmapSource.
                object o = Engine.SkinManager.Dic["_DocumentTab.Goto.Image"];
                if (o != null && o is BitmapSource)
                {
                    partGoto.Image = new Image(Engine, o as BitmapSource);
                }

                partGoto.SubmenuOpened += new RoutedEventHandler(partGoto_SubmenuOpened);

                FrameworkElement native = partGoto.GetNativeImpl();
                partGotoImpl.Items.Add(native);

                UpdateGotoSubMenu();
            }

            partFirst = Template.FindName("PART_First", this) as DocumentTabButtonImpl;
            if (partFirst != null)
            {
                partFirst.ToolTip = Engine.StringManager.GetString("IDS_FirstSheet");
                partFirst.Click += new RoutedEventHandler(partFirst_Click);
            }

            partPrev = Template.FindName("PART_Prev", this) as DocumentTabButtonImpl;
            if (partFirst != null)
            {
                partPrev.ToolTip = Engine.StringManager.GetString("IDS_PreviousSheet");
                partPrev.Click += new RoutedEventHandler(partPrev_Click);
            }

            partNext = Template.FindName("PART_Next", this) as DocumentTabButtonImpl;
            if (partNext != null)
            {
                partNext.ToolTip = Engine.StringManager.GetString("IDS_NextSheet");
                partNext.Click += new RoutedEventHandler(partNext_Click);
            }

            partLast = Template.FindName("PART_Last", this) as DocumentTabButtonImpl;
            if (partLast != null)
            {
                partLast.ToolTip = Engine.StringManager.GetString("IDS_LastSheet");
                partLast.Click += new RoutedEventHandler(partLast_Click);
            }

            partAdd = Template.FindName("PART_Add", this) as System.Windows.Controls.Button;
            if (partAdd != null)
            {
                partAdd.ToolTip = Engine.StringManager.GetString("IDS_InsertSheet");
                partAdd.Click += new RoutedEventHandler(partAddSheet_Click);
            }

            // The drag feedback adorner draws the insertion marker over the tab panel. It exists
            // only when the panel has an adorner layer, and every later use checks it for null.
            partTabHolderOutPanel = Template.FindName("PART_TabHolderOutPanel", this) as StackPanel;
            if (partTabHolderOutPanel != null)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(partTabHolderOutPanel);
                if (layer != null)
                {
                    dragFeedbackAdorner = new TabDragFeedbackAdorner(Engine, partTabHolderOutPanel);
                    layer.Add(dragFeedbackAdorner);
                }
            }

            partOverlappedImage = Template.FindName("PART_OverlappedImage", this) as System.Windows.Controls.Image;

            // All navigation and goto tooltips are placed above their buttons.
            ToolTipService.SetPlacement(partAdd, PlacementMode.Top);
            ToolTipService.SetPlacement(partGoto.GetNativeImpl(), PlacementMode.Top);
            ToolTipService.SetPlacement(partFirst, PlacementMode.Top);
            ToolTipService.SetPlacement(partPrev, PlacementMode.Top);
            ToolTipService.SetPlacement(partNext, PlacementMode.Top);
            ToolTipService.SetPlacement(partLast, PlacementMode.Top);
        }

        /// <summary>
        /// Places MainView at ViewMain unless a view is already registered there, asks the frame to
        /// focus the main edit view, and applies the stored scroll bar ratio, which needs the
        /// grid's actual widths.
        /// </summary>
        private void HclSheetTabView_Loaded(object sender, RoutedEventArgs e)
        {   // sheet bar 화면에 로딩...
            if (MainView != null)
            {
                if (GetView(ViewPos.ViewMain) == null)
                    SetView(ViewPos.ViewMain, MainView);

                OnRequestFocusEditView();

                RecalcHorizScrollBar();
            }
        }

        /// <summary>
        /// Collapses a column split when layout squeezes either pane below SplittingSnapSize; for
        /// example, shrinking the window until the right pane is 15 pixels wide calls MergeColumn.
        /// Before the template is applied the column definitions are null and nothing happens.
        /// </summary>
        private void HclSheetTabView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!((partLeftColumnDef != null) && (partRightColumnDef != null)))
                return;

            if ((partLeftColumnDef.ActualWidth < SplittingSnapSize) || (partRightColumnDef.ActualWidth < SplittingSnapSize))
                MergeColumn();
        }

        /// <summary>
        /// Escape cancels whichever scroll or view splitter is being dragged;
        /// GridSplitter.CancelDrag ends the drag as canceled, which the DragCompleted handlers
        /// test.
        /// </summary>
        private void partMainGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if(partVertScrollSplitter.IsDragging && e.GetRealKey() == Key.Escape)
                partVertScrollSplitter.CancelDrag();
            if(partHorizScrollSplitter.IsDragging && e.GetRealKey() == Key.Escape)
                partHorizScrollSplitter.CancelDrag();
            if(partColumnSplitter.IsDragging && e.GetRealKey() == Key.Escape)
                partColumnSplitter.CancelDrag();
            if(partRowSplitter.IsDragging && e.GetRealKey() == Key.Escape)
                partRowSplitter.CancelDrag();
        }
        #region Splitter events...
        /// <summary>
        /// Double-clicking a splitter with the left button removes that split; the cross splitter
        /// removes both.
        /// </summary>
        private void partRowSplitter_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                MergeRow();
                e.Handled = true;
            }
        }

        private void partColumnSplitter_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                MergeColumn();
                e.Handled = true;
            }
        }

        private void partCrossSplitter_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                MergeRow();
                MergeColumn();
                e.Handled = true;
            }
        }

        /// <summary>
        /// While a row or column splitter resizes the grid live, the hosted views are hidden behind
        /// a screenshot. EnableNativeViews ignores repeat calls, so the capture is taken once per
        /// drag.
        /// </summary>
        private void partViewSplitter_DragDelta(object sender, DragDeltaEventArgs e)
        {
            EnableNativeViews(false);
        }

        /// <summary>
        /// Views are restored first so a canceled drag still shows them. The new size is kept only
        /// when both panes are at least SplittingSnapSize; for example, in an 800-pixel-wide view
        /// area a left column of 300 splits at 300, while 10 or 790 merges the columns.
        /// </summary>
        private void partViewSplitter_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            EnableNativeViews(true);
            if (e.Canceled)
                return;
            if (sender == partColumnSplitter)
            {
                if ((partLeftColumnDef.Width.Value >= SplittingSnapSize) &&
                    (partLeftColumnDef.Width.Value + SplittingSnapSize <= ViewAreaSize.Width))
                    SplitColumn(partLeftColumnDef.Width.Value);
                else
                    MergeColumn();
            }
            if (sender == partRowSplitter)
            {
                if ((partTopRowDef.Height.Value >= SplittingSnapSize) &&
                    (partTopRowDef.Height.Value + SplittingSnapSize <= ViewAreaSize.Height))
                    SplitRow(partTopRowDef.Height.Value);
                else
                    MergeRow();
            }
        }

        /// <summary>
        /// The cross splitter does not resize live; it only moves both preview lines, and the split
        /// is applied when it is released.
        /// </summary>
        private void partCrossSplitter_DragDelta(object sender, DragDeltaEventArgs e)
        {
            ShowPreviewLine(true, e.HorizontalChange, e.VerticalChange);
        }

        /// <summary>
        /// Final positions come from the preview transforms. The column line's X is a negative
        /// distance from the right edge, so the left pane width is the view width minus its
        /// magnitude: an 800-pixel view with X of -300 splits at 500. A line within
        /// SplittingSnapSize of an edge merges that direction instead.
        /// </summary>
        private void partCrossSplitter_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            ShowPreviewLine(false, e.HorizontalChange, e.VerticalChange);
            if ((rowSplitPreviewLineTT.Y < SplittingSnapSize) ||
                (rowSplitPreviewLineTT.Y + SplittingSnapSize > ViewAreaSize.Height))
                MergeRow();
            else
                SplitRow(rowSplitPreviewLineTT.Y);

            if ((Math.Abs(colSplitPreviewLineTT.X) < SplittingSnapSize) ||
                (Math.Abs(colSplitPreviewLineTT.X) + SplittingSnapSize > ViewAreaSize.Width))
                MergeColumn();
            else
                SplitColumn(ViewAreaSize.Width - Math.Abs(colSplitPreviewLineTT.X));
        }

        /// <summary>
        /// The scroll bar splitters also only move a preview line while dragged.
        /// </summary>
        private void partScrollSplitter_DragDelta(object sender, DragDeltaEventArgs e)
        {
            ShowPreviewLine(true, e.HorizontalChange, e.VerticalChange);
        }

        /// <summary>
        /// Turns a drag of a scroll bar splitter into a first split. For the horizontal one the
        /// left width is the view width minus the drag distance, so 800 wide dragged 250 to the
        /// left splits at 550. For the vertical one the downward drag distance itself becomes the
        /// top height. Drags ending within SplittingSnapSize of an edge leave the layout unchanged.
        /// </summary>
        private void partScrollSplitter_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            ShowPreviewLine(false, e.HorizontalChange, e.VerticalChange);
            if (e.Canceled)
                return;
            if (sender == partHorizScrollSplitter)
            {
                double partHorizScrollBar1Width = ViewAreaSize.Width - Math.Abs(e.HorizontalChange);
                if (partHorizScrollBar1Width > SplittingSnapSize)
                {
                    if (partHorizScrollBar1Width + SplittingSnapSize < ViewAreaSize.Width)
                        SplitColumn(partHorizScrollBar1Width);
                }
            }
            if (sender == partVertScrollSplitter)
            {
                if (e.VerticalChange > SplittingSnapSize)
                {
                    if (e.VerticalChange + SplittingSnapSize < ViewAreaSize.Height)
                        SplitRow(e.VerticalChange);
                }
            }
        }
        #endregion

        /// <summary>
        /// Stores the horizontal scroll bar's share of the current frame width as a per-mille
        /// value, the inverse of RecalcHorizScrollBar. For example, frame width 1000 with splitter
        /// column 5, vertical scroll column 17 and scroll bar 1 column 578 gives 1000 - 600 = 400,
        /// stored as 400.
        /// </summary>
        private void partHorizScrollBar1_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (partHorizScrollSplitterColDef != null && partVertScrollColDef != null && partHorizScrollBar1ColDef != null && DocProxy != null)
            {
                double rootW = HclApp.Instance.FrameEngine.FrameManager.CurrentFrame.Width;
                double horizScrollBar1W = rootW - (partHorizScrollSplitterColDef.ActualWidth + partVertScrollColDef.ActualWidth + partHorizScrollBar1ColDef.ActualWidth);

                double ratio = horizScrollBar1W / rootW * 1000;
                DocProxy.SetSheetTabRatio((int)Math.Round(ratio));
            }
        }

        /// <summary>
        /// Pressing a scroll bar opens the position tooltip beside its track; releasing closes it.
        /// </summary>
        private void partVertScrollBar_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OpenScrollToolTip(true, sender as ScrollBarImpl, true, e.GetPosition(sender as ScrollBarImpl).Y);
        }

        private void partVertScrollBar_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OpenScrollToolTip(false, sender as ScrollBarImpl, true, e.GetPosition(sender as ScrollBarImpl).Y);
        }

        private void partHorzScrollBar_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OpenScrollToolTip(true, sender as ScrollBarImpl, false, e.GetPosition(sender as ScrollBarImpl).Y);
        }

        private void partHorzScrollBar_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OpenScrollToolTip(false, sender as ScrollBarImpl, false, e.GetPosition(sender as ScrollBarImpl).Y);
        }
        #region Sheet navigation button event...

        /// <summary>
        /// Marks the press as held long enough for a tab drag and stops the timer so it fires once
        /// per press. System.Timers.Timer raises this on a thread-pool thread, and the handler
        /// touches only the flag and the timer.
        /// </summary>
        private void dragStartDelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            IsValidCopyMove = true;
            dragStartDelayTimer.Stop();
        }

        /// <summary>
        /// Stopping ends the pause between auto-scroll steps: OnDragOver steps the tab strip only
        /// while this timer is not enabled, so at most one step per 300 ms.
        /// </summary>
        private void dragScrollingTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            dragScrollingTimer.Stop();
        }

        /// <summary>
        /// The scroll bar handlers below forward to the matching On... methods, which route each
        /// bar to the two panes sharing it.
        /// </summary>
        private void partHorizScrollBar1_NextButtonClicked(object sender, EventArgs e)
        {
            OnHorizScrollBar1NextButtonClicked();
        }
        private void partHorizScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            OnHorizScrollBar1Scrolling(e);
        }

        private void partHorizScrollBar2_NextButtonClicked(object sender, EventArgs e)
        {
            OnHorizScrollBar2NextButtonClicked();
        }
        void partHorizScrollBar2_Scroll(object sender, ScrollEventArgs e)
        {
            OnHorizScrollBar2Scrolling(e);
        }

        private void partVertScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            OnVertScrollBar1Scrolling(e);
        }

        private void partVertScrollBar1_NextButtonClicked(object sender, EventArgs e)
        {
            OnVertScrollBar1NextButtonClicked();
        }

        private void partVertScrollBar2_Scroll(object sender, ScrollEventArgs e)
        {
            OnVertScrollBar2Scrolling(e);
        }
        private void partVertScrollBar2_NextButtonClicked(object sender, EventArgs e)
        {
            OnVertScrollBar2NextButtonClicked();
        }
        /// <summary>
        /// The sheet list is rebuilt each time the goto submenu opens, so renames, hidden sheets
        /// and the active sheet are current.
        /// </summary>
        private void partGoto_SubmenuOpened(object sender, EventArgs e)
        {
            if (this.Items == null || partGoto == null || partGoto.Children == null)
            {
                return;
            }

            UpdateGotoSubMenu();
        }

        private void OnSheetDrag()
        {

        }

        /// <summary>
        /// The copy or move is carried out by the document the tabs were dragged from, given this
        /// view's document as native target, the drop index and whether to move. A negative index,
        /// meaning no tab was hovered, drops nothing.
        /// </summary>
        private void OnSheetDrop(SheetTabDragData dragData)
        {
            if (DocProxy != null && dragData.DropTargetIndex >= 0)
            {
                dragData.OwnerDocProxy.CopySelectedSheets(DocProxy.GetNativePointer(),
                    dragData.DropTargetIndex, dragData.Action == SheetTabDragData.ActionType.Move);
            }
        }

        private void OnRequestFocusEditView()
        {
            Frame.SetFocusMainView();
        }

        /// <summary>
        /// The document's active sheet is changed only when it differs, passing whether other
        /// selected sheets should be deselected.
        /// </summary>
        private void OnActiveTabChanged(int active, bool clearSelection)
        {
            if (DocProxy != null)
            {
                if (DocProxy.GetActiveSheet() != active)
                {
                    DocProxy.SetActiveSheet(active, clearSelection, 3);
                }
            }
        }

        /// <summary>
        /// Updates one sheet's selection in the document and refreshes the frame caption; the tabs
        /// themselves change on the next UpdateSheetTab.
        /// </summary>
        private void OnSelectedTabChanged(int idx, bool isSelect)
        {
            if (DocProxy != null)
            {
                DocProxy.SetSelectedSheet(idx, isSelect);
                Frame.UpdateCaption();
            }
        }

        /// <summary>
        /// Opens the rename dialog through the actor manager unless the workbook is protected, in
        /// which case a keyed error message is shown.
        /// </summary>
        private void OnTabDoubleClicked(int tabIndex)
        {
            // Sheet 이름 변경
            if (DocProxy.GetEnableBookProtection())
            {
                Engine.Framework.ErrorMessageUsingKey("SSERROR_LOCKED_BOOK_CANT_CHANGE_SHEET_NAME");
            }
            else
            {
                HclApp.ActorManager.Run("RenameSheetDlg", FrameProxy.GetMarker());
            }
        }

        /// <summary>
        /// The context menu is opened for the tab pane container type at position 0, 0.
        /// </summary>
        private void OnTabContextMenu(int tabIndex)
        {
            HclApp.ContextMenuManager.Open((int)Hnc.Controls.ContainerType.TabPane, 0, 0);
        }

        /// <summary>
        /// Appends a sheet by inserting at the current sheet count, so with 3 sheets the new one
        /// goes to index 3. Nothing happens while a range-picking dialog runs or a cell is being
        /// edited.
        /// </summary>
        private void OnAddSheetClicked()
        {
            if (DocProxy == null)
                return;
            if (FrameProxy != null)
            {
                if (FrameProxy.GetRunningPickRangeDialog(true) || FrameProxy.IsEditingCell())
                {
                    return;
                }
            }

            DocProxy.InsertSheet(DocProxy.GetSheets());
        }


        /// <summary>
        /// Translates a WPF scroll event type into the integer command passed to the hosted view's
        /// OnScroll. Types not listed, such as ScrollEventType.Last, give -1.
        /// </summary>
        private int ConvertScrollCommandType(ScrollEventType eventType)
        {
            switch (eventType)
            {
                case ScrollEventType.EndScroll:
                    return 8;

                case ScrollEventType.First:
                    return 6;

                case ScrollEventType.LargeDecrement:
                    return 2;

                case ScrollEventType.LargeIncrement:
                    return 3;

                case ScrollEventType.SmallDecrement:
                    return 0;

                case ScrollEventType.SmallIncrement:
                    return 1;

                case ScrollEventType.ThumbPosition:
                    return 4;

                case ScrollEventType.ThumbTrack:
                    return 5;
            }
            return -1;
        }

        /// <summary>
        /// Forwards one scroll command to the view at a position; positions without a hosted view
        /// are skipped.
        /// </summary>
        private void OnScrollView(ViewPos view, bool vertical, int ScrollCommandType, int pos)
        {
            HclViewHost nativeView = GetView(view) as HclViewHost;
            if (nativeView != null)
            {
                nativeView.OnScroll(vertical, ScrollCommandType, pos);
            }
        }

        /// <summary>
        /// The first vertical bar drives ViewLeft and ViewBottomLeft, which SetView puts in the
        /// same grid row, so both scroll together. The bar value is truncated to int.
        /// </summary>
        private void OnVertScrollBar1Scrolling(ScrollEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            int pos = (int)e.NewValue;
            int ScrollCommandType = ConvertScrollCommandType(e.ScrollEventType);
            OnScrollView(ViewPos.ViewLeft, true, ScrollCommandType, pos);
            OnScrollView(ViewPos.ViewBottomLeft, true, ScrollCommandType, pos);
        }

        /// <summary>
        /// The second vertical bar drives the other row, ViewRight and ViewBottomRight.
        /// </summary>
        private void OnVertScrollBar2Scrolling(ScrollEventArgs e)
        {
            if (e == null)
                return;

            int pos = (int)e.NewValue;
            int ScrollCommandType = ConvertScrollCommandType(e.ScrollEventType);
            OnScrollView(ViewPos.ViewRight, true, ScrollCommandType, pos);
            OnScrollView(ViewPos.ViewBottomRight, true, ScrollCommandType, pos);
        }

        /// <summary>
        /// The first horizontal bar drives ViewLeft and ViewRight, which share grid column 0.
        /// </summary>
        private void OnHorizScrollBar1Scrolling(ScrollEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            int pos = (int)e.NewValue;
            int ScrollCommandType = ConvertScrollCommandType(e.ScrollEventType);
            OnScrollView(ViewPos.ViewLeft, false, ScrollCommandType, pos);
            OnScrollView(ViewPos.ViewRight, false, ScrollCommandType, pos);
        }

        /// <summary>
        /// The second horizontal bar drives ViewBottomLeft and ViewBottomRight, which share column
        /// 2.
        /// </summary>
        private void OnHorizScrollBar2Scrolling(ScrollEventArgs e)
        {
            if (e == null)
                return;

            int pos = (int)e.NewValue;
            int ScrollCommandType = ConvertScrollCommandType(e.ScrollEventType);
            OnScrollView(ViewPos.ViewBottomLeft, false, ScrollCommandType, pos);
            OnScrollView(ViewPos.ViewBottomRight, false, ScrollCommandType, pos);
        }

        /// <summary>
        /// A click on a bar's next button becomes a synthetic SmallIncrement with value -1, so the
        /// views get position -1 with the increment command; the three methods below do the same
        /// for their bars.
        /// </summary>
        private void OnVertScrollBar1NextButtonClicked()
        {
            ScrollEventArgs e = new ScrollEventArgs(ScrollEventType.SmallIncrement, -1);
            e.Source = GetVertScrollBar(0);
            OnVertScrollBar1Scrolling(e);
        }

        private void OnVertScrollBar2NextButtonClicked()
        {
            ScrollEventArgs e = new ScrollEventArgs(ScrollEventType.SmallIncrement, -1);
            e.Source = GetVertScrollBar(1);
            OnVertScrollBar2Scrolling(e);
        }

        private void OnHorizScrollBar1NextButtonClicked()
        {
            ScrollEventArgs e = new ScrollEventArgs(ScrollEventType.SmallIncrement, -1);
            e.Source = GetHorizScrollBar(0);
            OnHorizScrollBar1Scrolling(e);
        }


        private void OnHorizScrollBar2NextButtonClicked()
        {
            ScrollEventArgs e = new ScrollEventArgs(ScrollEventType.SmallIncrement, -1);
            e.Source=GetHorizScrollBar(1);
            OnHorizScrollBar2Scrolling(e);
        }
        #endregion

        #region Sheet tab drag drop event...

        /// <summary>
        /// Prepares for a tab drag: the frame stops accepting drops and hides its native views, the
        /// insertion marker is enabled and any earlier drop index is cleared.
        /// </summary>
        private void StartDrag()
        {
            Engine.FrameSite.AllowDrop(false);
            Engine.FrameSite.EnableNativeViews(false);
            if (dragFeedbackAdorner != null)
                dragFeedbackAdorner.Enable = true;
            dropTargetIndex = -1;
        }

        /// <summary>
        /// Undoes StartDrag once DoDragDrop returns, whether the drag ended in a drop or was
        /// canceled.
        /// </summary>
        private void EndDrag()
        {
            Engine.FrameSite.AllowDrop(true);
            Engine.FrameSite.EnableNativeViews(true);
            if (dragFeedbackAdorner != null)
                dragFeedbackAdorner.Enable = false;
            dropTargetIndex = -1;
        }
        #endregion

        /// <summary>
        /// Records that the left button went down on a tab; PreviewMouseMove needs this together
        /// with the delay flag before it starts a drag.
        /// </summary>
        private void TabHolder_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            isMouseDown = true;
        }

        private void TabHolder_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            HclSheetTabItem tabItem = e.Source as HclSheetTabItem;
            // A drag starts only after dragStartDelayTimer has set this flag, i.e. once the button
            // has been held 200 ms since the press. Presses on a button inside the tab never start
            // one.
            if (!IsValidCopyMove)
                return;

            // A move whose source is not a tab never starts a drag either.
            if (tabItem == null || (e.OriginalSource != null && e.OriginalSource is System.Windows.Controls.Button))
                return;

            // With a protected workbook the drag still starts but with no allowed effect, so
            // OnGiveFeedback shows the prohibited cursor.
            DragDropEffects effect = DragDropEffects.All;

            if (isMouseDown && System.Windows.Input.Mouse.PrimaryDevice.LeftButton == MouseButtonState.Pressed)
            {
                if (DocProxy.GetEnableBookProtection())
                    effect = DragDropEffects.None;
                StartDrag();
                // DoDragDrop blocks until the drag ends. The payload carries this view's document
                // and the indexes of the selected tabs.
                DragDrop.DoDragDrop(tabItem, new SheetTabDragData(OwnerDocProxy, SelectedTabIndexes), effect);
                OnSheetDrag();
                EndDrag();
            }
        }

        /// <summary>
        /// Releasing the button resets both conditions, so the next drag needs a new press and a
        /// new delay.
        /// </summary>
        private void TabHolder_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            IsValidCopyMove = false;
            isMouseDown = false;
        }

        /// <summary>
        /// Chooses the drag cursor: prohibited when no effect is allowed, copy when Ctrl is held,
        /// move otherwise, each in its plural form when more than one tab is selected. Setting
        /// Handled keeps WPF from putting its default cursor back.
        /// </summary>
        protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
        {
            base.OnGiveFeedback(e);

            if (e.Effects == DragDropEffects.None)
            {
                e.UseDefaultCursors = false;
                Mouse.SetCursor(prohibitedCursor);
            }
            else if (KeyUtil.IsCtrlPressed)
            {
                if (SelectedTabIndexes.Count > 1)
                {
                    Mouse.SetCursor(copyDocsCursor);
                }
                else
                {
                    Mouse.SetCursor(copyDocCursor);
                }
            }
            else
            {
                if (SelectedTabIndexes.Count > 1)
                {
                    Mouse.SetCursor(moveDocsCursor);
                }
                else
                {
                    Mouse.SetCursor(moveDocCursor);
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Escape cancels the drag and clears the press flag so later mouse moves do not restart
        /// it.
        /// </summary>
        protected override void OnQueryContinueDrag(QueryContinueDragEventArgs e)
        {
            base.OnQueryContinueDrag(e);
            if (e.EscapePressed)
            {
                e.Action = DragAction.Cancel;
                this.isMouseDown = false;
            }
        }

        /// <summary>
        /// Within the tab row's height, a pointer left or right of the tab viewer steps the strip
        /// by one tab, then the pacing timer blocks further steps until it stops itself.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);

            Point p = e.GetPosition(partTabScrollViewer);
            if (0.0 <= p.Y && p.Y <= partTabHolderOutPanel.ActualHeight)
            {
                if (!dragScrollingTimer.Enabled)
                {
                    if (p.X < 0.0)
                    {
                        ScrollToPrevSheet();
                        dragScrollingTimer.Start();
                    }
                    else if (p.X > partTabScrollViewer.ActualWidth)
                    {
                        ScrollToNextSheet();
                        dragScrollingTimer.Start();
                    }
                }
            }

            // Finds the tab under the pointer by horizontal position only; a pointer beyond the
            // last tab targets the slot after it. With 4 tabs, hovering over the third gives drop
            // index 2 and hovering past the fourth gives 4.
            FrameworkElement dragOverItem = null;
            bool isDropTargetIndexLast = false;

            foreach (HclSheetTabItem item in this.Items)
            {
                p = e.GetPosition(item);
                if (0.0 <= p.X && p.X <= item.ActualWidth)
                {
                    dragOverItem = item;
                    break;
                }
                else
                {
                    if (this.Items.IndexOf(item) == this.Items.Count - 1 && p.X > item.ActualWidth)
                    {
                        dragOverItem = item;
                        isDropTargetIndexLast = true;
                    }
                }
            }

            if (null != dragOverItem)
            {
                if (dragFeedbackAdorner != null)
                    dragFeedbackAdorner.Update(dragOverItem, isDropTargetIndexLast);
                this.dropTargetIndex = isDropTargetIndexLast ? this.Items.IndexOf(dragOverItem) + 1 : this.Items.IndexOf(dragOverItem);
            }
        }

        /// <summary>
        /// Leaving the control hides the insertion marker; the drop index is kept.
        /// </summary>
        protected override void OnDragLeave(DragEventArgs e)
        {
            base.OnDragLeave(e);
            if (dragFeedbackAdorner == null)
                return;
            dragFeedbackAdorner.Enable = false;
            dragFeedbackAdorner.InvalidateVisual();
        }

        /// <summary>
        /// Ctrl held at drop time selects copy, otherwise move, replacing the payload's action, and
        /// the index computed in OnDragOver becomes the target.
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            if (e.Data.GetDataPresent(typeof(SheetTabDragData)))
            {
                SheetTabDragData dragData = (SheetTabDragData)e.Data.GetData(typeof(SheetTabDragData));
                if (KeyUtil.IsCtrlPressed)
                    dragData.Action = SheetTabDragData.ActionType.Copy;
                else
                    dragData.Action = SheetTabDragData.ActionType.Move;
                dragData.DropTargetIndex = dropTargetIndex;
                OnSheetDrop(dragData);
                if (this.dragFeedbackAdorner == null)
                    return;
                this.dragFeedbackAdorner.Enable = false;
                this.dragFeedbackAdorner.InvalidateVisual();
            }
        }
        #endregion

        #region Main window related

        /// <summary>
        /// Fills the tabs from the document and returns the control for the caller to place in its
        /// layout.
        /// </summary>
        public FrameworkElement InitSheetTab()
        {
            UpdateSheetTab();
            return this;
        }

        /// <summary>
        /// Brings the tab strip in line with the document. Tabs are appended or removed only at the
        /// end to match the sheet count, so going from 5 tabs to 3 sheets removes tabs 4 and then
        /// 3; afterwards each tab's visibility, active and selected state, color and caption come
        /// from the sheet of the same index.
        /// </summary>
        public void UpdateSheetTab()
        {
            if (DocProxy == null)
                return;
            int sheets = DocProxy.GetSheets();
            int tabs = Items.Count;
            int active = DocProxy.GetActiveSheet();
            // The whole control's flow direction flips when the active sheet is right-to-left.
            SwitchDirection = DocProxy.IsSheetDirectionRTL(active);

            if (active != ActiveTabIndex)
            {
                UpdateActiveTabScroll = true;
            }

            if (tabs != sheets)
            {
                if (tabs < sheets)
                {
                    UpdateActiveTabScroll = true;
                    while (tabs < sheets)
                    {
                        AddTab(DocProxy.GetSheetName(tabs++));
                    }
                }
                else
                {
                    while (tabs > sheets)
                    {
                        RemoveTab(--tabs);
                    }
                }
            }

            for (int i = 0; i < sheets; ++i)
            {
                HclSheetTabItem item = Items[i] as HclSheetTabItem;
                if (item != null)
                {
                    // Hidden sheets keep a collapsed tab so tab indexes stay equal to sheet
                    // indexes; such tabs are never marked active but keep their selection state.
                    if (!DocProxy.IsVisibleSheet(i))
                    {
                        item.Visibility = Visibility.Collapsed;
                        item.IsActivated = false;
                        item.IsSelected = DocProxy.IsSelectedSheet(i);
                        continue;
                    }
                    item.Visibility = Visibility.Visible;
                    item.SetFlowDirection();
                    item.IsActivated = (i == active);
                    item.IsSelected = DocProxy.IsSelectedSheet(i);
                    item.IsSheetAutoColor = DocProxy.IsSheetAutoColor(i);
                    item.Caption = DocProxy.GetSheetName(i);
                    // Default colors come from the framework's named palette entries and are used
                    // for sheets without their own color.
                    SolidColorBrush tabBorderBrush = new SolidColorBrush(((Hnc.Controls.Framework)HclApp.Framework).GetColor("L7"));
                    SolidColorBrush tabColorBrush = new SolidColorBrush(((Hnc.Controls.Framework)HclApp.Framework).GetColor("B5"));
                    if (!item.IsSheetAutoColor)
                    {
                        // The sheet color integer is split with BitConverter and its first three
                        // bytes become red, green and blue. On a little-endian machine 0x00FF8000
                        // gives bytes 00, 80, FF, so red 0, green 128, blue 255.
                        byte[] bytes = BitConverter.GetBytes(DocProxy.GetSheetColor(i, false));
                        SolidColorBrush brush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(bytes[0], bytes[1], bytes[2]));

                        // A selected tab shows the sheet color only on its border and its TabColor
                        // keeps whatever it last held; an unselected tab is filled with the color
                        // and gets the default border.
                        if (item.IsSelected)
                        {
                            item.TabBorderColor = brush;
                        }
                        else
                        {
                            item.TabColor = brush;
                            item.TabBorderColor = tabBorderBrush;
                        }
                    }
                    else
                    {
                        item.TabBorderColor = tabBorderBrush;
                        item.TabColor = tabColorBrush;
                    }
                }
            }

            // Consumes the scroll request set above or by callers, moving the strip toward the
            // active tab.
            if (updateActiveTabScroll == true)
            {
                ScrollToActivatedTab(ActiveTabIndex);
                if (updateActiveTabScroll == true)
                {
                    updateActiveTabScroll = false;
                }
            }

            // Z order is recomputed after visibility changes, then the scroll bar column width is
            // reapplied.
            UpdateVisibleSheetTabOverlay();
            RecalcHorizScrollBar();
        }

        /// <summary>
        /// Sizes the first horizontal scroll bar column from the document's stored per-mille ratio
        /// and the current frame width. Ratio 400 on a frame 1000 wide leaves 600; subtracting
        /// splitter column 5 and vertical bar column 17 sets the column to 578. A negative result
        /// becomes 0, and nothing happens until the template elements and document exist.
        /// </summary>
        void RecalcHorizScrollBar()
        {
            if (partHorizScrollSplitterColDef != null && partVertScrollColDef != null && partHorizScrollBar1ColDef != null && DocProxy != null)
            {
                int horizScrollBarRatio = DocProxy.GetSheetTabRatio();
                double rootW = HclApp.Instance.FrameEngine.FrameManager.CurrentFrame.Width;
                double tabBarW = (1000 - horizScrollBarRatio) / 1000d * rootW;
                var w = tabBarW - partHorizScrollSplitterColDef.ActualWidth - partVertScrollColDef.ActualWidth;
                partHorizScrollBar1ColDef.Width = w < 0 ? new GridLength(0) : new GridLength(w);
            }
        }

        /// <summary>
        /// Callers set this to true to make the next UpdateSheetTab scroll to the active tab.
        /// </summary>
        public bool UpdateActiveTabScroll
        {
            get
            {
                return updateActiveTabScroll;
            }
            set
            {
                updateActiveTabScroll = value;
            }
        }

        /// <summary>
        /// Changing this reapplies the bottom row layout at once, which needs the template to have
        /// been applied.
        /// </summary>
        public bool EnableTabArea
        {
            get
            {
                return enableTabArea;
            }
            set
            {
                enableTabArea = value;
                UpdateVisibleTabAreaAndHorizScrollBar();
            }
        }

        /// <summary>
        /// Same as EnableTabArea for the horizontal scroll bars.
        /// </summary>
        public bool VisibleHorizScrollBar
        {
            get
            {
                return visibleHorizScrollBar;
            }
            set
            {
                visibleHorizScrollBar = value;
                UpdateVisibleTabAreaAndHorizScrollBar();
            }
        }

        /// <summary>
        /// Shows or collapses the vertical scroll bar column.
        /// </summary>
        public bool VisibleVertScrollBar
        {
            get
            {
                return visibleVertScrollBar;
            }
            set
            {
                visibleVertScrollBar = value;
                UpdateVisibleVertScrollBar();
            }
        }

        /// <summary>
        /// The document the tabs belong to; it goes into drag payloads so the drop handler,
        /// possibly in another view, can ask this document to copy or move its sheets.
        /// </summary>
        private HclAppModule.HclDocProxy OwnerDocProxy
        {
            get { return DocProxy; }
        }

        private Engine Engine
        {
            get;
            set;
        }

        private HclFrame Frame
        {
            get;
            set;
        }

        private HclAppModule.HclFrameProxy FrameProxy
        {
            get
            {
                if (Frame == null)
                    return null;
                return Frame.FrameProxy;
            }
        }

        /// <summary>
        /// Both proxies come from Frame and are null once Dispose has cleared it.
        /// </summary>
        private HclAppModule.HclDocProxy DocProxy
        {
            get
            {
                if (Frame == null)
                    return null;
                return Frame.DocProxy;
            }
        }

        /// <summary>
        /// Set by dragStartDelayTimer 200 ms after a press and cleared on press and release; a drag
        /// may start only while it is true.
        /// </summary>
        private bool IsValidCopyMove
        {
            get;
            set;
        }

        public HclViewHost MainView
        {
            get;
            set;
        }

        /// <summary>
        /// Index 1 selects the second bar; every other value, including out-of-range ones, returns
        /// the first.
        /// </summary>
        public ScrollBarImpl GetHorizScrollBar(int col)
        {
            return col == 1 ? partHorizScrollBar2 : partHorizScrollBar1;
        }

        /// <summary>
        /// Same convention as GetHorizScrollBar for the vertical bars.
        /// </summary>
        public ScrollBarImpl GetVertScrollBar(int row)
        {
            return row == 1 ? partVertScrollBar2 : partVertScrollBar1;
        }

        /// <summary>
        /// Maps the frame's active pane to a view position; values not listed fall back to
        /// ViewMain.
        /// </summary>
        private Hnc.Controls.Views.DocumentTabItem.ViewPos GetActivePane()
        {
            Hnc.Controls.Views.DocumentTabItem.ViewPos nViewPos = Hnc.Controls.Views.DocumentTabItem.ViewPos.ViewMain;

            switch (FrameProxy.GetActiveViewPane())
            {
                case (HclAppModule.SheetTabItem.ViewPos.Left):
                    nViewPos = Hnc.Controls.Views.DocumentTabItem.ViewPos.ViewLeft;
                    break;
                case (HclAppModule.SheetTabItem.ViewPos.Main):
                    nViewPos = Hnc.Controls.Views.DocumentTabItem.ViewPos.ViewMain;
                    break;
                case (HclAppModule.SheetTabItem.ViewPos.BottomLeft):
                    nViewPos = Hnc.Controls.Views.DocumentTabItem.ViewPos.ViewBottomLeft;
                    break;
                case (HclAppModule.SheetTabItem.ViewPos.BottomRight):
                    nViewPos = Hnc.Controls.Views.DocumentTabItem.ViewPos.ViewBottomRight;
                    break;
            }

            return nViewPos;
        }

        /// <summary>
        /// Bar 1 means vertical: ViewLeft and ViewBottomLeft use vertical bar 0 and all other
        /// positions bar 1. Any other bar value means horizontal: ViewLeft and ViewMain use
        /// horizontal bar 0 and all others bar 1.
        /// </summary>
        private ScrollBarImpl _GetScrollBar(Hnc.Controls.Views.DocumentTabItem.ViewPos viewPos, int bar)
        {
            ScrollBarImpl scrollbar;
            if (bar == 1)
            {
                if (viewPos == Hnc.Controls.Views.DocumentTabItem.ViewPos.ViewLeft || viewPos == Hnc.Controls.Views.DocumentTabItem.ViewPos.ViewBottomLeft)
                {
                    scrollbar = GetVertScrollBar(0);
                }
                else
                {
                    scrollbar = GetVertScrollBar(1);
                }
            }
            else
            {
                if (viewPos == Hnc.Controls.Views.DocumentTabItem.ViewPos.ViewLeft || viewPos == Hnc.Controls.Views.DocumentTabItem.ViewPos.ViewMain)
                {
                    scrollbar = GetHorizScrollBar(0);
                }
                else
                {
                    scrollbar = GetHorizScrollBar(1);
                }
            }

            return scrollbar;
        }

        /// <summary>
        /// Copies the chosen bar's range into the native scroll info, truncating each value to int,
        /// and always reports success.
        /// </summary>
        public bool GetScrollInfo(Hnc.Controls.Views.DocumentTabItem.ViewPos viewPos, int bar, HclAppModule.ScrollInfo scInfo)
        {
            ScrollBarImpl scrollbar = _GetScrollBar(viewPos, bar);
            ScrollBarInfo scBarInfo = ScrollBarImpl.GetScrollBarInfo(scrollbar);
            scInfo.nMin = (int)scBarInfo.Minimum;
            scInfo.nMax = (int)scBarInfo.Maximum;
            scInfo.nPage = (int)scBarInfo.ViewportSize;
            scInfo.nPos = (int)scBarInfo.Value;
            return true;
        }

        /// <summary>
        /// Applies native scroll info to a bar. A WPF scroll bar's Maximum is its last value, so
        /// the page is subtracted: nMax 100 with nPage 20 gives Maximum 80 and a 20-unit viewport.
        /// A page of 1 leaves the maximum as given.
        /// </summary>
        public void SetScrollInfo(Hnc.Controls.Views.DocumentTabItem.ViewPos viewPos, int bar, HclAppModule.ScrollInfo scInfo)
        {
            ScrollBarImpl scrollbar = _GetScrollBar(viewPos, bar);
            ScrollBarInfo scBarInfo = new ScrollBarInfo();
            scBarInfo.Minimum = scInfo.nMin;
            scBarInfo.Maximum = scInfo.nPage == 1 ? scInfo.nMax : scInfo.nMax - scInfo.nPage;
            scBarInfo.ViewportSize = scInfo.nPage;
            scBarInfo.Value = scInfo.nPos;
            ScrollBarImpl.SetScrollBarInfo(scrollbar, scBarInfo);
        }

        /// <summary>
        /// Index of the first tab marked active, or -1 when there are no tabs or none is active.
        /// </summary>
        public int ActiveTabIndex
        {
            get
            {
                if (Items == null || Items.Count == 0)
                    return -1;
                for (int i = 0; i < Items.Count; i++)
                {
                    if ((Items[i] as HclSheetTabItem).IsActivated)
                        return i;
                }
                return -1;
            }
        }

        /// <summary>
        /// Indexes of all selected tabs in ascending order, hidden tabs included.
        /// </summary>
        public List<int> SelectedTabIndexes
        {
            get
            {
                selectedTabIndexes.Clear();
                if (Items == null)
                    return selectedTabIndexes;
                for (int i = 0; i < Items.Count; i++)
                {
                    if ((Items[i] as HclSheetTabItem).IsSelected)
                        selectedTabIndexes.Add(i);
                }
                return selectedTabIndexes;
            }
        }

        /// <summary>
        /// Split state is read from splitter visibility, which SplitGridRow, SplitGridColumn and
        /// the merge helpers set; UpdatePane compares it with the registered views.
        /// </summary>
        public bool IsRowSplitted
        {
            get
            {
                return ((partRowSplitter != null) && (partRowSplitter.Visibility == Visibility.Visible));
            }
        }

        public bool IsColumnSplitted
        {
            get
            {
                return ((partColumnSplitter != null) && (partColumnSplitter.Visibility == Visibility.Visible));
            }
        }

        /// <summary>
        /// Area available to the panes: the main grid minus the vertical scroll bar column and the
        /// tab row. Reading it needs the template to have been applied.
        /// </summary>
        public Size ViewAreaSize
        {
            get
            {
                viewAreaSize.Width = partMainGrid.ActualWidth - partVertScrollColDef.ActualWidth;
                viewAreaSize.Height = partMainGrid.ActualHeight - partTabRowDef.ActualHeight;
                return viewAreaSize;
            }
        }

        /// <summary>
        /// Set-only: true gives the opposite of the frame's layout direction, false the same. In a
        /// left-to-right frame, true makes this control right-to-left.
        /// </summary>
        public bool SwitchDirection
        {
            set
            {
                if (value)
                {
                    this.FlowDirection = Engine.FrameSite.IsRtlLayout ? FlowDirection.LeftToRight : FlowDirection.RightToLeft;
                }
                else
                {
                    this.FlowDirection = Engine.FrameSite.IsRtlLayout ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
                }
            }
        }

        /// <summary>
        /// Set-only tooltip text; ignored once Dispose has cleared the tooltip.
        /// </summary>
        public string ScrollBarToolTip
        {
            set
            {
                if (scrollToolTip != null)
                {
                    scrollToolTip.Content = value;
                }
            }
        }

        /// <summary>
        /// Sets the text and opens the tooltip if it is closed; with no target, the placement and
        /// offset binding from the last press stay in effect.
        /// </summary>
        public void SetScrollTooltip(string tooltip)
        {
            this.ScrollBarToolTip = tooltip;
            if (scrollToolTip.IsOpen == false)
            {
                OpenScrollToolTip(true, null, false, 0.0d);
            }
        }
        #endregion

        #region private functions

        /// <summary>
        /// Offsets 0 and 1 mean merge; a negative offset means split at half the view height, and
        /// the halved value is written back through ref so callers pass the real position on. A
        /// 600-pixel view with offset -1 splits at 300. On a split the top row gets a fixed pixel
        /// height and the bottom row takes the rest.
        /// </summary>
        private void SplitGridRow(ref int offset)
        {
            GridUnitType topType = GridUnitType.Star;
            if ((offset == 0) || ((offset == 1)))
            { 
                MergeGridRow();
            }
            else
            {
                if (offset < 0)
                    offset = (int)(ViewAreaSize.Height / 2);
                partRowSplitter.Visibility = Visibility.Visible;
                partVertScrollSplitter.Visibility = Visibility.Hidden;
                topType = GridUnitType.Pixel;
            }
            partTopRowDef.Height = new GridLength(offset, topType);
            partBottomRowDef.Height = new GridLength(ViewAreaSize.Height - offset, GridUnitType.Star);
        }

        /// <summary>
        /// Column counterpart of SplitGridRow: the left column gets the fixed width and the right
        /// column stretches.
        /// </summary>
        private void SplitGridColumn(ref int offset)
        {
            GridUnitType leftType = GridUnitType.Star;
            if ((offset == 0) || ((offset == 1)))
            { 
                MergeGridColumn();
            }
            else
            {
                if (offset < 0)
                    offset = (int)(ViewAreaSize.Width / 2);
                partColumnSplitter.Visibility = Visibility.Visible;
                partHorizScrollSplitter.Visibility = Visibility.Hidden;
                leftType = GridUnitType.Pixel;
            }
            partLeftColumnDef.Width = new GridLength(offset, leftType);
            partRightColumnDef.Width = new GridLength(ViewAreaSize.Width - offset, GridUnitType.Star);
        }
        
        /// <summary>
        /// Hides the row splitter, shows the vertical scroll splitter again and gives all height to
        /// the bottom row.
        /// </summary>
        private void MergeGridRow()
        {
            partRowSplitter.Visibility = Visibility.Hidden;
            partVertScrollSplitter.Visibility = Visibility.Visible;
            partTopRowDef.Height = new GridLength(0, GridUnitType.Star);
            partBottomRowDef.Height = new GridLength(ViewAreaSize.Height, GridUnitType.Star);
        }

        /// <summary>
        /// Hides the column splitter, shows the horizontal scroll splitter again and gives all
        /// width to the left column.
        /// </summary>
        private void MergeGridColumn()
        {
            partColumnSplitter.Visibility = Visibility.Hidden;
            partHorizScrollSplitter.Visibility = Visibility.Visible;
            partLeftColumnDef.Width = new GridLength(ViewAreaSize.Width, GridUnitType.Star);
            partRightColumnDef.Width = new GridLength(0, GridUnitType.Star);
        }

        #endregion

        #region public functions
        /// <summary>
        /// Resizes the grid, then reports to the frame by splitter visibility, not by the offset
        /// passed in: OnSplitHorz with the final pixel offset, or OnMergeHorz when the offset led
        /// to a merge.
        /// </summary>
        public void SplitRow(double offset)
        {
            if ((partTopRowDef == null) || (partBottomRowDef == null))
                return;
            int rowOffset = (int)offset;
            SplitGridRow(ref rowOffset);
            if (FrameProxy != null)
            {
                if (IsRowSplitted)
                {
                    FrameProxy.OnSplitHorz(rowOffset);
                }
                else
                {
                    FrameProxy.OnMergeHorz();
                }
            }
        }

        /// <summary>
        /// Column counterpart of SplitRow, reporting OnSplitVert or OnMergeVert.
        /// </summary>
        public void SplitColumn(double offset)
        {
            if ((partLeftColumnDef == null) || (partRightColumnDef == null))
                return;
            int colOffset = (int)offset;
            SplitGridColumn(ref colOffset);
            if (FrameProxy != null)
            {
                if (IsColumnSplitted)
                {
                    FrameProxy.OnSplitVert(colOffset);
                }
                else
                {
                    FrameProxy.OnMergeVert();
                }
            }
        }

        /// <summary>
        /// Merging goes through SplitRow(0) so the frame is told the same way; nothing happens when
        /// no row split is shown.
        /// </summary>
        public void MergeRow()
        {
            if (IsRowSplitted)
                SplitRow(0);
        }

        /// <summary>
        /// A column merge passes 1, the other offset SplitGridColumn treats as a merge.
        /// </summary>
        public void MergeColumn()
        {
            if (IsColumnSplitted)
                SplitColumn(1);
        }

        /// <summary>
        /// Applies a split position without notifying FrameProxy, then brings the hosted views in
        /// line through UpdatePane. Zero or a value beyond the view area merges, and a negative
        /// value splits in the middle; SetSplitPos(0, 250) merges the columns and splits the rows
        /// at 250.
        /// </summary>
        public void SetSplitPos(int x, int y)
        {
            if ((x == 0) || (x > ViewAreaSize.Width))
                MergeGridColumn();
            else
                SplitGridColumn(ref x);
            if ((y == 0) || (y > ViewAreaSize.Height))
                MergeGridRow();
            else
                SplitGridRow(ref y);
            UpdatePane();
        }

        /// <summary>
        /// With a column split already present a row split needs two new panes; otherwise it adds
        /// one new pane at ViewLeft.
        /// </summary>
        public void SplitRowView()
        {
            if (GetView(ViewPos.ViewBottomRight) != null)
            {
                CreatePane(ViewPos.ViewLeft);
                CreatePane(ViewPos.ViewBottomLeft);
            }
            else
            {
                CreatePane(ViewPos.ViewLeft);
            }
        }

        /// <summary>
        /// With a row split present, the existing ViewLeft host moves to ViewBottomLeft, new hosts
        /// fill ViewLeft and ViewRight, and MainView moves to ViewBottomRight. Otherwise one new
        /// host fills ViewRight and MainView moves to ViewBottomRight.
        /// </summary>
        public void SplitColumnView()
        {
            if (GetView(ViewPos.ViewLeft) != null)
            {
                HclViewHost oldView = GetView(ViewPos.ViewLeft) as HclViewHost;
                CreatePane(ViewPos.ViewLeft);
                CreatePane(ViewPos.ViewRight);
                SetView(ViewPos.ViewBottomLeft, oldView);
                SetView(ViewPos.ViewBottomRight, MainView);
            }
            else
            {
                CreatePane(ViewPos.ViewRight);
                SetView(ViewPos.ViewBottomRight, MainView);
            }
        }

        /// <summary>
        /// Removes the panes a row split added: ViewLeft, plus ViewBottomLeft when a column split
        /// exists.
        /// </summary>
        public void MergeRowView()
        {
            if (GetView(ViewPos.ViewBottomRight) != null)
            {
                RemoveView(ViewPos.ViewLeft);
                RemoveView(ViewPos.ViewBottomLeft);
            }
            else
            {
                RemoveView(ViewPos.ViewLeft);
            }
        }

        /// <summary>
        /// With a row split, keeps the ViewBottomLeft host, removes every view in the first four
        /// positions, then puts the kept host back at ViewLeft and MainView at ViewMain. Without
        /// one, clears ViewMain and ViewBottomRight and registers MainView at ViewMain again.
        /// </summary>
        public void MergeColumnView()
        {
            if (GetView(ViewPos.ViewLeft) != null)
            {
                HclViewHost oldView = GetView(ViewPos.ViewBottomLeft) as HclViewHost;
                {
                    for (int pos = 0; pos < 4; pos++)
                    {
                        HclViewHost nativeView = GetView((ViewPos)pos) as HclViewHost;
                        if (nativeView != null)
                        {
                            RemoveView((ViewPos)pos);
                        }
                    }
                }
                SetView(ViewPos.ViewLeft, oldView);
                SetView(ViewPos.ViewMain, MainView);
            }
            else
            {
                RemoveView(ViewPos.ViewMain);
                RemoveView(ViewPos.ViewBottomRight);
                SetView(ViewPos.ViewMain, MainView);
            }
        }

        #region private method

        /// <summary>
        /// Replaces any view at the position with a new host bound to the frame proxy; the replaced
        /// host is removed from the grid but not disposed here.
        /// </summary>
        private void CreatePane(ViewPos pos)
        {
            if (GetView(pos) != null)
            {
                RemoveView(pos);
            }
            HclViewHost nativeView = new HclViewHost(FrameProxy, pos);
            SetView(pos, nativeView);
        }
        #endregion

        /// <summary>
        /// A row split counts as registered when ViewLeft holds a view, a column split when
        /// ViewBottomRight does; each disagreement with the visible splitters is resolved by
        /// creating or removing panes, rows first.
        /// </summary>
        public void UpdatePane()
        {
            bool isSplitRow = (GetView(ViewPos.ViewLeft) != null) ? true : false;
            bool isSplitColumn = (GetView(ViewPos.ViewBottomRight) != null) ? true : false;

            if (IsRowSplitted != isSplitRow)
            {
                if (IsRowSplitted)
                {
                    SplitRowView();
                }
                else
                {
                    MergeRowView();
                }
            }

            if (IsColumnSplitted != isSplitColumn)
            {
                if (IsColumnSplitted)
                {
                    SplitColumnView();
                }
                else
                {
                    MergeColumnView();
                }
            }
        }
        #endregion

        /// <summary>
        /// Activates the sheet whose index the clicked entry stores in Id, deselecting the others,
        /// and closes the submenu. Nothing happens when the proxy forbids changing the active
        /// sheet.
        /// </summary>
        private void gotoMenuItem_Clicked(object sender, EventArgs e)
        {
            if (!HclAppModule.HclUtilProxy.IsChangeActiveSheet())
                return;
            Hnc.Controls.Widgets.Button menu = sender as Hnc.Controls.Widgets.Button;
            if (menu == null)
            {
                return;
            }

            GetTabAt(int.Parse(menu.Id));
            OnActiveTabChanged(int.Parse(menu.Id), true);
            partGoto.IsSubmenuOpen = false;
        }

        /// <summary>
        /// Handles every button press on a tab, and each press starts the 200 ms drag delay. A
        /// plain left double-click renames, Ctrl+click toggles selection of an inactive tab,
        /// Shift+click selects from the active to the clicked tab, and a plain click activates; a
        /// right click activates and opens the context menu.
        /// </summary>
        private void TabHolder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!HclAppModule.HclUtilProxy.IsChangeActiveSheet())
                return;
            if (dragStartDelayTimer.Enabled == false)
            {
                IsValidCopyMove = false;
                dragStartDelayTimer.Start();
            }

            HclSheetTabItem item = sender as HclSheetTabItem;
            int idx = Items.IndexOf(sender);
            // The sender must still be one of the items; presses on a tab no longer in the
            // collection are ignored.
            if (idx < 0 || idx > (Items.Count - 1))
            {
                return;
            }
            if (e.LeftButton == MouseButtonState.Pressed &&
                e.ClickCount == 2 &&
                Keyboard.Modifiers == ModifierKeys.None)
            {
                OnTabDoubleClicked(ActiveTabIndex);
                e.Handled = true;
                return;
            }
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    if (!item.IsActivated)
                    {
                        OnSelectedTabChanged(idx, !item.IsSelected);
                        UpdateSheetTab();
                    }
                }
                else if (Keyboard.Modifiers == ModifierKeys.Shift)
                {
                    // The bounds are swapped so idx is the lower one; with tab 1 active,
                    // Shift+click on tab 4 selects tabs 1 to 4 and deselects all others.
                    int active = ActiveTabIndex;
                    if (active < idx)
                    {
                        int tmp = idx;
                        idx = active;
                        active = tmp;
                    }
                    for (int i = 0; i < Items.Count; ++i)
                    {
                        OnSelectedTabChanged(i, (i >= idx) && (i <= active));
                    }
                    UpdateSheetTab();
                }
                else
                {
                    // The clicked tab becomes active, and UnselectOthers decides whether the rest
                    // of the selection is dropped.
                    OnActiveTabChanged(idx, UnselectOthers(item));
                    ScrollToActivatedTab(idx);
                }
            }
            if (e.RightButton == MouseButtonState.Pressed)
            {
                OnActiveTabChanged(idx, UnselectOthers(item));
                OnTabContextMenu(idx);
            }
        }

        /// <summary>
        /// Returns true when other selections should be dropped: when the clicked tab is not
        /// selected, or when every tab is selected and the clicked one is not active. With tabs 0
        /// and 1 selected out of 3 and tab 0 active, clicking tab 1 keeps the group, while clicking
        /// tab 2 drops it.
        /// </summary>
        private bool UnselectOthers(HclSheetTabItem active)
        {
            bool isAllSelected = true;
            foreach (HclSheetTabItem item in Items)
            {
                if (!item.IsSelected)
                {
                    isAllSelected = false;
                    break;
                }
            }

            return (isAllSelected && !active.IsActivated) || !active.IsSelected;
        }

        /// <summary>
        /// Sets the navigation buttons from the scroll position: First and Prev are disabled at the
        /// left end, Last and Next once the offset reaches the scrollable width, which includes a
        /// strip that cannot scroll. The offset is remembered for later restoring.
        /// </summary>
        private void partTabScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (partTabScrollViewer == null || partFirst == null || partPrev == null || partNext == null || partLast == null)
                return;
            
            if (partTabScrollViewer.HorizontalOffset == 0)
            {
                partFirst.IsEnabled = false;
                partPrev.IsEnabled = false;
            }
            else
            {
                partFirst.IsEnabled = true;
                partPrev.IsEnabled = true;
            }

            if (partTabScrollViewer.ScrollableWidth <= partTabScrollViewer.HorizontalOffset)
            {
                partLast.IsEnabled = false;
                partNext.IsEnabled = false;
            }
            else
            {
                partLast.IsEnabled = true;
                partNext.IsEnabled = true;
            }
            lastHorizOffset = partTabScrollViewer.HorizontalOffset;
        }

        /// <summary>
        /// Last offset seen by ScrollChanged; restored after the viewer resizes and after a tab is
        /// appended.
        /// </summary>
        private double lastHorizOffset = 0.0d;
        private void partTabScrollViewer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (partTabScrollViewer == null)
                return;
            partTabScrollViewer.ScrollToHorizontalOffset(lastHorizOffset);
        }

        private void partFirst_Click(object sender, RoutedEventArgs e)
        {
            if (partTabScrollViewer == null)
                return;
            partTabScrollViewer.ScrollToLeftEnd();
        }

        private void partPrev_Click(object sender, RoutedEventArgs e)
        {
            if (partTabScrollViewer == null)
                return;
            ScrollToPrevSheet();
        }

        private void partNext_Click(object sender, RoutedEventArgs e)
        {
            if (partTabScrollViewer == null)
                return;
            ScrollToNextSheet();
        }

        private void partLast_Click(object sender, RoutedEventArgs e)
        {
            if (partTabScrollViewer == null)
                return;
            partTabScrollViewer.ScrollToRightEnd();
        }

        /// <summary>
        /// Adding a sheet is blocked by the active-sheet check and by workbook protection before
        /// OnAddSheetClicked applies its own checks.
        /// </summary>
        private void partAddSheet_Click(object sender, RoutedEventArgs e)
        {
            if (!HclAppModule.HclUtilProxy.IsChangeActiveSheet())
                return;
            if (!DocProxy.GetEnableBookProtection())
            {
                OnAddSheetClicked();
            }
        }
        #region Sheet navigation related

        /// <summary>
        /// Moves the strip toward the active tab with a 15-pixel margin, summing tab widths to find
        /// its span. A tab starting inside the left margin is scrolled to 15 pixels before its
        /// start; one reaching the right margin moves the strip by one tab width. With tabs 80
        /// wide, a 200-wide viewport at offset 0 and active tab 3 spanning 240 to 320, the strip
        /// moves to 80. The last tab, and any zero-width tab, scrolls to the right end.
        /// </summary>
        public void ScrollToActivatedTab(int active)
        {
            if (active == -1 || partTabScrollViewer == null)
                return;
            double activeHorizontalOffset = 0.0;
            double activeWidth = (Items[active] as HclSheetTabItem).ActualWidth;
            for (int i = 0; i < active; i++)
            {
                activeHorizontalOffset += (Items[i] as HclSheetTabItem).ActualWidth;
            }

            double currentOffset = partTabScrollViewer.HorizontalOffset;
            double currentOffsetRight = partTabScrollViewer.HorizontalOffset + partTabScrollViewer.ViewportWidth;
            double activeOffsetRight = activeHorizontalOffset + (Items[active] as HclSheetTabItem).ActualWidth;

            if (activeHorizontalOffset == activeOffsetRight)
            {
                partTabScrollViewer.ScrollToRightEnd();
            }

            // Nothing moves when the tab lies inside the viewport with more than 15 pixels to
            // spare on both sides.
            if (activeHorizontalOffset > currentOffset + 15 && activeOffsetRight < currentOffsetRight - 15)
            {
                //active tab area
            }
            else if (activeHorizontalOffset <= currentOffset + 15)
            {
                partTabScrollViewer.ScrollToHorizontalOffset(activeHorizontalOffset - 15);
            }
            else if (activeOffsetRight >= currentOffsetRight - 15)
            {
                if (active + 1 != Items.Count)
                    partTabScrollViewer.ScrollToHorizontalOffset(currentOffset + activeWidth);
            }

            if (active + 1 == Items.Count)
            {
                partTabScrollViewer.ScrollToRightEnd();   //horizOffset+activeWidth 를 계산하지 않고 그냥 scroll to end
            }

            // Stores the offset read before scrolling; ScrollChanged replaces it once the viewer
            // has moved.
            lastHorizOffset = currentOffset;
        }

        /// <summary>
        /// Returns the tab whose span contains the current scroll offset, or the last tab when none
        /// does; tabs 80 wide at offset 100 give index 1.
        /// </summary>
        private int GetViewingTabIndex()
        {
            double horizTabItemOffset = 0;
            double horizTabItemOffsetOfFollowedTab = 0;
            double tabAreaCurrentHorizOffset = partTabScrollViewer.HorizontalOffset;
            for (int idx = 0; idx < Items.Count - 1; idx++)
            {
                horizTabItemOffset = GetTabHorizontalOffset(idx);
                horizTabItemOffsetOfFollowedTab = GetTabHorizontalOffset(idx + 1);
                if (horizTabItemOffset <= tabAreaCurrentHorizOffset && tabAreaCurrentHorizOffset < horizTabItemOffsetOfFollowedTab)
                {
                    return idx;
                }
            }

            return Items.Count - 1;
        }

        /// <summary>
        /// Sum of the widths of the tabs before the given index, after clamping the index into
        /// range, so collapsed tabs add nothing; with at most one tab the result is 0.
        /// </summary>
        private double GetTabHorizontalOffset(int tabIndex)
        {
            if (Items.Count <= 1)
            {
                return 0;
            }

            if (tabIndex < 0)
            {
                tabIndex = 0;
            }
            else if (tabIndex > Items.Count - 1)
            {
                tabIndex = Items.Count - 1;
            }

            double retVal = 0;
            HclSheetTabItem tabItem = null;
            for (int idx = 0; idx < tabIndex; idx++)
            {
                tabItem = GetTabAt(idx);
                if (tabItem != null)
                {
                    retVal += tabItem.ActualWidth;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Scrolls to the start of the tab before the one at the current offset, and clamping turns
        /// index -1 into 0; tabs 80 wide at offset 100 move to 0.
        /// </summary>
        private void ScrollToPrevSheet()
        {
            if (Items.Count < 2)
            {
                return;
            }

            double posX = GetTabHorizontalOffset(GetViewingTabIndex() - 1);
            partTabScrollViewer.ScrollToHorizontalOffset(posX);
        }

        /// <summary>
        /// Scrolls to the start of the tab after the one at the current offset; tabs 80 wide at
        /// offset 100 move to 160, and an index past the end is clamped to the last tab.
        /// </summary>
        private void ScrollToNextSheet()
        {
            if (Items.Count < 2)
            {
                return;
            }

            double posX = GetTabHorizontalOffset(GetViewingTabIndex() + 1);
            partTabScrollViewer.ScrollToHorizontalOffset(posX);
        }
        #endregion

        #region Sheet Tab Manage functions
        private HclSheetTabItem GetTabAt(int index)
        {
            return Items.GetItemAt(index) as HclSheetTabItem;
        }

        /// <summary>
        /// New tabs are appended with their index and caption, and their mouse handlers drive
        /// activation, selection and dragging. The remembered scroll offset is reapplied
        /// afterwards.
        /// </summary>
        private HclSheetTabItem AddTab(string caption)
        {
            HclSheetTabItem tabItem = new HclSheetTabItem(Items.Count, caption);

            // attach tab item events
            tabItem.MouseDown += new MouseButtonEventHandler(TabHolder_MouseDown);
            tabItem.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(TabHolder_PreviewMouseLeftButtonDown);
            tabItem.PreviewMouseMove += new MouseEventHandler(TabHolder_PreviewMouseMove);
            tabItem.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(TabHolder_PreviewMouseLeftButtonUp);

            Items.Insert(Items.Count, tabItem);

            if (partTabScrollViewer != null)
                partTabScrollViewer.ScrollToHorizontalOffset(lastHorizOffset);
            return tabItem;
        }

        /// <summary>
        /// Detaches the same four handlers AddTab attached, then removes the item.
        /// </summary>
        private void RemoveTab(int index)
        {
            HclSheetTabItem tabItem = Items.GetItemAt(index) as HclSheetTabItem;
            tabItem.MouseDown -= new MouseButtonEventHandler(TabHolder_MouseDown);
            tabItem.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(TabHolder_PreviewMouseLeftButtonDown);
            tabItem.PreviewMouseMove -= new MouseEventHandler(TabHolder_PreviewMouseMove);
            tabItem.PreviewMouseLeftButtonUp -= new MouseButtonEventHandler(TabHolder_PreviewMouseLeftButtonUp);
            Items.RemoveAt(index);
        }

        #endregion
        /// <summary>
        /// Registers a host at a pane position and puts it in that position's grid cell: ViewLeft
        /// row 0 column 0, ViewBottomLeft row 0 column 2, ViewRight row 2 column 0, ViewBottomRight
        /// row 2 column 2. The host is first detached from its current parent, since a WPF element
        /// can have only one, and finally gets the cached scroll adapter for the position.
        /// </summary>
        public void SetView(ViewPos viewPos, HclViewHost view)
        {
            int iRow = -1;
            int iColumn = -1;

            if (viewPos == ViewPos.ViewLeft)
            {
                iRow = 0;
                iColumn = 0;
            }
            else if (viewPos == ViewPos.ViewBottomLeft)
            {
                iRow = 0;
                iColumn = 2;
            }
            else if (viewPos == ViewPos.ViewRight)
            {
                iRow = 2;
                iColumn = 0;
            }
            else if (viewPos == ViewPos.ViewBottomRight)
            {
                iRow = 2;
                iColumn = 2;
            }

            Grid.SetRow(view, iRow);
            Grid.SetColumn(view, iColumn);

            DependencyObject nativeParent = VisualTreeHelper.GetParent(view);
            if (nativeParent is Panel)
            {
                (nativeParent as Panel).Children.Remove(view);
            }
            else if (nativeParent is ContentControl)
            {
                (nativeParent as ContentControl).Content = null;
            }
            else if (nativeParent is Decorator)
            {
                (nativeParent as Decorator).Child = null;
            }

            // Before the template is applied the host waits in viewHost for OnApplyTemplate.
            if (partMainGrid != null)
                partMainGrid.Children.Add(view);
            else
                viewHost = view;

            nativeViews.Add(viewPos, view);
            view.SetViewScroll(GetViewScroll(viewPos));
        }
        /// <summary>
        /// Returns null for a position with no registered view.
        /// </summary>
        public FrameworkElement GetView(ViewPos viewPos)
        {
            FrameworkElement view = null;
            nativeViews.TryGetValue(viewPos, out view);
            return view;
        }

        /// <summary>
        /// Removes the host from the grid and the dictionary without disposing it; positions not
        /// registered are ignored.
        /// </summary>
        public void RemoveView(ViewPos viewPos)
        {
            if (!nativeViews.ContainsKey(viewPos))
            {
                return;
            }
            partMainGrid.Children.Remove(nativeViews[viewPos]);
            nativeViews.Remove(viewPos);
        }

        /// <summary>
        /// Creates the adapter for a position on first request and returns the same one afterwards.
        /// </summary>
        public HclViewScroll GetViewScroll(ViewPos viewPos)
        {
            HclViewScroll viewScroll = null;
            viewScrolls.TryGetValue(viewPos, out viewScroll);
            if (viewScroll == null)
            {
                viewScroll = new HclViewScroll(this, viewPos);
                viewScrolls.Add(viewPos, viewScroll);
            }
            return viewScroll;
        }

        /// <summary>
        /// Switches between the live hosted views and a screenshot of the main grid. Hiding shows
        /// partOverlappedImage filled by CaptureMainGrid; showing hides the image and makes every
        /// registered view visible again. Calls that would not change the state do nothing.
        /// </summary>
        public void EnableNativeViews(bool enable)
        {
            if (!enable && isEnableNativeViews)
            {
                foreach (FrameworkElement view in nativeViews.Values)
                {
                    view.Visibility = Visibility.Hidden;
                }

                partOverlappedImage.Source = CaptureMainGrid();
                partOverlappedImage.Visibility = Visibility.Visible;

                isEnableNativeViews = false;
            }
            else if (enable && !isEnableNativeViews)
            {
                partOverlappedImage.Visibility = Visibility.Hidden;

                foreach (FrameworkElement view in nativeViews.Values)
                {
                    view.Visibility = Visibility.Visible;
                }

                isEnableNativeViews = true;
            }
        }

        /// <summary>
        /// partMainGrid의 크기만큼을 캡쳐해서 BitmapSource로 만들어줌
        /// </summary>
        /// <returns></returns>
        private BitmapSource CaptureMainGrid()
        {
            // Returns null until the template's grid and tab row are available.
            if (partMainGrid == null || partTabRowDef == null)
                return null;

            // The bitmap covers the grid's full width and the view area height, leaving out the
            // tab row.
            using (System.Drawing.Bitmap dstImage = new System.Drawing.Bitmap((int)partMainGrid.ActualWidth, (int)ViewAreaSize.Height,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(dstImage))
                {
                    // In a right-to-left grid the point (0, 0) maps to the right edge on screen,
                    // so the width is subtracted to reach the left edge.
                    Point p = partMainGrid.PointToScreen(new Point(0, 0));
                    if (partMainGrid.FlowDirection == FlowDirection.RightToLeft)
                        p.X = p.X - partMainGrid.ActualWidth;
                    graphics.CopyFromScreen((int)p.X, (int)p.Y, 0, 0, dstImage.Size);

                    // The HBITMAP from GetHbitmap is deleted once the BitmapSource has been made
                    // from it, releasing the GDI handle.
                    IntPtr hBitmap = dstImage.GetHbitmap();
                    BitmapSource bitmapSource = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero,
                                                                                      Int32Rect.Empty,
                                                                                      BitmapSizeOptions.FromEmptyOptions());
                    Hnc.Controls.Native.NativeMethods.DeleteObject(hBitmap);
                    return bitmapSource;
                }
            }
        }

        /// <summary>
        /// Lays out the bottom row from the two flags. The tab column's last nonzero width is saved
        /// in tabAreaWidth and reused as its star weight when the tab area is shown again; with
        /// both flags off the row collapses to zero height.
        /// </summary>
        private void UpdateVisibleTabAreaAndHorizScrollBar()
        {
            if (partTabAreaColDef.ActualWidth > 0)
                tabAreaWidth = partTabAreaColDef.ActualWidth;

            if (enableTabArea || visibleHorizScrollBar)
            {
                if (enableTabArea)
                {
                    partTabAreaColDef.Width = new GridLength(tabAreaWidth, GridUnitType.Star);
                }
                else
                {
                    partTabAreaColDef.Width = new GridLength(0, GridUnitType.Star);
                }

                // Without scroll bars the tab area border spans three columns to take their space,
                // and the tab area splitter shows only when both tabs and scroll bars are visible.
                if (enableTabArea && !visibleHorizScrollBar)
                {
                    partLeftTabAndScrollBarArea.SetValue(Grid.ColumnSpanProperty, 3);
                }
                else
                {
                    partLeftTabAndScrollBarArea.SetValue(Grid.ColumnSpanProperty, 1);
                }

                if (enableTabArea && visibleHorizScrollBar)
                {
                    partTabAreaSplitter.Visibility = Visibility.Visible;
                }
                else
                {
                    partTabAreaSplitter.Visibility = Visibility.Hidden;
                }

                // Showing the scroll bars restores the first bar's ratio-based width; hiding them
                // zeroes that column and lets the splitter column size to its content.
                if (visibleHorizScrollBar)
                {
                    partHorizScrollBar1Border.Visibility = Visibility.Visible;
                    RecalcHorizScrollBar();
                    partHorizScrollSplitterColDef.Width = new GridLength(0, GridUnitType.Star);
                    partHorizScrollBar2Border.Visibility = Visibility.Visible;
                }
                else
                {
                    partHorizScrollBar1Border.Visibility = Visibility.Hidden;
                    partHorizScrollBar1ColDef.Width = new GridLength(0, GridUnitType.Star);
                    partHorizScrollSplitterColDef.Width = new GridLength(1, GridUnitType.Auto);
                    partHorizScrollBar2Border.Visibility = Visibility.Hidden;
                }
                partTabRowDef.Height = new GridLength(1, GridUnitType.Auto);
            }
            else
            {
                partTabRowDef.Height = new GridLength(0, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Auto width when shown, zero when hidden; skipped before the template is applied.
        /// </summary>
        private void UpdateVisibleVertScrollBar()
        {
            if (partVertScrollColDef != null)
            {
                if (visibleVertScrollBar)
                {
                    partVertScrollColDef.Width = new GridLength(1, GridUnitType.Auto);
                }
                else
                {
                    partVertScrollColDef.Width = new GridLength(0, GridUnitType.Star);
                }
            }
        }

        /// <summary>
        /// Positions the split preview lines while a scroll or cross splitter is dragged. The
        /// column line's X is the drag offset minus the right pane width, clamped between minus the
        /// view width and 0; the row line's Y is the top pane height plus the drag offset, clamped
        /// to the view height. With no split, a 200-pixel downward drag gives Y 200. Hiding both
        /// lines shows the hosted views again.
        /// </summary>
        private void ShowPreviewLine(bool isShow, double horizOffset, double vertOffset)
        {
            if (isShow)
            {
                EnableNativeViews(false);

                double colX = horizOffset - partRightColumnDef.ActualWidth;
                double rowY = partTopRowDef.ActualHeight + vertOffset;

                if (colX > 0)
                {
                    colX = 0;
                }
                else if (colX < -ViewAreaSize.Width)
                {
                    colX = -ViewAreaSize.Width;
                }

                if (rowY < 0)
                {
                    rowY = 0;
                }
                else if (rowY > ViewAreaSize.Height)
                {
                    rowY = ViewAreaSize.Height;
                }

                if (partVertScrollSplitter.IsDragging)
                {
                    rowSplitPreviewLineTT.Y = rowY;
                    partRowSplitPreviewLine.Visibility = Visibility.Visible;
                }
                else if (partHorizScrollSplitter.IsDragging)
                {
                    colSplitPreviewLineTT.X = colX;
                    partColumnSplitPreviewLine.Visibility = Visibility.Visible;
                }
                else if (partCrossSplitter.IsDragging)
                {
                    colSplitPreviewLineTT.X = colX;
                    rowSplitPreviewLineTT.Y = rowY;
                    partColumnSplitPreviewLine.Visibility = Visibility.Visible;
                    partRowSplitPreviewLine.Visibility = Visibility.Visible;
                }
            }
            else
            {
                partRowSplitPreviewLine.Visibility = Visibility.Hidden;
                partColumnSplitPreviewLine.Visibility = Visibility.Hidden;
                EnableNativeViews(true);
            }
        }

        /// <summary>
        /// Opening attaches the tooltip to the bar's track, left of vertical bars and above
        /// horizontal ones, and binds its offset to the decrease repeat button's length, which
        /// grows with the thumb's distance from the track start, so the tooltip follows the thumb.
        /// It opens only with non-empty text, and closing also clears the text.
        /// </summary>
        private void OpenScrollToolTip(bool isOpen, ScrollBarImpl target, bool vert, double offset)
        {
            if (scrollToolTip == null)
                return;
            if (isOpen)
            {
                if (target != null)
                {
                    scrollToolTip.PlacementTarget = target.Track;

                    if (vert)
                        scrollToolTip.Placement = PlacementMode.Left;
                    else
                        scrollToolTip.Placement = PlacementMode.Top;
                    System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
                    binding.Source = target.Track.DecreaseRepeatButton;
                    binding.Mode = System.Windows.Data.BindingMode.OneWay;
                    if (vert)
                    {
                        binding.Path = new PropertyPath("ActualHeight");
                        scrollToolTip.SetBinding(System.Windows.Controls.ToolTip.VerticalOffsetProperty, binding);
                    }
                    else
                    {
                        binding.Path = new PropertyPath("ActualWidth");
                        scrollToolTip.SetBinding(System.Windows.Controls.ToolTip.HorizontalOffsetProperty, binding);
                    }
                }

                if (!string.IsNullOrEmpty(scrollToolTip.Content as string))
                    scrollToolTip.IsOpen = true;
            }
            else
            {
                scrollToolTip.Content = null;
                scrollToolTip.IsOpen = false;
            }
        }

        /// <summary>
        /// Rebuilds the goto submenu with one entry per visible sheet. Each entry stores its tab
        /// index as a string in Id, which gotoMenuItem_Clicked parses back, and the active sheet's
        /// entry is checked. From 15 tabs on, hidden ones included, the submenu keeps a fixed
        /// width.
        /// </summary>
        private void UpdateGotoSubMenu()
        {
            if (Items == null || partGoto == null)
            {
                return;
            }

            partGoto.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                HclSheetTabItem item = GetTabAt(i);
                if (item != null && DocProxy.IsVisibleSheet(i))
                {
                    Hnc.Controls.Widgets.Button btn = new Hnc.Controls.Widgets.Button(Engine);

                    btn.Caption = item.Caption;
                    btn.Parent = partGoto;
                    btn.Id = i.ToString();
                    if (btn.Id == ActiveTabIndex.ToString())
                    {
                        btn.IsChecked = true;
                    }
                    else
                    {
                        btn.IsChecked = false;
                    }
                    btn.ContainerType = Hnc.Controls.ContainerType.TabPaneMenu;
                    btn.Commanding += new EventHandler(gotoMenuItem_Clicked);
                    partGoto.Add(btn);
                }
            }
            if (Items.Count >= 15)
            {
                partGoto.SubmenuResizeType = Hnc.Controls.Widgets.ResizeType.WidthFix;
            }
            else
            {
                partGoto.SubmenuResizeType = Hnc.Controls.Widgets.ResizeType.None;
            }

            partGoto.IsClearedForMeasure = true;
        }

        /// <summary>
        /// Stacks tabs so each visible tab lies above the one after it, with the active tab on top;
        /// three visible tabs with tab 1 active get Z indexes 3, 4 and 1.
        /// </summary>
        private void UpdateVisibleSheetTabOverlay()
        {
            int iDefZIndex = Items.Count;
            int iActivatedZIndex = iDefZIndex + 1;

            foreach (HclSheetTabItem item in Items)
            {
                if (item.Visibility == Visibility.Visible)
                {
                    item.ZIndex = iDefZIndex;
                    iDefZIndex--;
                }

                if (item.IsActivated)
                {
                    item.ZIndex = iActivatedZIndex;
                }
            }
        }

        #region Variables

        /// <summary>
        /// Set by a left press on a tab and cleared on release or by Escape during a drag.
        /// </summary>
        private bool isMouseDown = false;

        /// <summary>
        /// Drag cursors loaded in the constructor; a cursor stays null when its file does not
        /// exist.
        /// </summary>
        private Cursor copyDocCursor;
        private Cursor copyDocsCursor;
        private Cursor moveDocCursor;
        private Cursor moveDocsCursor;
        private Cursor prohibitedCursor;

        /// <summary>
        /// Insertion marker over the tab panel; null if the panel had no adorner layer.
        /// </summary>
        private TabDragFeedbackAdorner dragFeedbackAdorner;
        private System.Timers.Timer dragScrollingTimer = null;
        private System.Timers.Timer dragStartDelayTimer = null;

        /// <summary>
        /// Insert position computed by OnDragOver, from 0 up to the tab count; -1 until a tab is
        /// hovered in the current drag.
        /// </summary>
        private int dropTargetIndex = -1;

        /// <summary>
        /// Star weight given back to the tab area column when it is shown again; 1 until a nonzero
        /// width has been seen.
        /// </summary>
        private double tabAreaWidth = 1;

        #endregion
    }

    #endregion
}
