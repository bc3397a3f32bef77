/*
 * Shows a list of text lines in a WPF DataGrid and splits each line into columns, either at
 * delimiter characters or at fixed-width break positions, then lets the user pick a data format
 * for each column. SetTextInfos loads the rows and calls RecalcColumns, which rebuilds the columns
 * for the current ViewMode by filling each TextInfo.TextArr with cells that column n shows through
 * the binding path TextArr[n]. Changing ViewMode goes through OnViewModeChanged, and the
 * delimiter, bunch and merge setters re-split only while in Delimited mode. Fixed-width breaks are
 * kept in BreakLines as half-width cell counts and turned into pixels with fixedWidth. IsEventLock
 * stops the selection handlers from re-entering each other while column selection is applied.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Hcl.Widgets;
using Hnc.Controls;
using Hnc.Controls.Native;
using System.Windows.Media;

namespace Hcl.Native
{
    public sealed class TextToColumnsImpl : DataGrid, IDisposable, Hnc.Controls.Widgets.IEventLocker
    {
        #region 전역변수 -----

        private const char delimiterTab = '\t';
        private const char delimiterSemicolon = ';';
        private const char delimiterComma = ',';
        private const char delimiterSpace = ' ';
        /// <summary>
        /// Candidate quote characters for a bunched field; GetDelimiterText picks one by indexing
        /// this array with the numeric value of BunchType.
        /// </summary>
        private char[] bunch = { '"', '\'' };
        private DelimiterType delimiterType = DelimiterType.Tab;
        /// <summary>
        /// Extra delimiter used when DelimiterType includes Etc; while null it never matches any
        /// character.
        /// </summary>
        private char? delimiterEtc = null;
        /// <summary>
        /// Pixels per half-width character cell, used to turn BreakLines positions into pixel
        /// widths; InitFixedWidthFontInfos sets it from the culture and OnApplyTemplate passes it
        /// to the scroll viewer.
        /// </summary>
        private int fixedWidth = 6;

        private ScrollViewerEx partScrollViewer;
        private ScrollBarImpl partVScrollBar;
        /// <summary>
        /// Bound as ItemsSource once in SetTextInfos and then only cleared and refilled, so the
        /// grid keeps the same collection instance.
        /// </summary>
        private ObservableCollection<TextInfo> rows;
        /// <summary>
        /// Per-column pixel widths: in delimited splitting, the widest measured cell of each
        /// column; in fixed-width format mode, the gap between consecutive break lines times
        /// fixedWidth.
        /// </summary>
        private List<double> widthList = new List<double>();

        #endregion

        /// <summary>
        /// Data format chosen for each column by display index; grown on demand with Standard by
        /// GetDataFormatType and SetDataFormatType.
        /// </summary>
        private List<DataFormatType> columnTypes;

        public static readonly DependencyProperty ViewModeProperty
            = DependencyProperty.Register("ViewMode"
                , typeof(ViewMode)
                , typeof(TextToColumnsImpl)
                , new PropertyMetadata(ViewMode.Base, OnViewModeChanged));

        private DataType dataType;

        private bool isReDelimiterToOne;
        /// <summary>
        /// Total row count of the source, read by OnApplyTemplate to size the vertical scroll bar
        /// against the rows actually loaded.
        /// </summary>
        public int mTotalRows = 0;
        private BunchType bunchType;
        private bool disposed;

        public static readonly DependencyProperty BreakLinesProperty
            = DependencyProperty.Register("BreakLines"
                , typeof(ObservableCollection<int>)
                , typeof(TextToColumnsImpl));

        /// <summary>
        /// Points the default style key at this type so the grid takes its own template, which
        /// supplies the DG_ScrollViewer part that OnApplyTemplate looks up.
        /// </summary>
        static TextToColumnsImpl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextToColumnsImpl), new FrameworkPropertyMetadata(typeof(TextToColumnsImpl)));
        }

        /// <summary>
        /// Engine must be assigned before InitFixedWidthFontInfos and any column creation, because
        /// both read PathManager or StringManager from it.
        /// </summary>
        public TextToColumnsImpl(Engine engine)
        {
            Engine = engine;

            this.AutoGenerateColumns = false;
            this.CanUserResizeColumns = false;
            this.CanUserResizeRows = false;
            this.CanSelectMultipleItems = true;
            this.HeadersVisibility = DataGridHeadersVisibility.Row;

            // Sets ViewMode to Base and the delimiter defaults; rows are still null here, which
            // works because the delimiter setters only re-split while ViewMode is Delimited.
            InitTextToColumns();
            InitFixedWidthFontInfos(this.Engine.PathManager.CultureName);
            LayoutUpdated += TextToColumnsImpl_LayoutUpdated;
            SelectedCellsChanged += TextToColumnsImpl_SelectedCellsChanged;

            columnTypes = new List<DataFormatType>();
        }

        #region private event handler ----------

        /// <summary>
        /// Remembers which column holds the current cell while choosing data formats, so the layout
        /// handler can restore that column's selection later.
        /// </summary>
        void TextToColumnsImpl_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            if (this.ViewMode != ViewMode.SetDataFormat || this.rows == null || this.CurrentCell.Column == null)
                return;

            selectedColIdx = this.CurrentCell.Column.DisplayIndex;
        }

        /// <summary>
        /// After every layout pass in format mode with nothing selected, selects the remembered
        /// column again; if the column count has shrunk below it, falls back to column 0.
        /// </summary>
        void TextToColumnsImpl_LayoutUpdated(object sender, EventArgs e)
        {
            if (this.ViewMode != ViewMode.SetDataFormat || this.rows == null || this.SelectedCells.Count != 0 || IsEventLock)
                return;

            if (this.Columns.Count <= this.selectedColIdx)
                this.selectedColIdx = 0;

            SelectColumn(this.selectedColIdx);
        }

        /// <summary>
        /// Stretches the single column, or the last of several, so the columns fill the grid's
        /// width minus margins, padding, the row header and a 20 px gap. Example: ActualWidth 500,
        /// no margins or padding, row header 30 leaves 450; with widthList [100, 120, 80] the
        /// preceding sum is 220, so the last column gets MinWidth 230.
        /// </summary>
        void RecalcColumnsHeaderSize()
        {
            double precedingColumnsWidth = 0;

            // 컬럼이 1개일 때 컬럼과 리모콘 틈사이를 꽉 채우기 위한 계산
            if (Columns.Count == 1)
            {
                if (Columns[0].ActualWidth < ActualWidth - Margin.Left - Margin.Right - Padding.Left - Padding.Right - RowHeaderActualWidth - 20)
                {
                    Columns[0].MinWidth = (ActualWidth - Margin.Left - Margin.Right - Padding.Left - Padding.Right - RowHeaderActualWidth) - 20;
                    InvalidateVisual();
                }
            }
            else if (this.Columns.Count > 1)
            {
                // Sums every widthList entry except the last, taken as the widths of the columns
                // before the final one.
                for (int i = 0; i < widthList.Count - 1; i++)
                {
                    precedingColumnsWidth = precedingColumnsWidth + widthList[i];
                }

                // 컬럼이 여러개일 때 컬럼과 리모콘 틈사이를 꽉 채우기 위한 계산
                if (precedingColumnsWidth < ActualWidth - Margin.Left - Margin.Right - Padding.Left - Padding.Right - RowHeaderActualWidth - 20)
                {
                    Columns[this.Columns.Count - 1].MinWidth = (ActualWidth - Margin.Left - Margin.Right - Padding.Left - Padding.Right - RowHeaderActualWidth) - 20 - precedingColumnsWidth;
                    InvalidateVisual();
                }
            }
        }

        #endregion

        /// <summary>
        /// Keeps the fill calculation current on resize, then records the summed column widths that
        /// SetColumnWidthForFixedWidth uses as the last column's minimum.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            RecalcColumnsHeaderSize();

            oldTotalWidth = 0;

            for (int i = 0; i < this.Columns.Count; i++)
                oldTotalWidth += this.Columns[i].ActualWidth;
        }

        #region Dispose ----------

        /// <summary>
        /// A second call returns at once because of the disposed flag; the grid does no further
        /// cleanup after disposal.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (this.disposed)
                return;

            if (disposing)
            {
                // Detaches handlers first so nothing fires into the collections while they are
                // cleared below.
                UnregisterEvent();
                Columns.Clear();

                if (columnTypes != null)
                {
                    columnTypes.Clear();
                    columnTypes = null;
                }

                if (rows != null)
                {
                    rows.Clear();
                    rows = null; ;
                }

                if (partScrollViewer != null)
                {
                    partScrollViewer = null;
                }

                if (partVScrollBar != null)
                {
                    partVScrollBar = null;
                }

                if (BreakLines != null)
                {
                    BreakLines.Clear();
                }

                if (widthList != null)
                {
                    widthList.Clear();
                    widthList = null;
                }

                Engine = null;
            }

            this.disposed = true;
        }

        /// <summary>
        /// Drops all external subscribers of the three custom events and unhooks the handlers this
        /// grid attached to itself and to its template parts.
        /// </summary>
        private void UnregisterEvent()
        {
            m_SelectedColumnChanged = null;
            m_ScrollChanged = null;
            m_VScrollChanged = null;

            LayoutUpdated -= TextToColumnsImpl_LayoutUpdated;
            SelectedCellsChanged -= TextToColumnsImpl_SelectedCellsChanged;

            if (partScrollViewer != null)
            {
                partScrollViewer.ScrollChanged -= new ScrollChangedEventHandler(partScrollViewer_ScrollChanged);
            }

            if (partVScrollBar != null)
            {
                partVScrollBar.ValueChanged -= partVScrollBar_ValueChanged;
            }
        }

        #endregion

        #region Property ---------------

        private Engine Engine
        {
            get;
            set;
        }
        
        /// <summary>
        /// Set by this grid around selection and collection changes; while true,
        /// OnSelectedCellsChanged and the layout handler do nothing.
        /// </summary>
        public bool IsEventLock
        {
            get;
            set;
        }

        public ViewMode ViewMode
        {
            get { return (ViewMode)GetValue(TextToColumnsImpl.ViewModeProperty); }
            set { SetValue(TextToColumnsImpl.ViewModeProperty, value); }
        }

        public DataType DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        /// <summary>
        /// DelimiterType is checked flag by flag in IsDelimiter, so several delimiters can be
        /// active together; each set re-splits the rows when in Delimited mode.
        /// </summary>
        public DelimiterType DelimiterType
        {
            get { return delimiterType; }

            set
            {
                delimiterType = value;
                ChangeDelimiter();
            }
        }

        public char? DelimiterEtc
        {
            get { return delimiterEtc; }

            set
            {
                delimiterEtc = value;
                ChangeDelimiter();
            }
        }

        /// <summary>
        /// When true, a run of consecutive delimiters counts as a single split instead of producing
        /// empty cells between them.
        /// </summary>
        public bool IsReDelimiterToOne
        {
            get { return isReDelimiterToOne; }

            set
            {
                isReDelimiterToOne = value;
                ChangeDelimiter();
            }
        }

        public BunchType BunchType
        {
            get { return bunchType; }

            set
            {
                bunchType = value;
                ChangeDelimiter();
            }
        }

        /// <summary>
        /// Break positions in half-width cell units, counted from the start of a line and kept in
        /// ascending order by MakeBreakLine.
        /// </summary>
        public ObservableCollection<int> BreakLines
        {
            get { return (ObservableCollection<int>)GetValue(TextToColumnsImpl.BreakLinesProperty); }
            set { SetValue(TextToColumnsImpl.BreakLinesProperty, value); }
        }

        #endregion

        /// <summary>
        /// Replaces BreakLines with an empty list on each template application, then wires the
        /// scroll viewer and its vertical scroll bar from the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            BreakLines = new ObservableCollection<int>();

            partScrollViewer = GetTemplateChild("DG_ScrollViewer") as ScrollViewerEx;

            if (partScrollViewer != null)
            {
                partScrollViewer.ScrollChanged += new ScrollChangedEventHandler(partScrollViewer_ScrollChanged);

                partScrollViewer.FixedWidth = this.fixedWidth;
                partScrollViewer.ApplyTemplate();

                partVScrollBar = partScrollViewer.Template.FindName("PART_VerticalScroll", partScrollViewer) as ScrollBarImpl;

                if (partVScrollBar != null)
                {
                    partVScrollBar.ValueChanged += partVScrollBar_ValueChanged;
                    partVScrollBar.SmallChange = 1;
                    // Reads rows.Count, so SetTextInfos must have created rows before the template
                    // is applied. Example: 1000 total rows with 50 loaded gives a Maximum of 951.
                    partVScrollBar.Maximum = this.mTotalRows - rows.Count + 1;
                }
            }
        }

        #region private method ------------

        /// <summary>
        /// Forwards scroll bar value changes unchanged to VScrollChanged subscribers.
        /// </summary>
        void partVScrollBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (m_VScrollChanged != null)
            {
                m_VScrollChanged(sender, e);
            }
        }
        #endregion

        /// <summary>
        /// Row headers show the source row index only for items with a non-negative RowIndex;
        /// SelectColumn skips rows whose header is null.
        /// </summary>
        protected override void OnLoadingRow(DataGridRowEventArgs e)
        {
            TextInfo info = e.Row.Item as TextInfo;

            if (info != null && 0 <= info.RowIndex)
                e.Row.Header = info.RowIndex;

            base.OnLoadingRow(e);
        }

        /// <summary>
        /// In format mode, turns any cell selection into a whole-column selection: the column comes
        /// from the first added cell, or from the first removed cell when a click only deselects.
        /// Outside format mode the selection is cleared.
        /// </summary>
        protected override void OnSelectedCellsChanged(SelectedCellsChangedEventArgs e)
        {
            base.OnSelectedCellsChanged(e);

            if (IsEventLock)
                return;

            int selectedIndex = -1;

            if (this.ViewMode == ViewMode.SetDataFormat)
            {
                if (e.AddedCells != null && e.AddedCells.Count > 0)
                {
                    DataGridCellInfo cell = e.AddedCells[0];

                    selectedIndex = cell.Column.DisplayIndex;
                }
                else if (e.RemovedCells != null && e.RemovedCells.Count > 0)
                {
                    selectedIndex = e.RemovedCells[0].Column.DisplayIndex;
                }
                else
                    return;
            }
            else
            {
                selectedIndex = -1;
            }

            // The lock makes the OnSelectedCellsChanged calls raised by the cell selections inside
            // SelectColumn return early instead of recursing.
            this.IsEventLock = true;
            SelectColumn(selectedIndex);
            this.IsEventLock = false;
        }

        /// <summary>
        /// Applies only the mode transitions listed below; any other pair of old and new modes
        /// leaves the columns as they are.
        /// </summary>
        public static void OnViewModeChanged(object o, DependencyPropertyChangedEventArgs e)
        {
            TextToColumnsImpl dg = o as TextToColumnsImpl;
            ViewMode oldV = (ViewMode)e.OldValue;
            ViewMode newV = (ViewMode)e.NewValue;

            if (oldV == ViewMode.Base)
            {
                if (newV == ViewMode.Delimited)
                {
                    dg.RecalcColumns();
                }
                else if (newV == ViewMode.FixedWidth)
                {
                    // Break lines are suggested only when none exist yet, so breaks the user has
                    // already placed survive a return to fixed-width mode.
                    if (dg.BreakLines != null && dg.BreakLines.Count == 0)
                    {
                        dg.MakeBreakLine();
                    }
                }
            }
            else if (oldV == ViewMode.Delimited)
            {
                if (newV == ViewMode.Base)
                {
                    dg.RecalcColumns();
                }
                else if (newV == ViewMode.SetDataFormat)
                {
                    // The columns are already split in Delimited mode, so entering format mode
                    // only needs the column headers shown.
                    dg.HeadersVisibility = DataGridHeadersVisibility.All;
                }
            }
            else if (oldV == ViewMode.FixedWidth)
            {
                if (newV == ViewMode.SetDataFormat)
                {
                    dg.HeadersVisibility = DataGridHeadersVisibility.All;
                    // Fixed-width mode shows one unsplit column, so the split into columns happens
                    // only when format mode is entered.
                    dg.RecalcColumns();
                }
            }
            else if (oldV == ViewMode.SetDataFormat)
            {
                // Leaving format mode hides the column headers and clears the column selection
                // before any rebuild.
                dg.HeadersVisibility = DataGridHeadersVisibility.Row;
                dg.SelectColumn(-1);

                if (newV == ViewMode.FixedWidth)
                {
                    dg.RecalcColumns();
                }
            }
        }

        #region private event handler ----------

        void partScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (m_ScrollChanged != null)
            {
                m_ScrollChanged(this, e);
            }
        }

        /// <summary>
        /// ko-KR gets its own font and 6 px per half-width cell; every other culture gets Courier
        /// New at 7 px.
        /// </summary>
        void InitFixedWidthFontInfos(string cultureName)
        {
            switch (cultureName)
            {
                case "ko-KR":
                    FontFamily = new FontFamily("돋움체");
                    this.fixedWidth = 6;
                    break;
                case "en-US":
                    FontFamily = new FontFamily("Courier New");
                    this.fixedWidth = 7;
                    break;
                default:
                    FontFamily = new FontFamily("Courier New");
                    this.fixedWidth = 7;
                    break;
            }
        }

        /// <summary>
        /// The first cell of a split overwrites TextArr[0], which ClearTextArr keeps in place, and
        /// each later cell is appended, so the row's cells end up in order from index 0.
        /// </summary>
        private void AddTextArr(TextInfo textInfo, string strCell, ref bool isFirst)
        {
            if (isFirst)
            {
                textInfo.TextArr[0] = strCell;

                isFirst = false;
            }
            else
            {
                textInfo.TextArr.Add(strCell);
            }
        }
        /// <summary>
        /// Removes every entry but the first and resets it to the whole converted text, leaving one
        /// cell; TextArr must already hold at least one entry, as SetTextInfos ensures.
        /// </summary>
        private void ClearTextArr(TextInfo textInfo)
        {
            for (int i = textInfo.TextArr.Count - 1; i > 0; i--)
            {
                textInfo.TextArr.RemoveAt(i);
            }

            textInfo.TextArr[0] = textInfo.ConvertText;
        }

        /// <summary>
        /// The binding index equals the column count before the add, so columns must be created in
        /// order for column n to show TextArr[n]; each starts with the Standard header.
        /// </summary>
        private void AddColumn()
        {
            var column = new DataGridTextColumn();
            column.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            column.Header = GetDataFormatString(DataFormatType.Standard);

            column.Binding = new System.Windows.Data.Binding("TextArr[" + Columns.Count + "]");
            column.DisplayIndex = Columns.Count;

            Columns.Add(column);
        }
        /// <summary>
        /// Delimited columns size to their cells, and the headers are refreshed from the stored
        /// data formats, which default to Standard.
        /// </summary>
        private void SetColumnWidthForDeli()
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                Columns[i].Width = new DataGridLength(1, DataGridLengthUnitType.SizeToCells);
                Columns[i].Header = GetDataFormatString(GetDataFormatType(i));
            }
        }

        /// <summary>
        /// Every column but the last takes a fixed pixel width from widthList; the last sizes to
        /// its cells, with a minimum that keeps the total at the width recorded on the last resize.
        /// This reads widthList[i] for each of those columns, and the split always yields at least
        /// as many cells as breaks, so there are at most BreakLines.Count of them.
        /// </summary>
        private void SetColumnWidthForFixedWidth()
        {
            double totalWidth = 0;

            for (int i = 0; i < this.Columns.Count - 1; i++)
            {
                Columns[i].MinWidth = widthList[i];

                Columns[i].Width = new DataGridLength(1, DataGridLengthUnitType.Pixel, widthList[i], 1);
                Columns[i].Header = GetDataFormatString(GetDataFormatType(i));
                totalWidth += widthList[i];
            }

            if (oldTotalWidth - totalWidth > 0)
            {
                Columns[this.Columns.Count - 1].MinWidth = oldTotalWidth - totalWidth;
            }

            Columns[this.Columns.Count - 1].Width = new DataGridLength(1, DataGridLengthUnitType.SizeToCells);
            Columns[this.Columns.Count - 1].Header = GetDataFormatString(GetDataFormatType(this.Columns.Count - 1));
        }
        /// <summary>
        /// Index -1 only clears the selection. Otherwise it selects the cell at that display index
        /// in each generated row, since ContainerFromIndex returns null for rows not generated yet,
        /// and then raises SelectedColumnChanged under the lock.
        /// </summary>
        private void SelectColumn(int index)
        {
            SelectedCells.Clear();

            if (index == -1)
                return;

            for (int i = 0; i < rows.Count; i++)
            {
                DataGridRow row = ItemContainerGenerator.ContainerFromIndex(i) as DataGridRow;

                if (row != null && row.Header != null)
                {
                    DataGridCellsPresenter presenter = Util.FindChild<DataGridCellsPresenter>(row);
                    DataGridCell cell = presenter.ItemContainerGenerator.ContainerFromIndex(index) as DataGridCell;

                    if (cell != null)
                        cell.IsSelected = true;
                }
            }

            if (m_SelectedColumnChanged != null)
            {
                IsEventLock = true;
                m_SelectedColumnChanged(this, EventArgs.Empty);
                IsEventLock = false;
            }
        }

        private EventHandler m_SelectedColumnChanged;
        /// <summary>
        /// Subscription is lock-free: the delegate is combined or removed from a snapshot and
        /// swapped in only if the field still holds that snapshot, retrying on a race; the other
        /// two events use the same pattern.
        /// </summary>
        public event EventHandler SelectedColumnChanged
        {
            add
            {
                EventHandler expected;
                EventHandler current = this.m_SelectedColumnChanged;

                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Combine(expected, value);

                    current = System.Threading.Interlocked.CompareExchange(ref this.m_SelectedColumnChanged, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                EventHandler expected;
                EventHandler current = this.m_SelectedColumnChanged;

                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Remove(expected, value);

                    current = System.Threading.Interlocked.CompareExchange(ref this.m_SelectedColumnChanged, updated, expected);
                }
                while (current != expected);
            }
        }

        ScrollChangedEventHandler m_ScrollChanged;
        public event ScrollChangedEventHandler ScrollChanged
        {
            add
            {
                ScrollChangedEventHandler expected;
                ScrollChangedEventHandler current = this.m_ScrollChanged;

                do
                {
                    expected = current;

                    ScrollChangedEventHandler updated = (ScrollChangedEventHandler)Delegate.Combine(expected, value);

                    current = System.Threading.Interlocked.CompareExchange(ref this.m_ScrollChanged, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                ScrollChangedEventHandler expected;
                ScrollChangedEventHandler current = this.m_ScrollChanged;

                do
                {
                    expected = current;

                    ScrollChangedEventHandler updated = (ScrollChangedEventHandler)Delegate.Remove(expected, value);

                    current = System.Threading.Interlocked.CompareExchange(ref this.m_ScrollChanged, updated, expected);
                }
                while (current != expected);
            }
        }

        private RoutedPropertyChangedEventHandler<double> m_VScrollChanged;
        public event RoutedPropertyChangedEventHandler<double> VScrollChanged
        {
            add
            {
                RoutedPropertyChangedEventHandler<double> expected;
                RoutedPropertyChangedEventHandler<double> current = this.m_VScrollChanged;

                do
                {
                    expected = current;

                    RoutedPropertyChangedEventHandler<double> updated = (RoutedPropertyChangedEventHandler<double>)Delegate.
                    Combine(expected, value);

                    current = System.Threading.Interlocked.CompareExchange(ref this.m_VScrollChanged, updated, expected);

                }
                while (current != expected);
            }
            remove
            {
                RoutedPropertyChangedEventHandler<double> expected;
                RoutedPropertyChangedEventHandler<double> current = this.m_VScrollChanged;

                do
                {
                    expected = current;

                    RoutedPropertyChangedEventHandler<double> updated = (RoutedPropertyChangedEventHandler<double>)Delegate.
                    Remove(expected, value);

                    current = System.Threading.Interlocked.CompareExchange(ref this.m_VScrollChanged, updated, expected);

                }
                while (current != expected);
            }
        }


        /// <summary>
        /// Rebuilds columns and row cells for the current mode. Base and FixedWidth show one column
        /// of the whole text, while Delimited, or format mode with delimited data, splits at
        /// delimiters, and format mode with fixed-width data splits at the break lines.
        /// </summary>
        private void RecalcColumns()
        {
            if (ViewMode == ViewMode.Base)
            {
                Columns.Clear();
                AddColumn();

                foreach (TextInfo textInfo in rows)
                {
                    ClearTextArr(textInfo);
                }

                RecalcColumnsHeaderSize();

                return;
            }
            else if (ViewMode == ViewMode.Delimited || (ViewMode == ViewMode.SetDataFormat && DataType == DataType.Delimited))
            {
                Columns.Clear();
                int maxColNum = 0;

                widthList.Clear();

                foreach (TextInfo textInfo in rows)
                {
                    string convertText = textInfo.ConvertText;
                    string originText = textInfo.OriginText;
                    int text_i = 0;
                    string strCell;
                    bool isFirst = true;

                    ClearTextArr(textInfo);

                    int colIdx = 0;
                    double columnWidth = 0;

                    // Each call returns one cell and moves text_i past the delimiter. Example:
                    // "a,b," with Comma yields "a" and "b" only, because the call after the
                    // trailing comma starts at the end of the text and returns false.
                    while (GetDelimiterText(convertText, originText, ref text_i, out strCell))
                    {
                        // An empty field arrives as null and is stored as an empty string.
                        if (string.IsNullOrEmpty(strCell))
                            strCell = "";

                        AddTextArr(textInfo, strCell, ref isFirst);

                        var cellText = new FormattedText(strCell,
                            System.Globalization.CultureInfo.CurrentCulture,
                            FlowDirection,
                            new Typeface(FontFamily, FontStyle, FontWeight, FontStretch),
                            FontSize,
                            Brushes.Black);

                        // Width is the measured text plus 6 px, with a 20 px floor. Example: text
                        // 10 px wide gives 20, text 50 px wide gives 56; widthList keeps the
                        // largest value seen for each column across all rows.
                        if (cellText.Width + 6 < 20)
                            columnWidth = 20;
                        else
                            columnWidth = cellText.Width + 6;

                        if (widthList.Count > colIdx)
                        {
                            if (widthList[colIdx] < columnWidth)
                            {
                                widthList.RemoveAt(colIdx);
                                widthList.Insert(colIdx, columnWidth);
                            }
                        }
                        else
                        {
                            widthList.Insert(colIdx, columnWidth);
                        }

                        colIdx++;
                    }

                    // Rows with fewer cells are padded with empty strings below, so every row has
                    // an entry for each bound column.
                    maxColNum = Math.Max(maxColNum, textInfo.TextArr.Count);
                }

                foreach (TextInfo textInfo2 in rows)
                {
                    for (int i = textInfo2.TextArr.Count; i < maxColNum; i++)
                    {
                        textInfo2.TextArr.Add("");
                    }
                }

                for (int i = 0; i < maxColNum; i++)
                {
                    AddColumn();
                }

                this.SetColumnWidthForDeli();

                RecalcColumnsHeaderSize();
            }
            else if (ViewMode == ViewMode.FixedWidth)
            {
                Columns.Clear();
                AddColumn();

                foreach (TextInfo textInfo in rows)
                {
                    ClearTextArr(textInfo);
                }

                RecalcColumnsHeaderSize();
            }
            else if (ViewMode == ViewMode.SetDataFormat && DataType == DataType.FixedWidth)
            {
                Columns.Clear();

                int textLen = 0;
                int targetWidth = 0;
                widthList.Clear();

                // The first break's width is measured from the line start and each later one from
                // the previous break.
                for (int i = 0; i < BreakLines.Count; i++)
                {
                    int width = 0;

                    if (i == 0)
                        width = BreakLines[i];
                    else
                        width = BreakLines[i] - BreakLines[i - 1];

                    // Widths are cell counts times fixedWidth pixels: at 6 px, breaks 4 and 10
                    // give widths 24 and 36.
                    widthList.Add(width * this.fixedWidth);
                }

                foreach (TextInfo textInfo in rows)
                {
                    string convertText = textInfo.ConvertText;

                    int position = 0;
                    int start = 0;
                    int end = 0;
                    bool isFirst = true;

                    ClearTextArr(textInfo);

                    // For each break, the cut point grows one character at a time from the start
                    // of the line until the rendered prefix is at least break × fixedWidth pixels
                    // wide or the text runs out. Example: break 3 at 7 px gives a 21 px target.
                    for (int i = 0; i < BreakLines.Count; i++)
                    {
                        targetWidth = BreakLines[i] * this.fixedWidth;
                        position = 0;
                        end = 0;

                        while (position < targetWidth && end < convertText.Length)
                        {
                            end++;

                            string prefixText = convertText.Substring(0, end);

                            var tmpText = new FormattedText(prefixText,
                                System.Globalization.CultureInfo.CurrentCulture,
                                FlowDirection,
                                new Typeface(FontFamily, FontStyle, FontWeight, FontStretch),
                                FontSize,
                            Foreground);

                            // Trailing whitespace is measured as well, so spaces count toward
                            // reaching the target width.
                            position = (int)tmpText.WidthIncludingTrailingWhitespace;
                        }

                        AddTextArr(textInfo, convertText.Substring(start, end - start), ref isFirst);
                        start = end;
                    }

                    // Any text beyond the last break becomes one extra final cell.
                    if (convertText.Length - start > 0)
                    {
                        AddTextArr(textInfo, convertText.Substring(start, convertText.Length - start), ref isFirst);
                    }

                    textLen = Math.Max(textLen, textInfo.TextArr.Count);
                }

                foreach (TextInfo textInfo2 in rows)
                {
                    for (int i = textInfo2.TextArr.Count; i < textLen; i++)
                    {
                        textInfo2.TextArr.Add("");
                    }
                }

                for (int i = 0; i < textLen; i++)
                {
                    AddColumn();
                }

                this.SetColumnWidthForFixedWidth();
            }
        }
        /// <summary>
        /// Checks the character against each delimiter whose flag is set in DelimiterType; Etc
        /// matches only when DelimiterEtc holds a value equal to the character.
        /// </summary>
        private bool IsDelimiter(char ch)
        {
            if (DelimiterType.HasFlag(DelimiterType.Tab) && ch == delimiterTab)
                return true;

            if (DelimiterType.HasFlag(DelimiterType.Semicolon) && ch == delimiterSemicolon)
                return true;

            if (DelimiterType.HasFlag(DelimiterType.Comma) && ch == delimiterComma)
                return true;

            if (DelimiterType.HasFlag(DelimiterType.Space) && ch == delimiterSpace)
                return true;

            if (DelimiterType.HasFlag(DelimiterType.Etc) && ch == DelimiterEtc)
                return true;

            return false;
        }
        /// <summary>
        /// Scans originText but copies characters from convertText at the same indexes, so the two
        /// strings must line up character by character. Returns false at the end of the text or at
        /// a NUL character, and otherwise returns one cell with startPos left after the delimiter
        /// that ended it.
        /// </summary>
        private bool GetDelimiterText(string convertText, string originText, ref int startPos, out string strCell)
        {
            strCell = null;

            if (startPos >= originText.Length || originText[startPos] == '\0')
                return false;

            bool isBunch = false;

            // A cell that opens with the bunch character is read as a bunched field, in which
            // delimiters count as ordinary text.
            if (BunchType != BunchType.None && originText[startPos] == bunch[(int)BunchType])
            {
                isBunch = true;
                startPos++;
            }

            while (startPos < originText.Length && originText[startPos] != '\0')
            {
                if (isBunch)
                {
                    if (originText[startPos] == bunch[(int)BunchType])
                    {
                        // A doubled bunch character inside a bunched field keeps one copy of it in
                        // the cell. Example, with '"' as the bunch character: "a,b",c gives the
                        // cell a,b and then c.
                        if (startPos + 1 < originText.Length && originText[startPos + 1] == bunch[(int)BunchType])
                        {
                            startPos++;
                        }
                        else
                        {
                            // A single bunch character ends the bunched field and is left out of
                            // the cell; reading continues until the next delimiter.
                            isBunch = false;
                            startPos++;
                            continue;
                        }
                    }
                }
                else
                {
                    if (IsDelimiter(originText[startPos]))
                    {
                        startPos++;

                        // Skips any further delimiters right after this one, so with merging on,
                        // "a,,b" yields "a" and "b" instead of an empty middle cell.
                        if (IsReDelimiterToOne)
                        {
                            while (startPos < originText.Length)
                            {
                                if (originText[startPos] == '\0' || IsDelimiter(originText[startPos]) == false)
                                    break;

                                startPos++;
                            }
                        }

                        break;
                    }
                }

                strCell += convertText[startPos++];
            }

            return true;
        }
        /// <summary>
        /// Re-splits only in Delimited mode; in other modes the new delimiter settings take effect
        /// the next time RecalcColumns runs in a delimited state.
        /// </summary>
        private void ChangeDelimiter()
        {
            if (ViewMode != ViewMode.Delimited)
                return;

            RecalcColumns();
        }

        /// <summary>
        /// Suggests breaks in half-width cell units, where each character counts 1 or 2 by
        /// IsHalfWidth. A space in the first row adds a break just after it; in later rows a space
        /// adds one only past the last existing break, and any non-space character sitting at a
        /// break position removes that break. Example: "ab cd" sets a break at 3, and "abcde" in a
        /// later row then removes it.
        /// </summary>
        private void MakeBreakLine()
        {
            int i, j, width, currentPos, breakPos;
            int higherBreakPos = 0;

            for (int k = 0; k < rows.Count; k++)
            {
                string txt = rows[k].ConvertText;

                for (i = 0, currentPos = 0; i < txt.Length; i++)
                {
                    width = IsHalfWidth(txt[i]) ? 1 : 2;

                    currentPos += width;

                    if (txt[i] == ' ')
                    {
                        if (k == 0 || BreakLines.Count == 0 || (BreakLines.Count > 0 && BreakLines[BreakLines.Count - 1] < currentPos))
                            BreakLines.Add(currentPos);
                    }
                    else
                    {
                        for (j = 0, breakPos = 0; j < BreakLines.Count && breakPos <= currentPos; j++)
                        {
                            breakPos = BreakLines[j];

                            if (currentPos == breakPos)
                            {
                                BreakLines.RemoveAt(j);

                                // For a two-cell character, a break one cell earlier would fall
                                // inside that character, so it is removed too.
                                if (width == 2 && j > 0 && BreakLines[j - 1] == breakPos - 1)
                                    BreakLines.RemoveAt(j - 1);

                                break;
                            }
                        }
                    }
                }
            }

            // Walks backwards and, where two breaks are one cell apart, removes the higher one.
            // Example: [3, 4] from two adjacent spaces becomes [3].
            j = BreakLines.Count;

            for (; j > 0; j--)
            {
                breakPos = BreakLines[j - 1];

                if (breakPos == higherBreakPos - 1)
                    BreakLines.RemoveAt(j);

                higherBreakPos = breakPos;
            }
        }
        /// <summary>
        /// Printable ASCII from ' ' to '~' and the listed code ranges count as one cell; any other
        /// character counts as two in MakeBreakLine.
        /// </summary>
        private bool IsHalfWidth(char ch)
        {
            if (ch >= '0' && ch <= '9')
                return true;

            if (ch >= ' ' && ch <= '~')
                return true;

            if (ch == 0x20a9 || ch == 0x2018 || ch == 0x2019 || ch == 0x201c || ch == 0x201d || ch == 0xa854 || ch == 0xa855 ||
                ch >= 0xff61 && ch <= 0xff64 || ch >= 0xa0 && ch <= 0xff || ch >= 0xffe8 && ch <= 0xffee)
                return true;

            if (ch >= 0xff65 && ch <= 0xff9f)
                return true;

            if (ch >= 0xffa0 && ch <= 0xffdc)
                return true;

            return false;
        }

        /// <summary>
        /// Returns the localized header text for a data format from the engine's string manager; a
        /// format value not listed here gives null.
        /// </summary>
        private string GetDataFormatString(DataFormatType datafomatType)
        {
            string displayString = null;

            switch (datafomatType)
            {
                case DataFormatType.Standard:
                    {
                        displayString = this.Engine.StringManager.GetString("IDS_General", Hnc.Controls.ContainerType.Ranges, false);
                    }
                    break;
                case DataFormatType.String:
                    {
                        displayString = this.Engine.StringManager.GetString("IDS_StringFunctionList", Hnc.Controls.ContainerType.Ranges, false);
                    }
                    break;
                case DataFormatType.Date:
                    {
                        displayString = this.Engine.StringManager.GetString("IDS_Date", Hnc.Controls.ContainerType.Ranges, false);
                    }
                    break;
                case DataFormatType.Except:
                    {
                        displayString = this.Engine.StringManager.GetString("IDS_IncludeNone", Hnc.Controls.ContainerType.Ranges, false);
                    }
                    break;
            }

            return displayString;
        }

        /// <summary>
        /// Grows columnTypes with Standard entries up to index before storing the format. Example:
        /// with 2 entries and index 4, three entries are added. Columns[index] must already exist
        /// for the header update.
        /// </summary>
        public void SetDataFormatType(int index, DataFormatType dataFormatType)
        {
            for (int i = columnTypes.Count; i <= index; i++)
            {
                columnTypes.Add(DataFormatType.Standard);
            }

            columnTypes[index] = dataFormatType;
            Columns[index].Header = GetDataFormatString(dataFormatType);
        }

        /// <summary>
        /// Reading past the end also grows the list, so an unset column reports Standard.
        /// </summary>
        public DataFormatType GetDataFormatType(int index)
        {
            for (int i = columnTypes.Count; i <= index; i++)
            {
                columnTypes.Add(DataFormatType.Standard);
            }

            return columnTypes[index];
        }

        /// <summary>
        /// Returns 0 when the list is empty or the index lies past its end.
        /// </summary>
        public int GetBreakLinePos(int index)
        {
            if (this.BreakLines.Count < 1 || this.BreakLines.Count - 1 < index)
                return 0;

            return this.BreakLines[index];
        }

        /// <summary>
        /// Display index of the last column selected in format mode, restored by the layout
        /// handler.
        /// </summary>
        private int selectedColIdx;
        /// <summary>
        /// Summed column widths recorded on the last resize, used as a floor for the last
        /// fixed-width column.
        /// </summary>
        private double oldTotalWidth;
        /// <summary>
        /// ViewMode is reset first, so leaving Delimited rebuilds the columns once through
        /// OnViewModeChanged and the delimiter setters that follow do not re-split.
        /// </summary>
        public void InitTextToColumns()
        {
            ViewMode = ViewMode.Base;
            DataType = DataType.Delimited;
            DelimiterType = DelimiterType.Tab;
            DelimiterEtc = null;
            IsReDelimiterToOne = false;
            BunchType = BunchType.DoubleQuote;
        }

        public void SetTextInfos(List<TextInfo> textInfos)
        {
            // The collection is created and bound once; later calls reuse it so the grid's
            // ItemsSource never changes.
            if (rows == null)
            {
                rows = new ObservableCollection<TextInfo>();
                this.ItemsSource = rows;
            }

            // The lock makes selection changes raised while items are removed or added return
            // early.
            IsEventLock = true;
            rows.Clear();
            IsEventLock = false;

            foreach (TextInfo textInfo in textInfos)
            {
                // Each row starts with a single cell holding its whole converted text, which
                // ClearTextArr and AddTextArr rely on.
                textInfo.TextArr.Clear();
                textInfo.TextArr.Add(textInfo.ConvertText);
                IsEventLock = true;

                rows.Add(textInfo);
                IsEventLock = false;
            }

            RecalcColumns();
        }

        /// <summary>
        /// Returns -1 when nothing is selected; otherwise the display index of the first selected
        /// cell's column.
        /// </summary>
        public int GetSelectedColumnIndex()
        {
            if (this.SelectedCells == null || this.SelectedCells.Count == 0)
                return -1;

            return this.SelectedCells[0].Column.DisplayIndex;
        }

        #endregion
    }
}
