/*
 * Runs a three-step wizard dialog that splits the text of a sheet column into several columns,
 * using the layout loaded from hcell_split_text_dlg.xml. OnInitDialog reads the row range and
 * column from the parameter set, finds the controls and wires their events so that each option
 * change is written straight into the TextToColumns preview widget. The preview is filled by
 * scanning cell values through a CellScanManagerProxy, a few rows at a time as the preview
 * scrolls. Previous and Next move curLevel between the steps, and UpdateWizard picks the tab page
 * and view mode for each step. OnOK copies the widget's final settings back into the parameter set
 * before calling the base OnOK.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Hcl.Widgets;
using Hnc.Controls;
using Hnc.Controls.Panels;
using Hnc.Controls.Widgets;
using HclAppModule;
using HclAppModule.Enum;
using Label = Hnc.Controls.Widgets.Label;

namespace Hcl.Dialog
{
    /// <summary>
    /// State shared by the handlers: the source rows and column, the current step, and the controls
    /// found in OnInitDialog, which stay null when the layout lacks them.
    /// </summary>
    public class SplitTextDlg : HclParameterSetDlg
    {
        /// <summary>
        /// First and last row of the text to split and the source column, read from the parameter
        /// set; UpdateTextToColumns subtracts 1 from each before scanning.
        /// </summary>
        private int startRealRow;
        private int endRealRow;
        private int realColPos;
        
        public enum ItemId
        {
            None = 0 - 1,
        }

        public enum SetId
        {
            Main,
        }

        /// <summary>
        /// Start and One share the value 1, and Three and Finish share 3, so the steps run from 1
        /// to 3; UpdateWizard derives the tab page index from these values.
        /// </summary>
        public enum WizardLevel
        {
            None    = 0,
            Start   = 1,
            One     = 1,
            Two     = 2,
            Three   = 3,
            Finish  = 3,
        }
        
        private WizardLevel curLevel = WizardLevel.Start;


        // 컨트롤 
        private TabPanel                tabPanel;                           // 컨트롤 패널
        /// <summary>
        /// Holds the preview and the chosen settings: every option handler writes into it and OnOK
        /// reads the results back from it.
        /// </summary>
        private TextToColumns           textToColumnsWidget;
        private DialogButton            previousWidget;                     // '이전' 버튼
        private DialogButton            nextWidget;                         // '다음' 버튼

        /// <summary>
        /// Created in OnInitDialog and disposed in Dispose; supplies the cell values shown in the
        /// preview.
        /// </summary>
        private CellScanManagerProxy    cellScan;
        public IntPtr Action;
 

        // Delimiter 사용 방법 [Delimiter / Fixed Width]
        private Radio                   asDelimeterWidget;
        private Radio                   asWidthWidget;

        // 텍스트 구분 기호 [Tab, Semicolon, Comma, Space, Others]
        private Check                   othersWidget;
        /// <summary>
        /// Holds the single custom delimiter character, since its MaxLength is set to 1.
        /// </summary>
        private Edit                    othersTextWidget;

        // Text Binding Sign
        private Combo                   textBindingSignWidget;

        // Format Type
        private ISelectEditable         formatTypeWidget;


        /// <summary>
        /// Set by UpdateWizard and cleared by SplitTextDlg_Loaded once it has moved focus to the
        /// default control of the newly loaded tab page.
        /// </summary>
        private bool                    tabPanelFocus = false;

        private bool                    disposed;

        /// <summary>
        /// Number of preview rows shown at once; short scans are padded up to this count.
        /// </summary>
        private int viewItemCount = 4;


        /// <summary>
        /// Empty text given to filler preview rows.
        /// </summary>
        private readonly string dummy = "";
        

        public SplitTextDlg(Engine engine)
            :
            base(engine, "hcell_split_text_dlg.xml")
        {

        }

        /// <summary>
        /// Runs once: the disposed flag turns repeat calls into no-ops. Control references are
        /// dropped only when disposing, while the scan proxy is disposed on either path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {

                // 컨트롤 
                asDelimeterWidget = null;
                asWidthWidget = null;

                othersWidget = null;
                othersTextWidget = null;

                textBindingSignWidget = null;

                formatTypeWidget = null;

                tabPanel = null;
                textToColumnsWidget = null;
                previousWidget = null;
                nextWidget = null;
            }

            if (cellScan != null)
            {
                cellScan.Dispose();
                cellScan = null;
            }

            // The base class is disposed before the flag is set.
            base.Dispose(disposing);
            disposed = true;
        }

        protected override void OnInitDialog()
        {
            base.OnInitDialog();

            // Without a parameter set, no control is wired and the wizard is not shown.
            if (Set == null)
                return;


            startRealRow    = Set.GetUInt(16398);
            endRealRow      = Set.GetUInt(16399);
            realColPos      = Set.GetUInt(16397);

            // TabPanel
            tabPanel = Find("IDC_TabPanel", true) as TabPanel;

            string fullPath;

            // The file-name label stays collapsed unless the set carries a non-blank path. In that
            // case only the part after the last backslash is appended, so dir\file.txt adds
            // file.txt. A path with no backslash is appended whole, because LastIndexOf gives -1.
            Label textFileNameLabel = Find("IDC_Label_TextFileName", true) as Label;

            if (textFileNameLabel != null)
            {
                textFileNameLabel.Visibility = AttrType.Visibility.Collapsed;

                if (Set.ItemExist(16400))
                {
                    fullPath = Set.GetString(16400);

                    if (!string.IsNullOrWhiteSpace(fullPath))
                    {
                        textFileNameLabel.Caption += fullPath.Substring(fullPath.LastIndexOf('\\') + 1);
                        textFileNameLabel.Visibility = AttrType.Visibility.Visible;
                    }
                }
            }


            asDelimeterWidget = Find("IDC_DataTypeDelimeter", true) as Radio;
            asWidthWidget     = Find("IDC_DataTypeWidth", true) as Radio;

            if (asDelimeterWidget != null)
            {
                asDelimeterWidget.Commanding += SplitTextDlg_AsDelimeterWidget_Commanding;
            }
            if (asWidthWidget != null)
            {
                asWidthWidget.Commanding += SplitTextDlg_AsWidthWidget_Commanding;
            }


            // Tab starts checked here, but further down its state is overwritten by the Tab bit of
            // the widget's own DelimiterType.
            Check tabWidget = Find("IDC_Tab", true) as Check;
            if (tabWidget != null)
            {
                tabWidget.IsChecked = true;
                tabWidget.Commanding += tabCheck_Commanding;
            }

            Check semicolonWidget = Find("IDC_Semicolon", true) as Check;
            if (semicolonWidget != null)
            {
                semicolonWidget.Commanding += semicolonCheck_Commanding;
            }

            Check commaWidget = Find("IDC_Comma", true) as Check;
            if (commaWidget != null)
            {
                commaWidget.Commanding += commaCheck_Commanding;
            }

            Check spaceWidget = Find("IDC_Space", true) as Check;
            if (spaceWidget != null)
            {
                spaceWidget.Commanding += spaceCheck_Commanding;
            }

            othersWidget      = Find("IDC_Others", true) as Check;
            othersTextWidget = Find("IDC_OthersText", true) as Edit;


            if (othersWidget != null)
            {
                othersWidget.Commanding += SplitTextDlg_OthersWidget_Commanding;
            }
            if (othersTextWidget != null)
            {
                // One character forms the delimiter; SetOthersText uses only the first character
                // in any case.
                othersTextWidget.MaxLength = 1;
                othersTextWidget.Commanding += SplitTextDlg_OthersTextWidget_Commanding;
                othersTextWidget.TextChanged += SplitTextDlg_OthersTextWidget_TextChanged;
            }


            Check consecutiveWidget = Find("IDC_ReDelimeterToOne", true) as Check;
            if (consecutiveWidget != null)
            {
                consecutiveWidget.Commanding += reDelimeterCheck_Commanding;
            }



            textBindingSignWidget = Find("IDC_Combo_TextBindingSign", true) as Combo;

            if (textBindingSignWidget != null)
            {
                textBindingSignWidget.Commanding += SplitTextDlg_TextBindingSignWidget_Commanding;
            }

            

            // The three fixed-width message lines are joined into the first label, one per line,
            // and the other two labels are hidden. Hidden, unlike Collapsed, keeps their layout
            // space.
            Label fixedWidthLabel1 = Find("IDC_Label_FixedWidthMsg2", true) as Label;
            Label fixedWidthLabel2 = Find("IDC_Label_FixedWidthMsg3", true) as Label;
            Label fixedWidthLabel3 = Find("IDC_Label_FixedWidthMsg4", true) as Label;

            fixedWidthLabel1.Caption = string.Format("{0:s}\n{1:s}\n{2:s}", 
                                                     fixedWidthLabel1.Caption,
                                                     fixedWidthLabel2.Caption,
                                                     fixedWidthLabel3.Caption);

            fixedWidthLabel2.Visibility = AttrType.Visibility.Hidden;
            fixedWidthLabel3.Visibility = AttrType.Visibility.Hidden;


            formatTypeWidget = Find("IDC_Radio_General", true) as ISelectEditable;  
            if (formatTypeWidget != null)
            {
                formatTypeWidget.Commanding += SplitTextDlg_FormatTypeWidget_Commanding;                                                                    
            }


            textToColumnsWidget = Find("IDC_TextToColumns", true) as TextToColumns;
            if (textToColumnsWidget != null)
            {             
                textToColumnsWidget.SelectedColumnChanged += SplitTextDlg_TextToColumnsWidget_SelectedColumnChanged;
            }


            previousWidget = Find("IDC_Prev", true) as DialogButton;
            if (previousWidget != null)
            {
                previousWidget.Commanding += SplitTextDlg_PreviousWidget_Commanding;
            }

            nextWidget = Find("IDC_Next", true) as DialogButton;
            if (nextWidget != null)
            {
                nextWidget.Commanding += SplitTextDlg_NextWidget_Commanding;
            }



            // Makes the Tab box match the widget's current delimiter flags: it is checked when the
            // Tab bit is set and unchecked otherwise.
            if (textToColumnsWidget != null && tabWidget != null)
            {
                tabWidget.IsChecked = Convert.ToBoolean(
                                        textToColumnsWidget.DelimiterType & DelimiterType.Tab);
            }

            
            // Order matters here. The binding sign combo must be filled and selected before
            // InitTextToColumns copies its index into BunchType. cellScan must also exist before
            // the first preview fill, which does nothing when the scan proxy is null.
            InitTextBindingSign();
            cellScan = new CellScanManagerProxy(DocProxy);



            InitTextToColumns();



            // The native Loaded event of each tab page triggers the deferred focus that
            // UpdateWizard requests.
            for (int i = 0; i < tabPanel.Children.Count; i++)
            {
                tabPanel.Children[i].GetNativeImpl().Loaded += SplitTextDlg_Loaded;
            }


            curLevel = WizardLevel.Start;
            
            UpdateWizard(curLevel);
        }

        private void SplitTextDlg_Loaded(object sender, RoutedEventArgs e)
        {
            if(tabPanelFocus)
            {
                SetDefaultFocus();
                tabPanelFocus = false;
            }
        }

        /// <summary>
        /// Only changes the widget's DataType; UpdateWizard reads it when Next selects the step-two
        /// page.
        /// </summary>
        private void SplitTextDlg_AsDelimeterWidget_Commanding(object sender, EventArgs e)
        {
            if (textToColumnsWidget == null)
                return;

            textToColumnsWidget.DataType = DataType.Delimited;
        }

        private void SplitTextDlg_AsWidthWidget_Commanding(object sender, EventArgs e)
        {
            if (textToColumnsWidget == null)
                return;

            textToColumnsWidget.DataType = DataType.FixedWidth;
        }


        /// <summary>
        /// Checking sets the Tab flag in DelimiterType; unchecking XORs the same bit. The
        /// semicolon, comma and space handlers below follow the same pattern with their own flags.
        /// </summary>
        private void tabCheck_Commanding(object sender, EventArgs e)
        {
            var check = sender as Check;

            if(check.IsChecked == true)
            {
                textToColumnsWidget.DelimiterType |= DelimiterType.Tab;
            }
            else
            {
                textToColumnsWidget.DelimiterType ^= DelimiterType.Tab;
            }
        }

        private void semicolonCheck_Commanding(object sender, EventArgs e)
        {
            var check = sender as Check;

            if(check.IsChecked == true)
            {
                textToColumnsWidget.DelimiterType |= DelimiterType.Semicolon;
            }
            else
            {
                textToColumnsWidget.DelimiterType ^= DelimiterType.Semicolon;
            }
        }

        private void commaCheck_Commanding(object sender, EventArgs e)
        {
            var check = sender as Check;

            if(check.IsChecked == true)
            {
                textToColumnsWidget.DelimiterType |= DelimiterType.Comma;
            }
            else
            {
                textToColumnsWidget.DelimiterType ^= DelimiterType.Comma;
            }
        }

        private void spaceCheck_Commanding(object sender, EventArgs e)
        {
            var check = sender as Check;

            if(check.IsChecked == true)
            {
                textToColumnsWidget.DelimiterType |= DelimiterType.Space;
            }
            else
            {
                textToColumnsWidget.DelimiterType ^= DelimiterType.Space;
            }
        }      

        /// <summary>
        /// A null IsChecked counts as unchecked.
        /// </summary>
        private void SplitTextDlg_OthersWidget_Commanding(object sender, EventArgs e)
        {
            if (othersWidget == null)
                return;

            bool? othersChecked = othersWidget.IsChecked;
            SetOthers(othersChecked.GetValueOrDefault() && othersChecked.HasValue);

        }

        /// <summary>
        /// Passes the edit's current text on, so DelimiterEtc takes its first character.
        /// </summary>
        private void SplitTextDlg_OthersTextWidget_Commanding(object sender, EventArgs e)
        {
            if (othersTextWidget == null)
                return;

            SetOthersText(othersTextWidget.Text);
        }

        /// <summary>
        /// Typing in the box also checks Others and refreshes the custom delimiter.
        /// </summary>
        private void SplitTextDlg_OthersTextWidget_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (othersWidget == null || othersTextWidget == null)
                return;


            // 텍스트 select 방향에 따른 처리 ('12' 과 '21' case)
            if (((sender as Edit).Text.Length == 2))
            {
                // When the box holds two characters, the one that is not selected is kept. With
                // text 'ab' and 'a' selected, the text becomes 'b'; otherwise it becomes 'a'. The
                // caret then goes after the kept character.
                string text = ((sender as Edit).SelectedText);

                if (text == (sender as Edit).Text.Substring(0, 1))
                {
                    (sender as Edit).Text = ((sender as Edit).Text.Substring(1, 1));
                }
                else
                {
                    (sender as Edit).Text = ((sender as Edit).Text.Substring(0, 1));
                }

                (sender as Edit).CaretIndex = 1;
            }

            othersWidget.IsChecked = true;
            SetOthers(true);
        }

        /// <summary>
        /// Mirrors the check state into IsReDelimiterToOne, which OnOK stores as 0 or 1.
        /// </summary>
        private void reDelimeterCheck_Commanding(object sender, EventArgs e)
        {
            var check = sender as Check;

            if(check.IsChecked == true)
            {
                textToColumnsWidget.IsReDelimiterToOne = true;
            }
            else
            {
                textToColumnsWidget.IsReDelimiterToOne = false;
            }
        }



        /// <summary>
        /// The combo index is cast straight to BunchType, so the item order set in
        /// InitTextBindingSign decides the value; a sender that is not ISelectable is ignored.
        /// </summary>
        private void SplitTextDlg_TextBindingSignWidget_Commanding(object sender, EventArgs e)
        {            
            if (textToColumnsWidget == null)
                return;

            ISelectable combo = sender as ISelectable;

            if (combo == null)
                return;


            textToColumnsWidget.BunchType = (BunchType)combo.SelectedIndex;
        }


        /// <summary>
        /// Maps the radio group index to a DataFormatType and passes it to SetDataFormatType; an
        /// index that matches none of the four values changes nothing.
        /// </summary>
        private void SplitTextDlg_FormatTypeWidget_Commanding(object sender, EventArgs e)
        {            
            if (textToColumnsWidget == null)
                return;

            ISelectable combo = sender as ISelectable;

            if (combo == null)
                return;



            DataFormatType type = DataFormatType.Standard;


            switch (combo.SelectedIndex)
            {
                case (int)DataFormatType.Standard:
                    type = DataFormatType.Standard;
                    break;
                case (int)DataFormatType.String:
                    type = DataFormatType.String;
                    break;
                case (int)DataFormatType.Date:
                    type = DataFormatType.Date;
                    break;
                case (int)DataFormatType.Except:
                    type = DataFormatType.Except;
                    break;
                default:
                    return;
            }

            textToColumnsWidget.SetDataFormatType(type);
        }

        /// <summary>
        /// Works in the opposite direction to the handler above: when the selected preview column
        /// changes, the radio group is set to the format the widget reports. Unknown formats leave
        /// the selection as it is.
        /// </summary>
        private void SplitTextDlg_TextToColumnsWidget_SelectedColumnChanged(object sender, EventArgs e)
        {
            if (textToColumnsWidget == null || formatTypeWidget == null)
                return;


            switch (textToColumnsWidget.GetDataFormatType())
            {
                case DataFormatType.Standard:
                    formatTypeWidget.SelectedIndex = (int)DataFormatType.Standard;
                    break;
                case DataFormatType.String:
                    formatTypeWidget.SelectedIndex = (int)DataFormatType.String;
                    break;
                case DataFormatType.Date:
                    formatTypeWidget.SelectedIndex = (int)DataFormatType.Date;
                    break;
                case DataFormatType.Except:
                    formatTypeWidget.SelectedIndex = (int)DataFormatType.Except;
                    break;
                default:
                    return;
            }
        }




        /// <summary>
        /// Previous stops at One and Next stops at Three, so curLevel stays within 1 to 3; the
        /// level is changed before UpdateWizard receives it.
        /// </summary>
        private void SplitTextDlg_PreviousWidget_Commanding(object sender, EventArgs e)
        {
            if (curLevel <= WizardLevel.One)
                return;

            UpdateWizard(--curLevel);
        }

        private void SplitTextDlg_NextWidget_Commanding(object sender, EventArgs e)
        {
            if (WizardLevel.Three <= curLevel)
                return;

            UpdateWizard(++curLevel);
        }



        // 다이얼로그 확인
        protected override void OnOK()
        {
            // Without a set or a widget, nothing is written and base OnOK is not called.
            if (Set == null || textToColumnsWidget == null)
                return;



            // Confirming from step two switches the widget to the data-format view before
            // ColumnsCount and the per-column formats are read below.
            if (curLevel == WizardLevel.Two)
            {
                textToColumnsWidget.ViewMode = ViewMode.SetDataFormat;
            }



            // The column format array is resized to ColumnsCount and then filled with one format
            // value for each column index, in order.
            Set.SetUInt((int)SheetItemIdType.SHEET_ITEM_TEXT_TO_COLUMNS_VARIABLE_ARRAY_SIZE, (int)ArgType.Int,
                        textToColumnsWidget.ColumnsCount);

            HncParameterSetModule.HncParameterArray array = Set.GetItemArray((int)SheetItemIdType.SHEET_ITEM_COLUMN_DATA_FORMAT);
            array.SetCount(textToColumnsWidget.ColumnsCount);

            for (int i = 0, end = array.GetCount(); i < end; ++i)
            {
                array.SetUInt(i, (int)ArgType.Int, (int)textToColumnsWidget.GetDataFormatType(i));
            }

            Set.SetUInt((int)SheetItemIdType.SHEET_ITEM_DATA_TYPE, (int)ArgType.Int, 
                        (int)textToColumnsWidget.DataType);



            // 단계 1 - 데이터 유형 선책 화면에서 '구분 기호' 텝 설정한 경우
            if (textToColumnsWidget.DataType == Widgets.DataType.Delimited)
            {
                // Delimited mode stores the delimiter flags and, only when one is set, the custom
                // delimiter. It also stores the merge-consecutive option as 0 or 1 and the binding
                // sign type.
                Set.SetUInt((int)SheetItemIdType.SHEET_ITEM_DELIMITER_TYPE, (int)ArgType.Int,
                                (int)textToColumnsWidget.DelimiterType);

                if (textToColumnsWidget.DelimiterEtc != null)
                {
                    Set.SetString((int)SheetItemIdType.SHEET_ITEM_DELIMITER_ETC, textToColumnsWidget.DelimiterEtc.ToString());
                }

                Set.SetUInt((int)SheetItemIdType.SHEET_ITEM_CONNTINE_DELIMITERS_AS_ONE, (int)ArgType.Int,
                                Convert.ToInt32(textToColumnsWidget.IsReDelimiterToOne));

                Set.SetUInt((int)SheetItemIdType.SHEET_ITEM_TEXT_BINDING_TYPE, (int)ArgType.Int,
                                Convert.ToInt32(textToColumnsWidget.BunchType));
            }

            // 단계 1 - 데이터 유형 선책 화면에서 '고정 너비' 텝 설정한 경우
            else
            {
                // Fixed-width mode stores one break position for each gap between columns, so 3
                // columns give 2 positions, each read from the widget by index.
                HncParameterSetModule.HncParameterArray breakLinePosArray = Set.GetItemArray((int)SheetItemIdType.SHEET_ITEM_BREAKLINE_POS);
                breakLinePosArray.SetCount(textToColumnsWidget.ColumnsCount - 1);

                for (int i = 0, end = breakLinePosArray.GetCount(); i < end; ++i)
                {
                    breakLinePosArray.SetUInt(i, (int)ArgType.Int, textToColumnsWidget.GetBreakLinePos(i));
                }
            }


            base.OnOK();
        }




        /// <summary>
        /// Items are added in the order double quote, single quote, none, giving indexes 0, 1 and
        /// 2; the binding type saved in the set selects the starting item.
        /// </summary>
        private void InitTextBindingSign()
        {
            if (textBindingSignWidget == null)
                return;



            textBindingSignWidget.AddItem(new Data("\"", null, null));
            textBindingSignWidget.AddItem(new Data("'", null, null));
            textBindingSignWidget.AddItem(new Data(Engine.StringManager.GetString("IDS_None"), null, null));

            if (Set != null)
            {
                textBindingSignWidget.SelectedIndex = Set.GetUInt((int)SheetItemIdType.SHEET_ITEM_TEXT_BINDING_TYPE);
            }
        }


        /// <summary>
        /// Prepares the widget for the row range and subscribes to its scrolling so that each
        /// scroll refills the preview. It then copies BunchType from the combo when the combo has a
        /// selection, and fills the first page at offset 0.
        /// </summary>
        private void InitTextToColumns()
        {
            if (textToColumnsWidget == null)
                return;


            textToColumnsWidget.InitTextToColumns(startRealRow, endRealRow);
            textToColumnsWidget.VScrollChanged += textToColumnsWidget_VScrollChanged;


            if (textBindingSignWidget != null && -1 < textBindingSignWidget.SelectedIndex)
                textToColumnsWidget.BunchType = (BunchType)textBindingSignWidget.SelectedIndex;
            

            UpdateTextToColumns(textToColumnsWidget, cellScan,
                startRealRow, endRealRow, realColPos, viewItemCount, 0);
        }

        /// <summary>
        /// The new scroll value, truncated to int, is used as the row offset from startRealRow.
        /// </summary>
        void textToColumnsWidget_VScrollChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            UpdateTextToColumns(textToColumnsWidget, cellScan,
                startRealRow, endRealRow, realColPos, viewItemCount, (int)e.NewValue);
        }



        /// <summary>
        /// Shows the page for a step. Tab pages are picked by index: Start uses 0, step two uses 1
        /// for delimited data and 2 for fixed width, and step three uses 3. Start also sets the
        /// data type radio from the widget and disables Previous. Step two enables both buttons,
        /// and step three disables Next. Other levels only set the focus flag.
        /// </summary>
        private void UpdateWizard(WizardLevel level)
        {
            switch (level)
            {
                case WizardLevel.Start:
                    Caption = Engine.StringManager.GetString("IDS_TextManager1");
                    tabPanel.SelectChildPanel((int)WizardLevel.Start - 1);

                    if (textToColumnsWidget.DataType == (DataType.Delimited)) //  data type 을 초기화
                    {
                        asDelimeterWidget.IsChecked = true;
                    }
                    else if(textToColumnsWidget.DataType == DataType.FixedWidth)
                    {
                        asWidthWidget.IsChecked = true;
                    }

                    textToColumnsWidget.ViewMode = ViewMode.Base;
                    previousWidget.IsEnabled = false;
                    break;

                case WizardLevel.Two:
                    Caption = Engine.StringManager.GetString("IDS_TextManager2");

                    if(textToColumnsWidget.DataType == DataType.Delimited)
                    {
                        
                        tabPanel.SelectChildPanel((int)WizardLevel.Two - 1);
                        textToColumnsWidget.ViewMode = ViewMode.Delimited;
                    }
                    else if(textToColumnsWidget.DataType == DataType.FixedWidth)
                    {                        
                        tabPanel.SelectChildPanel((int)WizardLevel.Two);

                        textToColumnsWidget.ViewMode = ViewMode.FixedWidth;
                    }

                    previousWidget.IsEnabled = true;
                    nextWidget.IsEnabled = true;

                    break;

                case WizardLevel.Three:
                    Caption = Engine.StringManager.GetString("IDS_TextManager3");
                    tabPanel.SelectChildPanel((int)WizardLevel.Three);

                    
                    textToColumnsWidget.ViewMode = ViewMode.SetDataFormat;

                    nextWidget.IsEnabled = false;

                    break;

                default:
                    break;
            }

            // Focus moves later, in SplitTextDlg_Loaded, once the page has loaded.
            tabPanelFocus = true;
        }



        /// <summary>
        /// Fills the preview with up to viewRowCount rows, starting scrollOffset rows below
        /// startRow and never going past endRow. Example: startRow 5, endRow 9, 4 rows and offset 2
        /// give rows 7 to 10, clamped to 7 to 9, so 6 to 8 are passed to Scan together with column
        /// minus 1.
        /// </summary>
        private void UpdateTextToColumns(TextToColumns widget, CellScanManagerProxy cellScanManager, 
                                         int startRow, int endRow, int column, int viewRowCount, int scrollOffset)
        {
            if (widget == null || cellScanManager == null)
                return;


            int start_row   = startRow + scrollOffset;
            int end_row     = start_row + (viewRowCount - 1);

            if (endRow < end_row)
                end_row = endRow;

            int item_count = cellScanManager.Scan(start_row - 1, end_row - 1, 
                                                    column - 1, Convert.ToInt32(CellScanFlag.VALUE));

            // A negative count from Scan leaves the preview untouched.
            if (item_count < 0)
                return;
                

            List<TextInfo> dataList = new List<TextInfo>();

            string scanText = null;
            string contentText = null;

            for (int i = 0, end = item_count; i < end; i++)
            {
                scanText = cellScan.GetScanText(i);

                if (scanText != null)
                {
                    // Tabs and line breaks are replaced by visible glyphs for display, while the
                    // raw text is kept alongside; a null scan result gives null for both.
                    contentText = scanText.Replace("\t", "◦").Replace("\n", "◙");
                }

                // Each row is tagged with its row number, counted in the same numbering as
                // startRow.
                dataList.Add(new TextInfo(startRow + scrollOffset + i, contentText, scanText));

                scanText = null;
                contentText = null;
            }

            // Short scans are padded with rows numbered -1 that carry empty text, so the list
            // reaches viewRowCount entries.
            if (item_count < viewRowCount)
            {
                for (int i = 0, end = viewRowCount - item_count; i < end; i++)
                {
                    dataList.Add(new TextInfo(-1, dummy, dummy));
                }
            }


            widget.SetTextInfos(dataList);



        }




        /// <summary>
        /// Sets the Etc flag when checked and XORs that bit otherwise. It then sets DelimiterEtc
        /// from the edit text when checked, or clears it when not; without the edit, only the flag
        /// changes.
        /// </summary>
        private void SetOthers(bool check)
        {
            if (textToColumnsWidget == null)
                return;


            if (check)
            {
                textToColumnsWidget.DelimiterType |= DelimiterType.Etc;
            }
            else
            {
                textToColumnsWidget.DelimiterType ^= DelimiterType.Etc;
            }


            if (othersTextWidget == null)
                return;


            SetOthersText(check ? othersTextWidget.Text : null);
        }

        /// <summary>
        /// Null or empty text clears the custom delimiter; otherwise only the first character is
        /// used, so 'ab' gives 'a'.
        /// </summary>
        private void SetOthersText(string text)
        {
            if (text == null || text == "")
            {
                textToColumnsWidget.DelimiterEtc = null;
            }
            else
            {
                textToColumnsWidget.DelimiterEtc = text[0];
            }
        }

    }
}
