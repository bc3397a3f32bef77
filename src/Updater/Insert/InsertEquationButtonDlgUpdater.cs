using Hnc.Controls.Widgets;

namespace Hcl.Updater.Insert
{
	/// <summary>
	/// 수식 버튼 Updater를 담당한다.
	/// </summary>
	internal class InsertEquationButtonDlgUpdater : HclUpdater
	{
		#region HclUpdater 재정의
		/// <summary>
		/// 활성화 여부를 확인한다.
		/// </summary>
		/// <returns>결과</returns>
		protected override bool OnIsEnabled()
		{
			// The base check must pass before action 53835 is even asked.
			if (base.OnIsEnabled() == false)
				return false;

			HclFrame current = HclApp.Instance.Current;
			if (current == null)
				return false;

			return current.IsEnabledAction(53835);
		}
		#endregion
	}
}
