using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Office.Util;
using Hnc.Controls.Views;

namespace Hcl.Updater.Chart
{
	/// <summary>
	/// 차트 삭제 (눈금선)
	/// </summary>
	class ChartDeleteUpdater : HclUpdater
	{
	}
}
