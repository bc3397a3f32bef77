/*
 * A WPF control for one sheet tab, whose style template binds to the dependency properties below
 * for caption, colors, selection state and outline geometry. The constructor stores the sheet
 * index and name. OnApplyTemplate finds the PART_Caption TextBlock and subscribes to its
 * SizeChanged, so every caption resize stores a fresh TabPath from DocumentTabItemImpl.GetTabPath.
 * Assigning TabColor through its property also derives IsSettedDarkTabColor, and the IsActivated
 * and IsSelected setters keep those two flags consistent. Dispose detaches the caption handler and
 * clears most property values, while SetFlowDirection adjusts the caption's language and reading
 * direction to the current culture.
 */
#region usings

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Hnc.Controls.Native;

#endregion

namespace Hcl.Layout
{
    /// <summary>시트 탭 아이템</summary>
    public sealed class HclSheetTabItem : ContentControl, IDisposable
    {
        #region 멤버 변수

        /// <summary>
        /// Caption TextBlock from the template; stays null until OnApplyTemplate or
        /// SetFlowDirection finds an element named PART_Caption that is a TextBlock. Dispose
        /// detaches its handler and resets it to null.
        /// </summary>
        private TextBlock partCaption;

        #region 종속성 프로퍼티

        #region Caption

        /// <summary>
        /// caption 종속성 프로퍼티
        /// </summary>
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption",
                                                                                                 typeof(string),
                                                                                                 typeof(HclSheetTabItem),
                                                                                                 new PropertyMetadata(null));

        #endregion

        #region IsActivated

        /// <summary>
        /// IsActivated 종속성 프로퍼티
        /// </summary>
        public static readonly DependencyProperty IsActivatedProperty = DependencyProperty.Register("IsActivated",
                                                                                                    typeof(bool),
                                                                                                    typeof(HclSheetTabItem),
                                                                                                    new PropertyMetadata(false));

        #endregion

        #region IsSelected

        /// <summary>
        /// IsSelected 종속성 프로퍼티
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected",
                                                                                                   typeof(bool),
                                                                                                   typeof(HclSheetTabItem),
                                                                                                   new PropertyMetadata(false));

        #endregion

        #region CaptionColor

        /// <summary>
        /// CaptionColor 종속성 프로퍼티
        /// </summary>
        public static readonly DependencyProperty CaptionColorProperty = DependencyProperty.Register("CaptionColor",
                                                                                                      typeof(SolidColorBrush),
                                                                                                      typeof(HclSheetTabItem),
                                                                                                      new PropertyMetadata(null));

        #endregion

        #region TabColor

        /// <summary>
        /// tabColor 종속성 프로퍼티
        /// </summary>
        public static readonly DependencyProperty TabColorProperty = DependencyProperty.Register("TabColor",
                                                                                                 typeof(SolidColorBrush),
                                                                                                 typeof(HclSheetTabItem),
                                                                                                 new PropertyMetadata(null));

        #endregion

        #region TabBorderColor

        /// <summary>
        /// TabBorderColor 종속성 프로퍼티
        /// </summary>
        public static readonly DependencyProperty TabBorderColorProperty = DependencyProperty.Register("TabBorderColor",
                                                                                                        typeof(SolidColorBrush),
                                                                                                        typeof(HclSheetTabItem),
                                                                                                        new PropertyMetadata(null));

        #endregion

        #region IsSettedDarkTabColor

        /// <summary>
        /// IsSettedDarkTabColor 종속성 프로퍼티
        /// </summary>
        public static readonly DependencyProperty IsSettedDarkTabColorProperty = DependencyProperty.Register(
            "IsSettedDarkTabColor",
            typeof(bool?),
            typeof(HclSheetTabItem),
            new PropertyMetadata(null));

        #endregion

        #region TabPath

        /// <summary>
        /// tabPath 종속성 프로퍼티
        /// </summary>
        public static readonly DependencyProperty TabPathProperty = DependencyProperty.Register("TabPath",
                                                                                                typeof(Geometry),
                                                                                                typeof(HclSheetTabItem),
                                                                                                new PropertyMetadata(null));

        #endregion

        #endregion

        #endregion

        #region 속성

        #region layer 순위

        /// <summary>layer 순위</summary>
        public int ZIndex
        {
            // Reads and writes the Panel.ZIndex attached property on this element, so the value
            // lives on the item itself rather than in a separate field.
            get { return Panel.GetZIndex(this); }
            set { Panel.SetZIndex(this, value); }
        }

        #endregion

        #region IsSheetAutoColor

        /// <summary>
        /// IsSheetAutoColor 특성
        /// </summary>
        public bool IsSheetAutoColor { get; set; }

        #endregion

        #region Caption

        /// <summary>
        /// caption 특성
        /// </summary>
        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        #endregion

        #region TabBorderColor

        /// <summary>
        /// tabBorderColor 특성
        /// </summary>
        public SolidColorBrush TabBorderColor
        {
            get { return (SolidColorBrush)GetValue(TabBorderColorProperty); }
            set { SetValue(TabBorderColorProperty, value); }
        }

        #endregion

        #region IsActivated

        /// <summary>
        /// IsActivated 특성
        /// </summary>
        public bool IsActivated
        {
            get { return (bool)GetValue(IsActivatedProperty); }
            set
            {
                // Activating also selects the tab. This cannot loop, because the IsSelected setter
                // only writes IsActivated when given false. Deactivating leaves IsSelected
                // unchanged. Bindings and direct SetValue calls bypass this CLR setter, so they do
                // not get this coupling.
                SetValue(IsActivatedProperty, value);
                if (value)
                    IsSelected = true;
            }
        }

        #endregion

        #region IsSelected

        /// <summary>
        /// IsSelected 특성
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set
            {
                // Deselecting also deactivates, so an active but unselected tab cannot be produced
                // through these setters. Selecting does not activate, and the IsActivated setter
                // called with false does not call back here.
                SetValue(IsSelectedProperty, value);
                if (!value)
                    IsActivated = false;
            }
        }

        #endregion

        #region CaptionColor

        /// <summary>
        /// captionColor 특성
        /// </summary>
        public SolidColorBrush CaptionColor
        {
            get { return (SolidColorBrush)GetValue(CaptionColorProperty); }
            set { SetValue(CaptionColorProperty, value); }
        }

        #endregion

        #region TabColor

        /// <summary>
        /// tabColor 특성
        /// </summary>
        public SolidColorBrush TabColor
        {
            get { return (SolidColorBrush)GetValue(TabColorProperty); }
            set
            {
                // The brush is stored before the null check, so a null brush is still saved as the
                // new TabColor.
                SetValue((TabColorProperty), value);

                // A null brush leaves IsSettedDarkTabColor at whatever it held before. It is not
                // reset to null.
                if (value == null)
                    return;

                Color color = value.Color;
                const int bottom = 0x80;
                // Compares the RGB sum with 3 * 0x80 = 384, and alpha is ignored. For example,
                // (100,100,100) sums to 300, giving 84 > 0, so the tab counts as dark.
                // (128,128,128) sums to 384, giving 0, so it is not dark, and neither is any
                // brighter color. The bytes are promoted to int, so the subtraction cannot wrap.
                if (((bottom * 3) - color.R - color.G - color.B) > 0)
                    IsSettedDarkTabColor = true;
                else
                    IsSettedDarkTabColor = false;
            }
        }

        #endregion

        #region IsSettedDarkTabColor

        /// <summary>
        /// IsSettedDarkTabColor 특성
        /// </summary>
        public bool? IsSettedDarkTabColor
        {
            // Null by default, and it stays null until a non-null brush is assigned through the
            // TabColor property setter. Setting TabColorProperty directly does not update it.
            get { return (bool?)GetValue(IsSettedDarkTabColorProperty); }
            set { SetValue(IsSettedDarkTabColorProperty, value); }
        }

        #endregion

        #region TabPath

        /// <summary>
        /// tabPath 특성
        /// </summary>
        public Geometry TabPath
        {
            get { return (Geometry)GetValue(TabPathProperty); }
            set { SetValue(TabPathProperty, value); }
        }

        #endregion

        #endregion

        #region 생성자

        /// <summary>HclSheetTabItem 기본 생성자</summary>
        static HclSheetTabItem()
        {
            // Lookup for a new default style key
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HclSheetTabItem),
                                                     new FrameworkPropertyMetadata(typeof(HclSheetTabItem)));
        }

        /// <summary>
        /// Tab아이템의 생성자
        /// </summary>
        /// <param name="index">sheet index</param>
        /// <param name="caption">sheet Name</param>
        public HclSheetTabItem(int index, string caption)
        {
            // TabIndex is the inherited Control property, so the sheet index also becomes this
            // element's keyboard tab order value.
            TabIndex = index;
            Caption = caption;
            IsSheetAutoColor = false;
        }

        #endregion

        #region IDisposable 멤버

        /// <summary>
        /// Guards against running the cleanup more than once, which lets Dispose be called
        /// repeatedly without effect.
        /// </summary>
        private bool disposed;

        /// <summary>리소스 해제</summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Called here only from the public Dispose, with true. With false, the managed cleanup is
        /// skipped, but the item is still marked disposed.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                if (partCaption != null)
                {
                    // Removes the subscription made in OnApplyTemplate, so the caption's
                    // SizeChanged event no longer references this item.
                    partCaption.SizeChanged -= this.partCaption_SizeChanged;
                    partCaption = null;
                }

                #region 속성

                // Clears the values through the CLR setters. Clearing TabColor therefore runs that
                // setter's early return, and IsSettedDarkTabColor keeps its last value.
                if (Caption != null)
                    Caption = null;

                if (CaptionColor != null)
                    CaptionColor = null;

                if (TabColor != null)
                    TabColor = null;

                if (TabPath != null)
                    TabPath = null;

                #endregion
            }

            // Set after the cleanup, so a second Dispose call returns at the guard above.
            disposed = true;
        }

        #endregion

        #region OnApplyTemplate

        /// <summary>OnApplyTemplate 오버라이드</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Looks up the caption part in the newly applied template. If the template has no
            // TextBlock named PART_Caption, partCaption becomes null and no outline updates are
            // wired.
            partCaption = Template.FindName("PART_Caption", this) as TextBlock;
            if (partCaption != null)
            {
                // From here on, each size change of the caption recomputes TabPath, so the outline
                // follows changes to the caption text or font size.
                partCaption.SizeChanged += this.partCaption_SizeChanged;
            }
        }

        private void partCaption_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Uses the partCaption field rather than the sender and stores the result in TabPath,
            // where the template can pick it up through the dependency property.
            TabPath = DocumentTabItemImpl.GetTabPath(partCaption);
        }

        #endregion

        #region SetFlowDirection

        /// <summary>
        /// 시트 탭의 FlowDirection 설정
        /// </summary>
        public void SetFlowDirection()
        {
            // Allows this to be called before OnApplyTemplate has run. The lazy lookup here does
            // not subscribe to SizeChanged, so TabPath is not updated from this path.
            if (partCaption == null)
            {
                partCaption = Template.FindName("PART_Caption", this) as TextBlock;
            }

            if (partCaption != null)
            {
                // The culture's language tag drives both the caption's Language, used by WPF for
                // text formatting, and the direction choice below.
                string ietfLanguageTag = CultureInfo.CurrentCulture.IetfLanguageTag;

                partCaption.Language = XmlLanguage.GetLanguage(ietfLanguageTag);
                // Only tags beginning with "ar" switch to right-to-left. For example, "ar-SA"
                // gives RightToLeft, while "en-US" or "ko-KR" give LeftToRight. The change affects
                // only the caption TextBlock, not the whole tab.
                if (ietfLanguageTag.ToLower().StartsWith("ar"))
                {
                    partCaption.FlowDirection = FlowDirection.RightToLeft;
                }
                else
                {
                    partCaption.FlowDirection = FlowDirection.LeftToRight;
                }
            }
        }

        #endregion
    }
}
