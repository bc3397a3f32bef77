using System;

namespace Hcl.Updater.Math
{
	/// <summary>
	/// 함수마법사 다이얼로그
	/// </summary>
	internal class OtherFunctionDlgUpdater : HclUpdater
	{
	}
}
