using Hnc.Controls;
using Hnc.Controls.Widgets;

namespace Hcl.Updater.Insert
{
	/// <summary>
	/// 메모 삽입/편집의 상태 갱신을 처리한다.
	/// </summary>
	internal class EditMemoUpdater : InsertMemoUpdater
	{
	}
}
