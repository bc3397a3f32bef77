using Hnc.Controls.Widgets;

namespace Hcl.Updater.Insert
{
	/// <summary>
	/// 최근사용기호 Updater를 담당한다.
	/// </summary>
	internal class InsertRecentSymbolUpdater : HclUpdater
	{
		#region HclUpdater 재정의
		/// <summary>
		/// 활성화 여부를 확인한다.
		/// </summary>
		/// <returns>결과</returns>
		protected override bool OnIsEnabled()
		{
			HclFrame current = HclApp.Instance.Current;
			if (current == null)
				return false;
			// Enabled only while the frame reports that action 53793 is enabled.
			return current.IsEnabledAction(53793);
		}
		#endregion
	}
}
