/*
 * An editable combo box that hooks its template's text box so that Hanja, F9 and Ctrl+F10 key
 * presses raise HotKeyRun events. When EditExt is running, its own handler routes these events to
 * the EditExt symbol and Hanja dialogs. OnApplyTemplate finds the text box, attaches the key
 * handlers and, if EditExt is started, installs its context menu. Shift, Ctrl and Alt state is
 * tracked across key-down and key-up in fields that DoHotKey reads. IContextMenuable members
 * forward to the text box, so the template must be applied first.
 */
using System;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;

using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Manager;
using Hnc.Controls.Widgets;
using Hnc.Controls.Native;

namespace Hcl.Widgets
{
	class HclNameCombo : ComboBox, IDisposable, IContextMenuable
	{
		Hnc.Controls.Views.ContextMenu menu = null;
		TextBox textBox = null;
		bool shiftPressed = false;
		bool ctrlPressed = false;
		bool altPressed = false;
		/// <summary>
		/// Set when the IME Hanja key was replayed as a synthetic F9, so DoHotKey treats that F9 as
		/// a Hanja request.
		/// </summary>
		bool hanjaToF9 = false;
		Key prevkey;
		private bool disposed = false;

		#region ComboBox 멤버

		public HclNameCombo()
		{
		}

		/// <summary>
		/// Injects keystrokes into the system input stream; here it replays the Hanja key as F9.
		/// </summary>
		[DllImport("user32.dll")]
		static extern void keybd_event(byte vk, byte scan, int flags, int extra);

		#endregion

		#region 소멸자 구현

		/// <summary>
		/// A second call does nothing, because of the disposed flag.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		private void Dispose(bool disposing)
		{
			if (disposed)
				return;

			if (disposing)
			{
				UnregisterEvent();

				if (menu != null)
				{
					menu.Dispose();
					menu = null;
				}

				if (textBox != null)
					textBox = null;

				HotKeyRun.Dispose();
			}

			disposed = true;
		}

		#endregion

		#region 이벤트 맵 및 핸들러
		public event EventHandler<EditExtEventArgs> HotKeyRun;
		#endregion

		#region 컨텍스트 메뉴 (EditExt)

		/// <summary>
		/// Editext와의 연동을 위해 초기화하는 작업
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			InitContextMenu();
		}

		/// <summary>
		/// Editext와의 연동을 위해 초기화하는 함수
		/// </summary>
		private void InitContextMenu()
		{
			// The editable text part comes from the template; without it no key handlers or menu
			// are attached.
			textBox = this.Template.FindName("PART_EditableTextBox", this) as TextBox;
			if (textBox == null)
				return;

			textBox.PreviewKeyDown += textBox_PreviewKeyDown;
			textBox.PreviewKeyUp += textBox_PreviewKeyUp;

			// The menu is created only while EditExt is started; otherwise the hotkey handler
			// below is never subscribed either.
			menu = EditExt.Instance.IsStarted ? EditExt.Instance.CreateMenu() : null;
			if (menu == null)
				return;

			// 이 키보드가 필요로 하는 인터페이스를 구현함을 명시한다. (Text/IsEditable/...)
			menu.ContextMenuableTarget = this;

			// 컨텍스트 메뉴 넣기
			textBox.ContextMenu = menu.GetImpl();

			this.ContextMenuOpening += HclNameCombo_ContextMenuOpening;

			// 콘텍스트 메뉴의 것들에 대한 이벤트 핸들러
			HotKeyRun += HclNameCombo_HotKeyRun;
		}

		/// <summary>
		/// Editext와의 연동, 콘텍스트 메뉴 모드를 설정함
		/// </summary>
		void HclNameCombo_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
		{
			// The menu is passed by ref so that EditExt can switch it to name-context mode or
			// replace the field's menu.
			EditExt.Instance.ChangeMenuMode(this, ref menu, ContextMenuStyle.ContextName);
		}

		/// <summary>
		/// Editext와의 연동
		/// </summary>
		void HclNameCombo_HotKeyRun(object sender, EditExtEventArgs e)
		{
			// IsNumeric is always false here, so only a non-editable combo blocks the dialogs.
			if (!IsEditable || IsNumeric)
				return;

			switch (e.EventType)
			{
				case EditExtEventType.Symbol:
					EditExt.Instance.DoSymbolDlg(this);
					break;
				case EditExtEventType.Hanja:
					EditExt.Instance.DoHanjaDlg(this);
					break;
				case EditExtEventType.HanjaBusu:
					EditExt.Instance.DoHanjaBusuDlg(this);
					break;
				case EditExtEventType.HanjaMean:
					EditExt.Instance.DoHanjaMeanDlg(this);
					break;
			}
		}

		#endregion

		#region 핸들러

		/// <summary>
		/// PreviewKeyDown와 KeyDown간의 차이는 Forms을 참고바람. 또한 한/자 키는 KeyDown이 아니라 PreviewKeyDown에서 처리해야함.
		/// </summary>
		void textBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			TextBox senderTextBox = sender as TextBox;
			if (senderTextBox == null)
				return;

			Key key = e.Key;

			// 한글 자판 상태에서 한/자 키 처리 부분.
			if (key == Key.ImeProcessed && e.ImeProcessedKey == Key.HanjaMode)
			{
				hanjaToF9 = true;
				keybd_event((byte)KeyInterop.VirtualKeyFromKey(Key.F9), 0, 0x0001 /* KEYEVENTF_EXTENDEDKEY */, 0);
				keybd_event((byte)KeyInterop.VirtualKeyFromKey(Key.F9), 0, 0x0001 /* KEYEVENTF_EXTENDEDKEY */ | 0x0002 /* KEYEVENTF_KEYUP */, 0);
				e.Handled = true;
				return;
			}

			// Shift and Ctrl key-downs only record their state and return; Alt goes on to
			// DoHotKey.
			if (key == Key.LeftShift || key == Key.RightShift)
			{
				shiftPressed = true;
				prevkey = key;
				return;
			}

			if (key == Key.LeftCtrl || key == Key.RightCtrl)
			{
				ctrlPressed = true;
				return;
			}

			// DoHotKey returns false whenever altPressed is set, so any key pressed with Alt held
			// passes on unhandled.
			if (key == Key.LeftAlt || key == Key.RightAlt)
				altPressed = true;

			// For IME-processed keys, the real key underneath is checked instead.
			if (!DoHotKey(key == Key.ImeProcessed ? e.ImeProcessedKey : key))
			{
				prevkey = key;
				return;
			}

			// After a hotkey fires, all flags clear even if keys are still held, so Ctrl or Shift
			// count again only after a new key-down.
			shiftPressed = ctrlPressed = altPressed = hanjaToF9 = false;
			e.Handled = true;
		}

		void textBox_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.LeftShift || e.Key == Key.RightShift)
			{
				shiftPressed = false;
				return;
			}

			if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
			{
				ctrlPressed = false;
				return;
			}

			if (e.Key == Key.LeftAlt || e.Key == Key.RightAlt)
				altPressed = false;
		}
		#endregion

		#region private 멤버 함수 (UnregisterEvent, DoHotKey)

		private void UnregisterEvent()
		{
			if (textBox != null)
			{
				textBox.PreviewKeyDown -= textBox_PreviewKeyDown;
				textBox.PreviewKeyUp -= textBox_PreviewKeyUp;
			}

			ContextMenuOpening -= HclNameCombo_ContextMenuOpening;
			HotKeyRun -= HclNameCombo_HotKeyRun;
		}

		/// <summary>
		/// Maps keys to EditExt events. F9 after a Hanja replay, or plain F9, gives Hanja;
		/// Ctrl+Shift+F9 gives HanjaMean; Ctrl+F9 gives HanjaBusu; Shift+F9 gives nothing. Ctrl+F10
		/// gives Symbol, since WPF reports F10 as Key.System, and HanjaMode gives Hanja. Returns
		/// false when there are no subscribers or Alt is held.
		/// </summary>
		private bool DoHotKey(Key key)
		{
			bool result = false;

			if (HotKeyRun == null)
				return result;

			if (altPressed)
				return result;

			if (key == Key.F9)
			{
				if (hanjaToF9)	// 영/한키로 한글 상태
				{
					EditExtEventArgs hjArgs = new EditExtEventArgs(EditExtEventType.Hanja);
					HotKeyRun(this, hjArgs);
					result = true;
				}
				else if (ctrlPressed)
				{
					if (shiftPressed)
					{
						EditExtEventArgs hmArgs = new EditExtEventArgs(EditExtEventType.HanjaMean);
						HotKeyRun(this, hmArgs);
						result = true;
					}
					else
					{
						EditExtEventArgs hbArgs = new EditExtEventArgs(EditExtEventType.HanjaBusu);
						HotKeyRun(this, hbArgs);
						result = true;
					}
				}
				else if (!shiftPressed)
				{
					EditExtEventArgs hjArgs = new EditExtEventArgs(EditExtEventType.Hanja);
					HotKeyRun(this, hjArgs);
					result = true;
				}
			}
			else if (key == Key.F10 || key == Key.System)
			{
				if (ctrlPressed && !shiftPressed)
				{
					EditExtEventArgs smArgs = new EditExtEventArgs(EditExtEventType.Symbol);
					HotKeyRun(this, smArgs);
					result = true;
				}
			}
			else if (key == Key.HanjaMode)
			{
				EditExtEventArgs hjArgs = new EditExtEventArgs(EditExtEventType.Hanja);
				HotKeyRun(this, hjArgs);
				result = true;
			}

			return result;
		}

		#endregion

		#region IContextMenuable 멤버
		/// <summary>
		/// These members forward to the template text box, which stays null until OnApplyTemplate
		/// has found it.
		/// </summary>
		public string SelectedText {
			get { return textBox.SelectedText; }
			set { textBox.SelectedText = value; }
		}
		public int SelectionStart {
			get { return textBox.SelectionStart; }
		}
		public int SelectionLength {
			get { return textBox.SelectionLength; }
		}
		public int MaxLength {
			get { return textBox.MaxLength; }
		}
		public bool IsNumeric {
			get { return false; }
			set { }
		}
		public void Select(int start, int length)
		{
			textBox.Select(start, length);
		}
		public FrameworkElement GetNativeCommandTarget()
		{
			return textBox;
		}
		/// <summary>
		/// These explicit members map to the combo's own Text and IsEditable, not to the text
		/// box's.
		/// </summary>
		string IContextMenuable.Text {
			get { return Text; }
			set { Text = value; }
		}
		bool IContextMenuable.IsEditable {
			get { return IsEditable; }
			set { IsEditable = value; }
		}
		#endregion
	}
}
