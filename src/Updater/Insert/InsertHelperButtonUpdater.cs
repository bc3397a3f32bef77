/*
 * Overrides only visibility: the widget is hidden when the framework reports the "TFOffice" option
 * and shown otherwise.
 */
using Hnc.Controls.Widgets;
using Hnc.Controls;

namespace Hcl.Updater.Insert
{
	internal class InsertHelperButtonUpdater : HclUpdater
	{
		#region HclUpdater 오버라이딩
		/// <summary>
		/// 가시성을 설정한다.
		/// </summary>
		/// <param name="widget">대상 Widget</param>
		protected override void OnVisible(Widget widget)
		{
			widget.Visibility = widget.Engine.Framework.IsOption("TFOffice")
				? AttrType.Visibility.Hidden : AttrType.Visibility.Visible;
		}
		#endregion
	}
}
