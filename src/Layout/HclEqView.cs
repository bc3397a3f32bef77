/*
 * Runs the formula bar view: a name box, a recent-function box, Enter, Cancel and Function
 * buttons, an expand toggle, and a text editor paired with a separate scroll bar. The constructor
 * wires the editor to the frame and attaches control events. The Loaded handler then finds
 * template parts, restyles them and hooks the recent-function box. Each layout pass of the view
 * reads enable and visibility bit masks from the frame's UI helper and applies them to the
 * controls. The editor's layout pass feeds its scroll range to the scroll bar, and the scroll bar
 * sends the new offset back. Dispose detaches every handler before it drops the control
 * references.
 */
using HclAppModule;
using HclEngineWrapper;
using Hnc.Office.Util;
using HncParameterSetModule;
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Hnc.Controls;

namespace Hcl.Layout
{
    /// <summary>
    /// HclEqView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class HclEqView
    {
        /// <summary>
        /// Bits for the nFlags argument of EnterDefinedName. Modifiers are compared for equality,
        /// so Shift+Ctrl sets neither bit and the value stays 0.
        /// </summary>
        private const int MK_SHIFT = 0x0004;		// 시프트가 눌려진 상태
        private const int MK_CONTROL = 0x0008;		// 컨트롤이 눌려진 상태

        //===================================== Scroll Column
        private RowDefinition prevRowDefinition = null;
        /// <summary>
        /// Arrow rows of the scroll bar template, found by name in the Loaded handler. They stay
        /// null if the template lacks them, so every use checks for null.
        /// </summary>
        private RowDefinition nextRowDefinition = null;
        /// <summary>
        /// Read once from the skin dictionary when the object is built. The unboxing cast needs the
        /// stored value to be a boxed double.
        /// </summary>
        private double ScrollButtonSize = (double)HclApp.SkinManager.Dic[(object)"_EquationBar.ScrollBar.Button.Size"];

        //===================================== View Update Event
        public event RoutedEventHandler ExpandButtonClick;

        //===================================== 
        private HclNormalLayout normalLayout = null;
        /// <summary>
        /// Template parts that stay null until the Loaded handler runs.
        /// </summary>
        private TextBox EditDefinedNameCombo = null;
        private TextBox EditRecentFuncCombo = null;
        private Popup PopupRecentFuncCombo = null;
        /// <summary>
        /// Set by a mouse press inside the recent-function popup and cleared when its drop-down
        /// closes. A selection made by keyboard therefore opens no dialog.
        /// </summary>
        private bool IsClickedRecentFuncList;
        /// <summary>
        /// Makes a second Dispose call do nothing.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Derived from normalLayout, so these return null once Dispose has cleared it.
        /// </summary>
        private HclFrame Frame { get { return normalLayout?.Frame; } }

        private HclFrameProxy FrameProxy { get { return Frame?.FrameProxy; } }

        private HclDocProxy DocProxy { get { return Frame?.DocProxy; } }

        /// <summary>
        /// An indeterminate (null) IsChecked reads as collapsed.
        /// </summary>
        public bool Expanded
        {
            get { return ExpandButton.IsChecked == true; }
            set { ExpandButton.IsChecked = value; }
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the named controls. normalLayout
        /// must be set before Frame is read for the editor.
        /// </summary>
        public HclEqView(HclNormalLayout view)
        {
            InitializeComponent();
            normalLayout = view;
            EqEdit.InitHclEqEdit(Frame);

            // The name box is centered at rest and aligned left while it has focus (see the
            // GotFocus and LostFocus handlers).
            DefinedNameCombo.VerticalContentAlignment = VerticalAlignment.Center;
            DefinedNameCombo.HorizontalContentAlignment = HorizontalAlignment.Center;
            RecentFuncCombo.VerticalContentAlignment = VerticalAlignment.Center;

            DefinedNameCombo.ToolTip = HclApp.StringManager.GetString("IDS_NameComboBox");
            FunctionButton.ToolTip = HclApp.StringManager.GetString("IDS_EQBarFunction");
            ConfirmButton.ToolTip = HclApp.StringManager.GetString("IDS_Ok");
            CancelButton.ToolTip = HclApp.StringManager.GetString("IDS_Cancel");

            // Builds the templates now. Their named parts are looked up later, in the Loaded
            // handler.
            DefinedNameCombo.ApplyTemplate();
            RecentFuncCombo.ApplyTemplate();
            EditorScrollBar.ApplyTemplate();

            RegisterEvent();

            Loaded += HclEqView_Loaded;
        }

        /// <summary>
        /// Template part lookups happen here, where the visual tree exists. The parts
        /// UnregisterEvent detaches are the ones hooked here.
        /// </summary>
        private void HclEqView_Loaded(object sender, EventArgs e)
        {
            EditDefinedNameCombo = DefinedNameCombo.Template.FindName("PART_EditableTextBox", DefinedNameCombo) as TextBox;
            EditRecentFuncCombo = RecentFuncCombo.Template.FindName("PART_EditableTextBox", RecentFuncCombo) as TextBox;
            PopupRecentFuncCombo = RecentFuncCombo.Template.FindName("PART_Popup", RecentFuncCombo) as Popup;

            // 함수 인수 대화상자가 콤보박스 버튼 라인 밖으로 삐져 나오게 표시 됨
            ControlTemplate EQComboToggleButton = this.FindResource("EQComboToggleButton") as ControlTemplate;
            // The name "5_T" is looked up in each combo's template. The toggle template is
            // replaced only when the resource and the part are both found.
            ToggleButton NameComboToggleButton = DefinedNameCombo.Template.FindName("5_T", DefinedNameCombo) as ToggleButton;
            ToggleButton RecentComboToggleButton = RecentFuncCombo.Template.FindName("5_T", RecentFuncCombo) as ToggleButton;
            if (EQComboToggleButton != null)
            {
                if (NameComboToggleButton != null)
                    NameComboToggleButton.Template = EQComboToggleButton;

                if (RecentComboToggleButton != null)
                    RecentComboToggleButton.Template = EQComboToggleButton;
            }

            // Makes the recent-function text read-only, unfocusable and arrow-cursored, so a click
            // on it works like a button. The preview handler opens the function dialog for the
            // shown name.
            if (EditRecentFuncCombo != null)
            {
                EditRecentFuncCombo.IsReadOnly = true;
                EditRecentFuncCombo.Focusable = false;
                EditRecentFuncCombo.Cursor = Cursors.Arrow;
                EditRecentFuncCombo.PreviewMouseLeftButtonDown += EditRecentFuncCombo_MouseLeftButtonDown;
            }

            if (PopupRecentFuncCombo != null)
            {
                PopupRecentFuncCombo.PreviewMouseLeftButtonDown += PopupRecentFuncCombo_MouseLeftButtonDown;
            }

            //===================================== Scroll Column
            prevRowDefinition = EditorScrollBar.Template.FindName("2_T", EditorScrollBar) as RowDefinition;
            if (prevRowDefinition != null)
            {
                prevRowDefinition.MaxHeight = ScrollButtonSize;
            }

            nextRowDefinition = EditorScrollBar.Template.FindName("4_T", EditorScrollBar) as RowDefinition;
            if (nextRowDefinition != null)
            {
                nextRowDefinition.MaxHeight = ScrollButtonSize;
            }
        }

        /// <summary>
        /// If the bar is shorter than two buttons, the height is split evenly between the rows.
        /// Example: size 16 and ActualHeight 20 give each row 10. Otherwise MinHeight goes back to
        /// the button size. With MaxHeight set to the same value, each row is then fixed at that
        /// size whatever Height the first branch left.
        /// </summary>
        private void EditorScrollBar_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            //===================================== Scroll Column
            if (EditorScrollBar.ActualHeight < ScrollButtonSize * 2)
            {
                double EachScrollBtnHeight = EditorScrollBar.ActualHeight / 2;
                if (prevRowDefinition != null)
                {
                    prevRowDefinition.MinHeight = 0;
                    prevRowDefinition.Height = new GridLength(EachScrollBtnHeight);
                }
                if (nextRowDefinition != null)
                {
                    nextRowDefinition.MinHeight = 0;
                    nextRowDefinition.Height = new GridLength(EachScrollBtnHeight);
                }
            }
            else
            {
                if (prevRowDefinition != null) 
                    prevRowDefinition.MinHeight = ScrollButtonSize;
                if (nextRowDefinition != null) 
                    nextRowDefinition.MinHeight = ScrollButtonSize;
            }
        }

        /// <summary>
        /// Reacts only when the close follows a click in the popup. The last index is the extra
        /// entry UpdateFuncList appends, so it sends a single space instead of its text.
        /// </summary>
        private void RecentFuncCombo_DropDownClosed(object sender, EventArgs e)
        {
            if (IsClickedRecentFuncList && RecentFuncCombo.SelectedItem != null)
            {
                string funcName;

                if (RecentFuncCombo.SelectedIndex != RecentFuncCombo.Items.Count - 1)
                    funcName = RecentFuncCombo.SelectedItem.ToString();
                else
                    funcName = " ";

                CallFunctionDlg(funcName);
            }
            // Cleared on every close, so an earlier click cannot carry over to a later keyboard
            // close.
            IsClickedRecentFuncList = false;
        }

        /// <summary>
        /// 수식 바의 편집 상태 변경
        /// </summary>
        void SetEqBarInEdit()
        {
            // Turns off in-cell editing only when it is active.
            if (DocProxy.IsEditingInCell())
                DocProxy.SetEditingInCell(false);
        }

        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// Cleanup runs only on the first call with disposing true, but disposed is set on any
        /// call. A later call with disposing true then does nothing.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (normalLayout != null)
                    {
                        normalLayout = null;
                    }

                    // Must come before the controls are nulled, because UnregisterEvent
                    // dereferences each of them.
                    UnregisterEvent();

                    // Only the editor, the name box and the three command buttons are disposed.
                    // The other references are only dropped.
                    if (EqEdit != null)
                    {
                        EqEdit?.Dispose();
                        EqEdit = null;
                    }

                    if (DefinedNameCombo != null)
                    {
                        DefinedNameCombo.Dispose();
                        DefinedNameCombo = null;
                    }

                    if (CancelButton != null)
                    {
                        CancelButton.Dispose();
                        CancelButton = null;
                    }

                    if (ConfirmButton != null)
                    {
                        ConfirmButton.Dispose();
                        ConfirmButton = null;
                    }

                    if (FunctionButton != null)
                    {
                        FunctionButton.Dispose();
                        FunctionButton = null;
                    }

                    //====================================== EqView Update
                    if (ExpandButton != null)
                    {
                        ExpandButton = null;
                    }

                    if (RecentFuncCombo != null)
                    {
                        RecentFuncCombo = null;
                    }

                    //====================================== Scroll Column
                    if (prevRowDefinition != null)
                    {
                        prevRowDefinition = null;
                    }

                    if (nextRowDefinition != null)
                    {
                        nextRowDefinition = null;
                    }

                    //======================================
                    if (EditDefinedNameCombo != null)
                    {
                        EditDefinedNameCombo = null;
                    }

                    if (EditRecentFuncCombo != null)
                    {
                        EditRecentFuncCombo = null;
                    }

                    if (PopupRecentFuncCombo != null)
                    {
                        PopupRecentFuncCombo = null;
                    }
                }
            }
            disposed = true;
        }
        #endregion

        /// <summary>
        /// Passes the function name to the actor through the BX_CELLEDIT_FUNC app property. The
        /// property is reset to empty right after Run returns, so a later run does not see a stale
        /// name.
        /// </summary>
        void CallFunctionDlg(string funcName)
        {
            HclApp.Instance.AppProperty.SetProperty((uint)ProID.BX_CELLEDIT_FUNC, funcName);
            HclApp.ActorManager.Run("FunctionAlways");
            HclApp.Instance.AppProperty.SetProperty((uint)ProID.BX_CELLEDIT_FUNC, "");
        }

        #region UI Event 정의
        /// <summary>
        /// The template-part handlers are attached in the Loaded handler instead, because those
        /// parts do not exist yet. OnUpdateUI runs on every layout pass of this view.
        /// </summary>
        private void RegisterEvent()
        {
            DefinedNameCombo.DropDownOpened += DefinedNameCombo_DropDownOpened;
            DefinedNameCombo.SelectionChanged += DefinedNameCombo_SelectionChanged;
            DefinedNameCombo.KeyDown += DefinedNameCombo_KeyDown;
            DefinedNameCombo.GotFocus += DefinedNameCombo_GotFocus;
            DefinedNameCombo.LostFocus += DefinedNameCombo_LostFocus;

            CancelButton.Commanding += new EventHandler(CancelButton_Commanding);
            ConfirmButton.Commanding += new EventHandler(ConfirmButton_Commanding);
            FunctionButton.Commanding += new EventHandler(FunctionButton_Commanding);


            ExpandButton.Click += ExpandButton_Click;
            ExpandButton.Checked += ExpandButton_Changed;
            ExpandButton.Unchecked += ExpandButton_Changed;
            RecentFuncCombo.IsVisibleChanged += RecentFuncCombo_IsVisibleChanged;
            RecentFuncCombo.DropDownClosed += RecentFuncCombo_DropDownClosed;

            EqEdit.LayoutUpdated += EqEdit_LayoutUpdated;
            EditorScrollBar.Scroll += EditorScrollBar_Scroll;
            EditorScrollBar.SizeChanged += EditorScrollBar_SizeChanged;
            this.LayoutUpdated += OnUpdateUI;
        }

        /// <summary>
        /// Mirrors RegisterEvent and also removes the Loaded-time handlers. Their null checks cover
        /// a view that never loaded. Removing a new EventHandler works because delegates compare by
        /// target and method.
        /// </summary>
        private void UnregisterEvent()
        {
            Loaded -= HclEqView_Loaded;
            if (EditRecentFuncCombo != null)
            {
                EditRecentFuncCombo.PreviewMouseLeftButtonDown -= EditRecentFuncCombo_MouseLeftButtonDown;
            }

            if (PopupRecentFuncCombo != null)
            {
                PopupRecentFuncCombo.PreviewMouseLeftButtonDown -= PopupRecentFuncCombo_MouseLeftButtonDown;
            }

            DefinedNameCombo.DropDownOpened -= DefinedNameCombo_DropDownOpened;
            DefinedNameCombo.SelectionChanged -= DefinedNameCombo_SelectionChanged;
            DefinedNameCombo.KeyDown -= DefinedNameCombo_KeyDown;
            DefinedNameCombo.GotFocus -= DefinedNameCombo_GotFocus;
            DefinedNameCombo.LostFocus -= DefinedNameCombo_LostFocus;

            CancelButton.Commanding -= new EventHandler(CancelButton_Commanding);
            ConfirmButton.Commanding -= new EventHandler(ConfirmButton_Commanding);
            FunctionButton.Commanding -= new EventHandler(FunctionButton_Commanding);

            ExpandButton.Click -= ExpandButton_Click;
            ExpandButton.Checked -= ExpandButton_Changed;
            ExpandButton.Unchecked -= ExpandButton_Changed;
            RecentFuncCombo.IsVisibleChanged -= RecentFuncCombo_IsVisibleChanged;
            RecentFuncCombo.DropDownClosed -= RecentFuncCombo_DropDownClosed;

            EqEdit.LayoutUpdated -= EqEdit_LayoutUpdated;
            EditorScrollBar.Scroll -= EditorScrollBar_Scroll;
            EditorScrollBar.SizeChanged -= EditorScrollBar_SizeChanged;
            this.LayoutUpdated -= OnUpdateUI;
            // Hands the ExpandButtonClick delegate to ExtensionMethods.Dispose.
            ExtensionMethods.Dispose(ExpandButtonClick);
        }

        private void DefinedNameCombo_LostFocus(object sender, RoutedEventArgs e)
        {
            DefinedNameCombo.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
        }

        private void DefinedNameCombo_GotFocus(object sender, RoutedEventArgs e)
        {
            DefinedNameCombo.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
        }

        /// <summary>
        /// A preview event, so the flag is set before the list item handles the click and the
        /// drop-down closes.
        /// </summary>
        private void PopupRecentFuncCombo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IsClickedRecentFuncList = true;
        }
        /// <summary>
        /// Opens the dialog for the displayed name, which after UpdateFuncList is the first list
        /// item.
        /// </summary>
        private void EditRecentFuncCombo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CallFunctionDlg(EditRecentFuncCombo.Text);
        }

        /// <summary>
        /// Navigates only while the list is open, so selection changes made in code do not move the
        /// cursor. The null check covers the reset caused by Items.Clear in DropDownOpened.
        /// </summary>
        private void DefinedNameCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DefinedNameCombo.IsDropDownOpen && DefinedNameCombo.SelectedItem != null)
            {
                DocProxy.GotoDefinedName(DefinedNameCombo.SelectedItem.ToString());
                FrameProxy.SetFocusMainView();
            }
        }

        /// <summary>
        /// Acts only on Enter and ignores other keys. Focus returns to the main view whether or not
        /// the name was accepted.
        /// </summary>
        private void DefinedNameCombo_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                int nFlags = 0;
                if (Keyboard.Modifiers == ModifierKeys.Shift)
                    nFlags |= MK_SHIFT;
                else if (Keyboard.Modifiers == ModifierKeys.Control)
                    nFlags |= MK_CONTROL;

                if (DocProxy.EnterDefinedName(EditDefinedNameCombo.Text, nFlags))
                {
                    // An accepted entry is added to the list, but the next drop-down clears and
                    // reloads the list from GetCellNames.
                    DefinedNameCombo.Items.Add(EditDefinedNameCombo.Text);
                }
                else
                {
                    // On failure the box shows the name FindCellName returns in place of the
                    // rejected text.
                    DefinedNameCombo.Text = DocProxy.FindCellName();
                }

                FrameProxy.SetFocusMainView();
            }
        }

        /// <summary>
        /// Reloads the list each time the box becomes visible, for example when OnUpdateUI shows
        /// it.
        /// </summary>
        private void RecentFuncCombo_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (RecentFuncCombo.IsVisible)
                UpdateFuncList();
        }

        private void FunctionButton_Commanding(object sender, EventArgs e)
        {
            HclApp.ActorManager.Run("FunctionDlg");
        }

        private void ConfirmButton_Commanding(object sender, EventArgs e)
        {
            // Only the first argument differs from the cancel handler's call.
            DocProxy.EndEdit(true, true);
        }

        private void CancelButton_Commanding(object sender, EventArgs e)
        {
            DocProxy.EndEdit(false, true);
        }

        /// <summary>
        /// Forwards the click, with its original sender and arguments, to the ExpandButtonClick
        /// subscribers.
        /// </summary>
        private void ExpandButton_Click(object sender, RoutedEventArgs e)
        {
            if (ExpandButtonClick != null)
            {
                ExpandButtonClick(sender, e);
            }
        }

        /// <summary>
        /// Keeps the external scroll bar in step with the editor. Example: extent 100 and viewport
        /// 40 give Maximum 60 and LargeChange 40, with Value set to the current offset.
        /// </summary>
        private void EqEdit_LayoutUpdated(object sender, EventArgs e)
        {
            double viewportHeight = EqEdit.ViewportHeight;
            double extentHeight = EqEdit.ExtentHeight;
            if (viewportHeight < extentHeight)
            {
                EditorScrollBar.Minimum = 0;
                EditorScrollBar.Maximum = extentHeight - viewportHeight;
                EditorScrollBar.Value = EqEdit.VerticalOffset;
                EditorScrollBar.LargeChange = viewportHeight;
                // RangeBase starts SmallChange at 0.1. Once it is set to a line pitch of 1 or
                // more, it is not measured again.
                if (EditorScrollBar.SmallChange < 1.0)
                {
                    int lineIndex = EqEdit.GetFirstVisibleLineIndex();
                    // The line pitch is the distance between the bottoms of the first visible line
                    // and the line after it.
                    Rect rect = EqEdit.GetRectFromCharacterIndex(EqEdit.GetCharacterIndexFromLineIndex(lineIndex));
                    double y1 = rect.Bottom;
                    double y2 = EqEdit.GetRectFromCharacterIndex(EqEdit.GetCharacterIndexFromLineIndex(lineIndex + 1)).Bottom;
                    EditorScrollBar.SmallChange = y2 - y1;
                }
            }
            else
            {
                // When all content fits, the range collapses to zero so the thumb cannot move.
                EditorScrollBar.Minimum = 0;
                EditorScrollBar.Maximum = 0;
                EditorScrollBar.Value = 0;
            }
        }

        private void EditorScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Skips a scroll that would not change the offset. EqEdit_LayoutUpdated then copies
            // the resulting offset back into Value.
            if (e.NewValue != EqEdit.VerticalOffset)
            {
                EqEdit.ScrollToVerticalOffset(e.NewValue);
            }
        }

        private void ExpandButton_Changed(object sender, RoutedEventArgs e)
        {
            // Handles both Checked and Unchecked. The scroll bar takes space only while the editor
            // is expanded.
            EditorScrollBar.Visibility = Expanded ? Visibility.Visible : Visibility.Collapsed;
        }

        private void DefinedNameCombo_DropDownOpened(object sender, EventArgs e)
        {
            // The text is saved first and restored after Items.Clear, which resets the selection
            // and can change the text shown. An empty text is not restored.
            string nameBoxStr = DefinedNameCombo.Text;
            DefinedNameCombo.Items.Clear();
            if (nameBoxStr != null && nameBoxStr.Length > 0)
            {
                DefinedNameCombo.Text = nameBoxStr;
            }
            // A null result leaves the list empty.
            string[] cellNames = DocProxy.GetCellNames();
            if (cellNames == null)
            {
                return;
            }
            for (int i = 0; i < cellNames.Length; i++)
            {
                DefinedNameCombo.Items.Add(cellNames[i]);
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch. Example: three stored functions give items 0 to 2, the
        /// localized add entry becomes item 3, and item 0 is selected. If the PS_FUNCLIST item is
        /// missing, the box stays empty and gets no add entry.
        /// </summary>
        public void UpdateFuncList()
        {
            RecentFuncCombo.Items.Clear();
            HncParameterSet paramSet = new HncParameterSet((int)GSM.EQ_RECENT_FUNCLIST);
            // The set returned by LoadRecentFuncList replaces the one passed in.
            paramSet = DocProxy.LoadRecentFuncList(paramSet);

            if (paramSet.ItemExist((uint)PsetItem.PS_FUNCLIST))
            {
                HncParameterArray paramArray = paramSet.GetItemArray((uint)PsetItem.PS_FUNCLIST);
                int count = paramArray.GetCount();
                for (int i = 0; i < count; i++)
                {
                    string funcName = paramArray.GetString(i);
                    RecentFuncCombo.Items.Add(funcName);
                }

                string addFunctionStr = HclApp.StringManager.GetString("IDFS_ADD_FUNCTION");
                if (addFunctionStr.Length > 0)
                {
                    RecentFuncCombo.Items.Add(addFunctionStr);
                }

                if (RecentFuncCombo.Items.Count > 0)
                {
                    RecentFuncCombo.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Runs on every layout pass and does nothing without a frame, as after Dispose. Each state
        /// bit enables one control, and each visible bit shows one control.
        /// </summary>
        public void OnUpdateUI(object sender, EventArgs e)
        {
            int state = 0;
            int visible = 0;
            if (Frame != null)
            {
                Frame.GetUIHelper().GetEqBarControlsState(ref state, ref visible);

                DefinedNameCombo.IsEnabled = (state & (int)HclDefineValue.UIHelperCls_EqBarControlsState_DEFINE_NAME) != 0;
                RecentFuncCombo.IsEnabled = (state & (int)HclDefineValue.UIHelperCls_EqBarControlsState_FUNCTION_NAME) != 0;
                CancelButton.IsEnabled = (state & (int)HclDefineValue.UIHelperCls_EqBarControlsState_CANCEL) != 0;
                ConfirmButton.IsEnabled = (state & (int)HclDefineValue.UIHelperCls_EqBarControlsState_ENTER) != 0;
                ExpandButton.IsEnabled = (state & (int)HclDefineValue.UIHelperCls_EqBarControlsState_MULTILINE) != 0;
                EqEdit.Focusable = (state & (int)HclDefineValue.UIHelperCls_EqBarControlsState_INPUTBOX) != 0;

                // Compared for equality, not as a bit test. Only the exact LAYOUT_HIDE value
                // collapses the whole bar.
                if (visible == (int)ToolBarButtonType.LAYOUT_HIDE)
                {
                    if (Frame.LayoutManager.GetEqViewVisibility() != Visibility.Collapsed)
                        Frame.LayoutManager.SetEqViewVisibility(Visibility.Collapsed);
                }
                else
                {
                    // Calls the layout manager only when a change is needed. It also re-shows the
                    // bar when it reports Visible but has zero height.
                    if (Frame.LayoutManager.GetEqViewVisibility() != Visibility.Visible || EQVIEW.ActualHeight == 0)
                        Frame.LayoutManager.SetEqViewVisibility(Visibility.Visible);

                    // The two combos collapse and free their space. The buttons below only hide,
                    // so they keep their place in the layout.
                    DefinedNameCombo.Visibility = ((visible & (int)HclDefineValue.UIHelperCls_EqBarControlsVisible_DEFINE_NAME) != 0) ? Visibility.Visible : Visibility.Collapsed;
                    RecentFuncCombo.Visibility = ((visible & (int)HclDefineValue.UIHelperCls_EqBarControlsVisible_FUNCTION_NAME) != 0) ? Visibility.Visible : Visibility.Collapsed;
                    CancelButton.Visibility = ((visible & (int)HclDefineValue.UIHelperCls_EqBarControlsVisible_CANCEL) != 0) ? Visibility.Visible : Visibility.Hidden;
                    ConfirmButton.Visibility = ((visible & (int)HclDefineValue.UIHelperCls_EqBarControlsVisible_ENTER) != 0) ? Visibility.Visible : Visibility.Hidden;
                    ExpandButton.Visibility = ((visible & (int)HclDefineValue.UIHelperCls_EqBarControlsVisible_MULTILINE) != 0) ? Visibility.Visible : Visibility.Hidden;
                }
            }
        }
        #endregion
    }
}
