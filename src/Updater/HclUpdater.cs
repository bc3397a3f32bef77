using System.Collections.Generic;
using Hnc.Frame.Support;
using Hnc.Office.Util;
using Hnc.Controls;
using Hnc.Controls.Widgets;

namespace Hcl.Updater
{
    class HclUpdater : IUpdater
    {
        protected int ActionId { get; private set; }

        /// <summary>
        /// Widgets without an HclCommand skip the flag filter and keep the ActionId left from the
        /// previous widget this instance updated.
        /// </summary>
        public virtual void Update(Widget widget, int flag)
        {
            if (widget == null)
                return;

            HclCommand command = null;
            if (widget.CommandRef is HclCommand)
            {
                command = widget.CommandRef as HclCommand;
                this.ActionId = command.ActionId;

                if (IsUpdaterRun(flag, command.UpdateFlag) == false)
                    return;
            }

            CheckEnableAndUpdate(command, widget, flag);
            // A disabled widget is also unchecked or unselected so it does not keep a stale
            // highlighted state.
            if (widget.IsEnabled == false)
                UnselectWidget(widget);

            // Visibility is applied on every update, whether or not the widget ended up enabled.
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

            // A widget with no command is enabled unless a subclass vetoes it in OnIsEnabled.
            return (command == null || command.IsEnabled);
        }

        private void UnselectWidget(Widget widget)
        {
            if (widget == null)
                return;

            if (widget is Button)
            {
                Button btn = widget as Button;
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
        /// A flag of -1 means update everything; otherwise the widget runs only when its command's
        /// update bits overlap the flag, e.g. 0x4 and 0x6 match.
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
}
