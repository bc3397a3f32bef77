using System;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hcl.Widgets;

namespace Hcl.Updater.Math
{
	/// <summary>
	/// 함수마법사를 목록으로 값을 채워주기 위한 Updater
	/// </summary>
	internal class FinanceFunctionListUpdater : FunctionListUpdater
	{
		/// <summary>
		/// Passes straight to the base, so this behaves the same as FunctionListUpdater.
		/// </summary>
		protected override bool OnIsEnabled()
		{
			return base.OnIsEnabled();
		}

		public override void Update(Widget widget, int flag)
		{
			base.Update(widget, flag);
		}
	}
}
