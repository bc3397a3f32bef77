/*
 * A single-line formula editor that keeps its text and selection in step with the active document
 * through the frame's document proxy. User typing is pushed out with ModifyEditText and caret
 * moves with SetEditSel, while text coming from the document arrives through SetText under
 * IsEventLock so it is not sent back. Key presses go in a fixed order: range picker, then
 * autocomplete list, then shape formula check, then Alt handling, then the Enter, Tab, Escape, F4
 * and F6 commands. The handlers call DocProxy without a null check, so InitHclEqEdit must supply a
 * frame before the control gets focus, text or keys.
 */
using System;
using System.Linq;
using System.Text;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Hnc.Controls.Native;

using HclAppModule;
using HncParameterSetModule;

namespace Hcl.Widgets
{
    /// <summary>
    /// Implements IEventLocker through IsEventLock, the edit-site interface through the IEditImpl
    /// Members region, and IContextMenuable through explicit members used by the shared edit
    /// context menu.
    /// </summary>
    internal class HclEqEdit : Hnc.Controls.Native.EditImplBase,
        Hnc.Controls.Widgets.IEventLocker, HclAppModule.IHclEqEditSiteCli, Hnc.Controls.Widgets.IContextMenuable
    {
        #region FrameWork

        /// <summary>
        /// Set only by InitHclEqEdit with a non-null frame and cleared in Dispose; both proxies
        /// below return null while it is unset.
        /// </summary>
        private Hcl.HclFrame Frame { get; set; }

        private HclAppModule.HclFrameProxy FrameProxy
        {
            get { return Frame == null ? null : Frame.FrameProxy; }
        }

        private HclAppModule.HclDocProxy DocProxy
        {
            get { return Frame == null ? null : Frame.DocProxy; }
        }

        /// <summary>
        /// Win32 virtual-key codes for Enter and Tab, passed to MoveActiveCell so the document
        /// knows which way to move the active cell.
        /// </summary>
        private const int VK_RETURN = 13;
        private const int VK_TAB = 9;

        /// <summary>
        /// The selection last sent to the document; UpdateEditPos compares against these so
        /// SetEditSel is called only when the range actually changed.
        /// </summary>
        protected int mStartPos { get; set; }
        protected int mEndPos { get; set; }

        private Hnc.Controls.Views.ContextMenu menu = null;

        /// <summary>
        /// Records whether the previous key down was Key.ImeProcessed; the Alt branch of
        /// OnPreviewKeyDown then moves the caret one character right before syncing.
        /// </summary>
        protected bool imeProcessed { get; set; }

        /// <summary>
        /// Written by CheckShapeFomula; OnPreviewKeyDown reads it right after the call to decide
        /// whether to stop processing Enter or Tab.
        /// </summary>
        private bool shapeFormulaRejected = false;

        protected SolidColorBrush mEditSkinBrush = null;

        /// <summary>
        /// True only when the document is not in editing mode and the active cells are array or
        /// operation-table cells; OnRender uses it to draw the surrounding braces.
        /// </summary>
        protected bool IsArrayFormula
        {
            get
            {
                return !DocProxy.IsEditingMode() && (DocProxy.IsArrayCellsActive() || DocProxy.IsOpTableCellsActive());
            }
        }

        /// <summary>
        /// Passing null keeps any frame already set. The two removals detach base-class handlers
        /// for keyboard focus and double click, if attached, so only this class's focus handling
        /// applies.
        /// </summary>
        public void InitHclEqEdit(Hcl.HclFrame frame)
        {
            if(frame != null)
            {
                Frame = frame;
            }

            // The cast yields null if the skin entry is not a SolidColorBrush, in which case
            // OnRender skips the background fill.
            mEditSkinBrush = Hcl.HclApp.SkinManager.Dic["_Edit.Background.Default"] as SolidColorBrush;

            this.GotKeyboardFocus -= EditImplBase_GotKeyboardFocus;
            this.MouseDoubleClick -= EditImplBase_MouseDoubleClick;
        }

        /// <summary>
        /// Detaches every handler added by the constructor and InitContextMenu; removing a handler
        /// that was never attached, as when no menu was created, has no effect.
        /// </summary>
        private void UnregisterEvent()
        {
            this.ContextMenuOpening -= new ContextMenuEventHandler(HclEqEdit_ContextMenuOpening);
            this.HotKeyRun -= new EventHandler<EditExtEventArgs>(HclEqEdit_HotKeyRun);

            this.LostKeyboardFocus -= new KeyboardFocusChangedEventHandler(HclEqEdit_LostKeyboardFocus);
            this.GotKeyboardFocus -= new KeyboardFocusChangedEventHandler(HclEqEdit_GotKeyboardFocus);

            this.FocusableChanged -= new DependencyPropertyChangedEventHandler(HclEqEdit_FocusableChanged);
        }

        /// <summary>
        /// The menu must exist before the focus handlers run, since InitContextMenu also attaches
        /// the menu's opening and hot-key handlers.
        /// </summary>
        public HclEqEdit()
        {
            InitContextMenu();

            this.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(HclEqEdit_LostKeyboardFocus);
            this.GotKeyboardFocus += new KeyboardFocusChangedEventHandler(HclEqEdit_GotKeyboardFocus);

            this.FocusableChanged += new DependencyPropertyChangedEventHandler(HclEqEdit_FocusableChanged);
        }

        private bool disposed = false;
        /// <summary>
        /// The disposed flag turns repeated calls into no-ops; handlers, menu, brush and frame are
        /// released only when disposing is true, while the base Dispose runs once either way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposed == false)
            {
                if(disposing == true)
                {
                    UnregisterEvent();

                    if(menu != null)
                    {
                        menu.Dispose();
                        menu = null;
                    }

                    if(mEditSkinBrush != null)
                    {
                        mEditSkinBrush = null;
                    }

                    if(Frame != null)
                    {
                        Frame = null;
                    }
                }

                base.Dispose(disposing);
                disposed = true;
            }
        }
        #endregion

        /// <summary>
        /// True after mouse, focus or key input and reset when OnTextChanged pushes text, so the
        /// selection change caused by that text update is not echoed to the document until the user
        /// acts again.
        /// </summary>
        private bool IsChangedByUser = false;
         
        #region ScriptEdit의 instance
        /// <summary>
        /// While true, OnTextChanged does not push text and OnSelectionChanged returns early;
        /// SetText and the Alt branch set it around their own text changes.
        /// </summary>
        public bool IsEventLock { get; set; }

        /// <summary>
        /// Reads a font name from an application property; an empty result keeps the default font,
        /// otherwise that family is used at size 15.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();

            string fontName = "";
            Hcl.HclDlgApp.Instance.AppProperty.GetProperty(36u, ref fontName);
            if (fontName != "")
            {
                this.FontFamily = new FontFamily(fontName);
                this.FontSize = 15;
            }
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Pushes only when unlocked, focused and actually different from the document text, so
        /// programmatic updates are not sent back. After typing "a" at position 3 the caret is at
        /// 4, giving ModifyEditText(4, 4, text). The open function-parameter dialog is then
        /// refreshed.
        /// </summary>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (IsEventLock == false && IsFocused)
            {
                int nStart = this.SelectionStart;
                int nEnd = nStart + this.SelectionLength;

                if(this.Text != DocProxy.GetEditText())
                {
                    IsChangedByUser = false;
                    DocProxy.ModifyEditText(nStart, nEnd, this.Text);

                    if(HclAppModule.HclEngineProxy.GetInstance().GetFuncParamDlg() != null)
                        HclAppModule.HclEngineProxy.GetInstance().GetFuncParamDlg().UpdateDialog();
                }
            }

            // Redraws on every text change so the background and array braces follow the new text.
            this.InvalidateVisual();
        }

        /// <summary>
        /// A click in the bar ends any pending cell-range pick and turns off arrow-key range
        /// selection, so later arrow keys move the caret instead of picking cells.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);

            HclAppModule.HclUtilProxy.ClearPickRange();

            IsChangedByUser = true;

            DocProxy.SetSelectRangeWithArrowKey(false);
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);

            IsChangedByUser = true;
        }

        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonDown(e);

            HclAppModule.HclUtilProxy.ClearPickRange();
        }

        /// <summary>
        /// Starts editing in the document and clears the in-cell flag, marking the bar rather than
        /// the cell as the edit location.
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);

            IsChangedByUser = true; 

            DocProxy.StartEdit(false, false, false);
            SetEqBarInEdit();

            this.InvalidateVisual();
        }

        protected void SetEqBarInEdit()
        {
            if (DocProxy.IsEditingInCell() == true)
            {
                DocProxy.SetEditingInCell(false);
            }
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);

            this.InvalidateVisual();
        }

        protected override void OnSelectionChanged(RoutedEventArgs e)
        {
            base.OnSelectionChanged(e);

            // event lock일때는 update 금지
            if (IsEventLock == true)
                return;

            // Selection changes that follow a text push from OnTextChanged are ignored until user
            // input sets the flag again.
            if(IsChangedByUser == true)
                UpdateEditPos();
        }

        /// <summary>
        /// Arrow keys without Shift first collapse the selection: for 2..5, Left leaves the caret
        /// at 2 and Right at 5, before base handling moves it. Left at position 0 or Right at the
        /// end skips the collapse, and the base handler runs only for arrow keys.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            int nStart = this.SelectionStart;
            int nEnd = this.SelectionStart + this.SelectionLength;

            if (this.IsFocused)
            {
                if (e.Key == System.Windows.Input.Key.Left || e.Key == System.Windows.Input.Key.Right || e.Key == System.Windows.Input.Key.Up || e.Key == System.Windows.Input.Key.Down)
                {
                    if (System.Windows.Input.Keyboard.Modifiers != ModifierKeys.Shift)
                    {
                        if (e.Key == System.Windows.Input.Key.Left && nStart != 0)
                        {
                            this.SelectionStart = this.SelectionStart;
                            this.SelectionLength = 0;
                        }
                        else if (e.Key == System.Windows.Input.Key.Right && nEnd != this.Text.Length)
                        {
                            this.SelectionStart = nEnd;
                            this.SelectionLength = 0;
                        }
                    }

                    base.OnPreviewKeyDown(e);
                }
            }

            IsChangedByUser = true;

            // The relay calls below take Win32 virtual-key codes rather than WPF Key values.
            var key = KeyInterop.VirtualKeyFromKey(e.Key);

            #region Range Picke
            // While picking a range with arrow keys, the picker may consume the key, and nothing
            // else handles it.
            if (DocProxy.GetSelectRangeWithArrowKey() == true)
            {
                if (HclAppModule.HclUtilProxy.RelayKeyDownRangePicker(key))
                {
                    e.Handled = true;
                    
                    return;
                }
            }
#endregion



            // If the autocomplete list takes the key, the selection is synced first so the
            // document sees the current caret.
            if (DocProxy.RelayKeyDownToACList(key) == true)
            {
                UpdateEditPos();
                e.Handled = true;

                return;
            }

            // For a selected shape, Enter or Tab checks the shape formula; the key is marked
            // handled, and the steps below still run only when the formula is accepted.
            if (DocProxy.IsOneEditableShapeSelected(false) == true)
            {
                if (e.Key == Key.Return || e.Key == Key.Tab)
                {
                    CheckShapeFomula();

                    e.Handled = true;
                    if (shapeFormulaRejected == true)
                        return;
                }
            }

            // WPF reports Alt combinations with e.Key set to Key.System, so Return is detected
            // through Keyboard.IsKeyDown and the Enter branch below does not fire. Alt+Enter
            // replaces the selection or inserts a line break at the caret, e.g. a caret at 4 ends
            // at 6 with "\r\n", then sends the whole text. Every Alt key press is marked handled.
            if (Keyboard.Modifiers == ModifierKeys.Alt)
            {
                IsEventLock = true;

                if(imeProcessed == true)
                {
                    SelectionStart += 1;
                    SelectionLength = 0;

                    UpdateEditPos();
                }
                
                if (Keyboard.IsKeyDown(Key.Return))
                {
                    int nCursor = SelectionStart;

                    if (SelectedText != null && SelectedText.Length > 0)
                    {
                        SelectedText = Environment.NewLine;
                    }
                    else
                    {
                        Text = Text.Insert(nCursor, Environment.NewLine);
                    }

                    SelectionStart = nCursor + Environment.NewLine.Length;
                    DocProxy.ModifyEditText(SelectionStart, SelectionStart, Text);

                    UpdateEditPos();
                }

                e.Handled = true;

                IsEventLock = false;
            }
            
            // Updated for every key that reaches this point, so only the key directly before an
            // Alt press counts.
            imeProcessed = e.Key == Key.ImeProcessed;

            // Enter and Tab commit by moving the active cell and returning focus to the main view;
            // they are marked handled so the text box does not insert them.
            if (e.Key == Key.Return)
            {
                DocProxy.MoveActiveCell(VK_RETURN);
                FrameProxy.SetFocusMainView();
                e.Handled = true;

                return;
            }
            else if (e.Key == Key.Tab)
            {
                DocProxy.MoveActiveCell(VK_TAB);
                FrameProxy.SetFocusMainView();
                e.Handled = true;

                return;
            }
            else if (e.Key == Key.Escape)
            {
                DocProxy.EndEdit(false, true);
                FrameProxy.SetFocusMainView();
            }
            else if (e.Key == Key.F4)
            {
                UpdateEditPos();
                DocProxy.ChangeAbsRel();

                FrameProxy.SetFocusMainView();
            }
            else if (e.Key == Key.F6)
            {
                UpdateEditPos();
                DocProxy.ChangeCalcFormula();

                FrameProxy.SetFocusMainView();
            }
        }

        /// <summary>
        /// The clip and fill start 3 pixels left of the control. Braces are drawn only when the
        /// formula is an array formula, the bar is unfocused and has text: "{" at x = -3 and "}" 3
        /// pixels right of the last character's rectangle.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            drawingContext.PushClip(new RectangleGeometry(new Rect(-3, 0, this.ActualWidth, this.ActualHeight)));

            if (mEditSkinBrush != null)
                drawingContext.DrawRectangle(mEditSkinBrush, null, new Rect(-3, 0, this.ActualWidth, this.ActualHeight));

            if (IsArrayFormula == true && this.IsFocused == false && this.Text.Length > 0)
            {
                // 그려주기
                FormattedText closeBraceText = new FormattedText("}", System.Globalization.CultureInfo.CurrentCulture, this.FlowDirection,
                                                                 new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch),
                                                                 this.FontSize, Brushes.Black);

                FormattedText openBraceText = new FormattedText("{", System.Globalization.CultureInfo.CurrentCulture, this.FlowDirection,
                                                                 new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch),
                                                                 this.FontSize, Brushes.Black);
                // { 는 left쪽에 그려주고
                Rect startRect = new Rect(Padding.Left, Padding.Top, 0, 0);

                drawingContext.DrawText(openBraceText, new Point(-3, Padding.Top));

                // } 는 text 영역이 다 차면 보이도록...
                startRect = GetRectFromCharacterIndex(this.Text.Length - 1, true);

                drawingContext.DrawText(closeBraceText, new Point(startRect.Right + 3, startRect.Top));
            }
        }
        #endregion

        #region Utilltity
        // Edit영역과 Equation을 Sync맞추는 Function
        protected void UpdateEditPos()
        {
            int nStart = this.SelectionStart;
            int nEnd = nStart + this.SelectionLength;

            if (nStart != mStartPos || nEnd != mEndPos)
            {
                mStartPos = nStart;
                mEndPos = nEnd;
                DocProxy.SetEditSel(mStartPos, mEndPos);
            }
        }
        #endregion

        /// <summary>
        /// On rejection the error message is shown and focus returns here so the user can correct
        /// the formula; on acceptance any pending range pick is ended.
        /// </summary>
        protected void CheckShapeFomula()
        {
            bool bCorrectScript = DocProxy.InsertShapeFomula(this.Text);
            shapeFormulaRejected = !bCorrectScript;
            if (bCorrectScript == false)
            {
                string strShowMessageBox = HclApp.StringManager.GetString("IDS_WRONG_SHAPE_FORMULA", false);
                Hnc.Controls.MessageBox.Show(
                        Hcl.HclApp.ControlEngine,
                        strShowMessageBox, Hcl.HclApp.ControlEngine.PathManager.AppName, Hnc.Controls.MessageBox.ButtonStyle.OK, Hnc.Controls.MessageBox.IconStyle.Error);

                SetFocus();
            }
            else
            {
                HclAppModule.HclUtilProxy.EndPickRange();
            }

        }

        #region IEditImpl Members

        public bool CanRedo()
        {
            return base.CanRedo;
        }

        public bool CanUndo()
        {
            return base.CanUndo;
        }

        public void Copy()
        {
            base.Copy();
        }

        public void Cut()
        {
            base.Cut();
        }

        /// <summary>
        /// Reports the end as start plus length, so it is never before the start.
        /// </summary>
        public void GetSel(ref Int32 nStart, ref Int32 nEnd)
        {
            nStart = this.SelectionStart;
            nEnd = this.SelectionStart + this.SelectionLength;
        }

        public string GetText()
        {
            return this.Text;
        }

        /// <summary>
        /// Screen coordinates are truncated to int, and the method always reports success.
        /// </summary>
        public bool GetWindowRect(ref int left, ref int top, ref int right, ref int bottom)
        {
            Point pnt = this.PointToScreen(new Point(0, 0));

            left = (int)pnt.X;
            top = (int)pnt.Y;

            right = (int)(pnt.X + this.ActualWidth);
            bottom = (int)(pnt.Y + this.ActualHeight);

            return true;
        }

        /// <summary>
        /// Overwrite mode is never reported, whatever the keyboard state.
        /// </summary>
        public bool IsOverwriteMode()
        {
            return false;
        }

        public void Paste()
        {
            base.Paste();
        }

        public bool Redo()
        {
            return base.Redo();
        }

        public void SetFocus()
        {
            if (!IsFocused)
                this.Focus();
        }

        /// <summary>
        /// Nothing is selected only when both values are negative. -1 stands for the text start or
        /// end and reversed ends are swapped: SetSel(-1, 3) selects 0..3, and SetSel(5, 2) calls
        /// Select(2, 3).
        /// </summary>
        public void SetSel(Int32 nStart, Int32 nEnd)
        {
            if (nStart >= 0 || nEnd >= 0)
            {
                if (nStart == -1)
                    nStart = 0;

                if (nEnd == -1)
                    nEnd = this.Text.Length;

                if (nStart > nEnd)
                {
                    int nTemp = nEnd;
                    nEnd = nStart;
                    nStart = nTemp;
                }

                base.Select(nStart, nEnd - nStart);
            }
        }

        /// <summary>
        /// The lock stops OnTextChanged and OnSelectionChanged from sending this document-supplied
        /// text and selection back to the document.
        /// </summary>
        public void SetText(String lpszText, Int32 nSelStart, Int32 nSelEnd)
        {
            this.IsEventLock = true;
            this.Text = lpszText;

            this.SetSel(nSelStart, nSelEnd);
            this.IsEventLock = false;

            this.InvalidateVisual();
        }

        public bool Undo()
        {
            return base.Undo();
        }

        public bool IsEditable
        {
            get { return !this.IsReadOnly; }
            set { this.IsReadOnly = !value; }
        }

        public FrameworkElement GetNativeCommandTarget()
        {
            return this;
        }

        #endregion

        #region Create Menu

        /// <summary>
        /// Without a started edit-extension manager there is no context menu, and neither the
        /// opening nor the hot-key handler is attached.
        /// </summary>
        private void InitContextMenu()
        {
            menu = Hnc.Controls.Manager.EditExt.Instance.IsStarted
                    ? Hnc.Controls.Manager.EditExt.Instance.CreateMenu() : null;
            if (menu == null)
                return;
            menu.ContextMenuableTarget = this;
            ContextMenu = menu.GetImpl() as ContextMenu;

            ContextMenu.FontSize = 12;

            this.ContextMenuOpening += new ContextMenuEventHandler(HclEqEdit_ContextMenuOpening);
            this.HotKeyRun += new EventHandler<EditExtEventArgs>(HclEqEdit_HotKeyRun);
        }

        /// <summary>
        /// Shows the arrow cursor while the control cannot take focus, and the default text cursor
        /// otherwise.
        /// </summary>
        void HclEqEdit_FocusableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Cursor = Focusable ? null : Cursors.Arrow;
        }

        /// <summary>
        /// A null brush shows the default caret while focused; losing focus paints the caret in the
        /// background color, which hides it.
        /// </summary>
        void HclEqEdit_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            CaretBrush = null;
        }

        void HclEqEdit_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            CaretBrush = this.Background;
        }

        void HclEqEdit_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            Hnc.Controls.Manager.EditExt.Instance.ChangeMenuMode(this, ref menu,
                    Hnc.Controls.Manager.ContextMenuStyle.Normal);
        }

        /// <summary>
        /// Symbol and Hanja dialogs are skipped for read-only or numeric editors; other event types
        /// are ignored.
        /// </summary>
        void HclEqEdit_HotKeyRun(object sender, EditExtEventArgs e)
        {
            if (IsEditable == false || IsNumeric == true)
                return;

            switch (e.EventType)
            {
                case EditExtEventType.Symbol:
                    Hnc.Controls.Manager.EditExt.Instance.DoSymbolDlg(this);
                    break;
                case EditExtEventType.Hanja:
                    Hnc.Controls.Manager.EditExt.Instance.DoHanjaDlg(this);
                    break;
                case EditExtEventType.HanjaBusu:
                    Hnc.Controls.Manager.EditExt.Instance.DoHanjaBusuDlg(this);
                    break;
                case EditExtEventType.HanjaMean:
                    Hnc.Controls.Manager.EditExt.Instance.DoHanjaMeanDlg(this);
                    break;
            }
        }

        #endregion

        #region IContextMenuable Members

        /// <summary>
        /// The explicit IContextMenuable members forward to the text box's own selection, text and
        /// limits so the shared menu can edit this control.
        /// </summary>
        void Hnc.Controls.Widgets.IContextMenuable.Select(int start, int length)
        {
            base.Select(start, length);
        }

        string Hnc.Controls.Widgets.IContextMenuable.Text
        {
            get { return Text; }
            set { Text = value; }
        }

        string Hnc.Controls.Widgets.IContextMenuable.SelectedText
        {
            get { return SelectedText; }
            set { SelectedText = value; }
        }

        int Hnc.Controls.Widgets.IContextMenuable.SelectionStart
        {
            get { return SelectionStart; }
        }

        int Hnc.Controls.Widgets.IContextMenuable.SelectionLength
        {
            get { return SelectionLength; }
        }

        int Hnc.Controls.Widgets.IContextMenuable.MaxLength
        {
            get { return MaxLength; }
        }

        bool Hnc.Controls.Widgets.IContextMenuable.IsNumeric
        {
            get { return IsNumeric; }
            set { IsNumeric = value; }
        }

        #endregion

    }
}
