/*
 * Reports the widget as enabled only while the current frame says action 55005 is enabled. With no
 * current frame, it reports disabled.
 */
namespace Hcl.Updater.Insert
{
	internal class InsertWordshopButtonUpdater : HclUpdater
	{
		#region HclUpdater 오버라이딩
		/// <summary>
		/// 활성화 여부를 확인한다.
		/// </summary>
		/// <returns>결과</returns>
		protected override bool OnIsEnabled()
		{
			HclFrame current = HclApp.Instance.Current;
			if (current == null)
				return false;
			return current.IsEnabledAction(55005);
		}
		#endregion
	}
}
