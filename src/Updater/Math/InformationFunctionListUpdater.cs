using System;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hcl.Widgets;

namespace Hcl.Updater.Math
{
	/// <summary>
	/// 함수마법사를 목록으로 값을 채워주기 위한 Updater
	/// </summary>
	internal class InformationFunctionListUpdater : FunctionListUpdater
	{
	}
}
