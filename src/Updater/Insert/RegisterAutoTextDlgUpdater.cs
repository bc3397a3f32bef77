/*
 * Decides enabling by creating the action for ActionId and asking it to fill a new parameter set
 * with default values. The result of GetDefault is returned after the set is disposed. With no
 * current frame, it reports disabled.
 */
using Hnc.Controls;
using Hnc.Controls.Views;

namespace Hcl.Updater.Insert
{
	/// <summary>
	/// 자동입력 내용 등록 Updater 클래스이다.
	/// </summary>
	internal class RegisterAutoTextDlgUpdater : HclUpdater
	{
		#region Updater 재정의
		/// <summary>
		/// 활성화 여부를 확인한다.
		/// </summary>
		/// <returns>결과</returns>
		protected override bool OnIsEnabled()
		{
			HclFrame current = HclApp.Instance.Current;
			if (current == null)
				return false;
			HncParameterSetModule.HncAction action = current.CreateAction(ActionId);

			HncParameterSetModule.HncParameterSet param = new HncParameterSetModule.HncParameterSet(1304);
			bool retval = action.GetDefault(param);
			param.Dispose(); param = null;
			return retval;
		}
		#endregion
	}
}
