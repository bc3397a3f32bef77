/*
 * Holds the base widget updater and several specialized ones. Update reads the widget's HclCommand
 * and records its ActionId, and it skips the widget when the passed flag and the command's
 * UpdateFlag share no bits. It then enables or disables the widget through CheckEnableAndUpdate,
 * clears a disabled button's check or list's selection, and finally calls OnVisible. Subclasses
 * hook into OnIsEnabled, OnUpdate, OnVisible and CheckEnableAndUpdate. Most of them read
 * HclApp.Instance.Current and its UIHelper, and treat a missing frame or helper as disabled,
 * unchecked or unknown.
 */
using System;
using System.Collections.Generic;
using Hnc.Office.Util;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Controls.Manager;
using System.Windows;
using System.Windows.Shell;

namespace Hcl.Updater
{
    class HclUpdater : IUpdater
    {
        /// <summary>
        /// Assigned only when a widget's command is an HclCommand; otherwise the value from an
        /// earlier Update call, or 0 at first, remains.
        /// </summary>
        protected int ActionId { get; private set; }

        public virtual void Update(Widget widget, int flag)
        {
            if (widget == null)
                return;

            // Without an HclCommand the flag filter is skipped and command stays null, which
            // IsEnabled treats as enabled.
            HclCommand command = null;
            if (widget.CommandRef is HclCommand)
            {
                command = widget.CommandRef as HclCommand;
                this.ActionId = command.ActionId;

                if (IsUpdaterRun(flag, command.UpdateFlag) == false)
                    return;
            }

            CheckEnableAndUpdate(command, widget, flag);
            // A disabled button loses its checked state and a disabled list loses its selection.
            if (widget.IsEnabled == false)
                UnselectWidget(widget);

            // OnVisible runs whether or not the widget ended up enabled.
            OnVisible(widget);
        }

        protected virtual bool OnIsEnabled()
        {
            return true;
        }

        protected virtual void OnVisible(Widget widget)
        {
            // do nothing
        }

        protected virtual void OnUpdate(Widget widget, int flag)
        {
            // do nothing
        }

        /// <summary>
        /// In this default, a disabled widget never gets OnUpdate.
        /// </summary>
        protected virtual void CheckEnableAndUpdate(HclCommand command, Widget widget, int flag)
        {
            if (IsEnabled(command) == false)
            {
                widget.IsEnabled = false;
            }
            else
            {
                widget.IsEnabled = true;

                this.OnUpdate(widget, flag);
            }
        }

        private bool IsEnabled(HclCommand command)
        {
            if (OnIsEnabled() == false)
                return false;

            // A widget with no HclCommand depends only on OnIsEnabled.
            return (command == null || command.IsEnabled);
        }

        private void UnselectWidget(Widget widget)
        {
            if (widget == null)
                return;

            if (widget is Button)
            {
                Button btn = widget as Button;
                // An indeterminate (null) check state is left alone.
                if (btn.IsChecked != null && btn.IsChecked.Value == true)
                    btn.IsChecked = false;
            }
            else if (widget is List)
            {
                List list = widget as List;
                list.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Example: flag 0x4 with UpdateFlag 0x6 runs because 0x4 &amp; 0x6 is 0x4, while
        /// UpdateFlag 0x2 gives 0 and is skipped. A flag of 0 never runs; -1 always runs.
        /// </summary>
        private bool IsUpdaterRun(int flag, int checkFlag)
        {
            if (flag == -1)
                return true;

            if ((flag & checkFlag) != 0)
                return true;

            return false;
        }
    }

    /// <summary>
    /// Uses the same gate as HclActionUpdater, but the helper updates the widget through
    /// UpdatePreviewAction. The widget is cast to View, which throws for any other type.
    /// </summary>
    class HclPreviewActionUpdater : HclUpdater
    {
        protected override void CheckEnableAndUpdate(HclCommand command, Widget widget, int flag)
        {
            if (!OnIsEnabled())
            {
                ((Hnc.Controls.Views.View)widget).IsEnabled = false;
                return;
            }
            HclFrame Current = HclApp.Instance.Current;
            if (Current == null)
            {
                ((Hnc.Controls.Views.View)widget).IsEnabled = false;
                return;
            }

            HclAppModule.UIHelper helper = Current.GetUIHelper();
            if (helper == null)
            {
                ((Hnc.Controls.Views.View)widget).IsEnabled = false;
                return;
            }
            ((Hnc.Controls.Views.View)widget).IsEnabled = true;
            if (ActionId != -1)
            {
                helper.UpdatePreviewAction(ActionId, widget);
            }
            if (((Hnc.Controls.Views.View)widget).IsEnabled)
            {
                OnUpdate(widget, flag);
            }
        }
    }



    /// <summary>
    /// Updates a ColorPicker with its recent colors, the theme color scheme when the frame reports
    /// that it changed, and the current color read from the parameter set chosen by parameterType.
    /// </summary>
    abstract class HclShapeColorPickerUpdater : HclUpdater
    {
        protected HclAppModule.ParameterType parameterType;
        public HclShapeColorPickerUpdater(HclAppModule.ParameterType parameterType)
        {
            this.parameterType = parameterType;
        }
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null) return;
            HclFrame frame = HclApp.Instance.Current;
            // A missing frame or helper disables the widget. A widget that is not a ColorPicker is
            // only returned from, and its enabled state is left as is.
            if (frame == null)
            {
                ((Hnc.Controls.Views.View)widget).IsEnabled = false;
                return;
            }

            HclAppModule.UIHelper helper = frame.GetUIHelper();
            if (helper == null)
            {
                ((Hnc.Controls.Views.View)widget).IsEnabled = false;
                return;
            }

            ColorPicker colorPicker = widget as ColorPicker;
            if (colorPicker == null) return;

            // The subclass hook runs before the recent colors and scheme are set.
            OnSetColorButton(colorPicker);

            #region Sets RecentColors
            colorPicker.RecentColors = HclApp.RecentManager.GetColors(HclApp.PathManager.AppName);
            #endregion

            #region Sets ColorScheme
            // The picker's scheme is converted to a parameter set so the frame can compare it.
            // Only when it differs is the scheme reloaded from the helper and the ten default
            // palette entries reset.
            if (frame.IsChangedColorScheme(Hnc.Office.Util.ParameterSetUtil.ToColorSchemeParameterSet(colorPicker.ColorScheme)))
            {
                var colorSchemePSet = helper.GetParameterSet(HclAppModule.ParameterType.ColorScheme, -1, -1);
                if (colorSchemePSet != null)
                {
                    colorPicker.ColorScheme = Hnc.Office.Util.ParameterSetUtil.ToColorScheme(colorSchemePSet);

                    var colorElement0 = new ColorInfo(ColorSchemeStyle.DarkBackground);
                    var colorElement1 = new ColorInfo(ColorSchemeStyle.LightText);
                    var colorElement2 = new ColorInfo(ColorSchemeStyle.LightBackground);
                    var colorElement3 = new ColorInfo(ColorSchemeStyle.DarkText);
                    var colorElement4 = new ColorInfo(ColorSchemeStyle.Accent1);
                    var colorElement5 = new ColorInfo(ColorSchemeStyle.Accent2);
                    var colorElement6 = new ColorInfo(ColorSchemeStyle.Accent3);
                    var colorElement7 = new ColorInfo(ColorSchemeStyle.Accent4);
                    var colorElement8 = new ColorInfo(ColorSchemeStyle.Accent5);
                    var colorElement9 = new ColorInfo(ColorSchemeStyle.Accent6);

                    var colors = new ColorInfo[]
                                    {
                                        colorElement0,
                                        colorElement1,
                                        colorElement2,
                                        colorElement3,
                                        colorElement4,
                                        colorElement5,
                                        colorElement6,
                                        colorElement7,
                                        colorElement8,
                                        colorElement9
                                    };
                    colorPicker.SetDefaultPaletteColors(colors);

                    // Disposed only after its values have been copied into the picker.
                    colorSchemePSet.Dispose();
                }
            }
            #endregion

            #region Gets ColorInfo
            var clrInfo = OnGetColorInfo();
            if (clrInfo != null)
            {
                colorPicker.CurrentColor = clrInfo;
                // The color is given the picker's current scheme, which may have just been
                // replaced above.
                clrInfo.ColorSchemeRef = colorPicker.ColorScheme;
            }
            #endregion

        }

        protected virtual ColorInfo OnGetColorInfo()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null) return null;

            HclAppModule.UIHelper helper = frame.GetUIHelper();
            if (helper == null) return null;

            ColorInfo clrInfo = null;
            var pSet = helper.GetParameterSet(parameterType, -1, -1);
            if (pSet != null)
            {
                clrInfo = Hnc.Office.Util.ParameterSetUtil.ToColorInfo(pSet);
                // The parameter set is disposed once the ColorInfo has been built from it.
                pSet.Dispose();
            }
            return clrInfo;
        }

        protected virtual void OnSetColorButton(ColorPicker colorPicker)
        {
        }
    }

    class HclNumberEditableUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (!(widget is INumberEditable)) return;

            INumberEditable numberEditable = widget as INumberEditable;

            // Key says whether a value is known. False marks the widget don't-care instead of
            // showing 0. Example: (true, 0.1f) widens to the double 0.100000001490116.
            KeyValuePair<bool, float> keyValue = OnGetValue();

            if (keyValue.Key == true)
            {
                numberEditable.Value = Convert.ToDouble(keyValue.Value);
            }
            else
            {
                numberEditable.IsDontCare = true;
            }
        }

        protected virtual KeyValuePair<bool, float> OnGetValue()
        {
            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return new KeyValuePair<bool, float>(false, 0);

            HclAppModule.UIHelper helper = Current.GetUIHelper();
            if (helper == null) return new KeyValuePair<bool, float>(false, 0);

            return helper.GetValue(ActionId);
        }
    }


    class OnlineUpdater : HclUpdater
    {
        protected override void OnVisible(Widget widget)
        {
            base.OnVisible(widget);
            // Collapsed when the framework reports the "TFOffice" option and visible otherwise.
            // The visibility is set again on every update, and the widget must be a View.
            if (((Hnc.Controls.Views.View)widget).Engine.Framework.IsOption("TFOffice"))
                ((Hnc.Controls.Views.View)widget).Visibility = Hnc.Controls.AttrType.Visibility.Collapsed;
            else
                ((Hnc.Controls.Views.View)widget).Visibility = Hnc.Controls.AttrType.Visibility.Visible;
        }
    }

   

    /// <summary>
    /// Checked only when the current frame window's workspace manager finds a WorkspaceItem for
    /// WorkspaceId and its visibility is exactly Visible. A result of any other type reads as
    /// unchecked.
    /// </summary>
    class HclWorkspaceCheckedUpdater : HclCheckableUpdater
    {
        public string WorkspaceId { get; protected set; }

        protected override bool OnIsChecked()
        {
            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return false;

            var win = Current.FrameWindow;
            if (win == null) return false;

            var item = win.WorkspaceManager.Find(WorkspaceId) as Hnc.Controls.Views.WorkspaceItem;
            if (item == null) return false;

            if (item.VisibilityStatus != Hnc.Controls.AttrType.Visibility.Visible)
                return false;

            return true;
        }
    }
}
