
/*
 * Reports the widget as enabled only while the current frame says action 45571 is enabled. With no
 * current frame, it reports disabled.
 */
namespace Hcl.Updater.Insert
{
	internal class InsertShapeButtonUpdater : HclUpdater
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
			return current.IsEnabledAction(45571);
		}
		#endregion
	}
}
