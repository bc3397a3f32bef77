namespace Hcl.Updater.Insert
{
	internal class InsertChartToolBoxListUpdater : HclSelectEditableUpdater
	{
		#region HclSelectEditableUpdater 재정의
		/// <summary>
		/// 선택 항목 인덱스를 구한다.
		/// </summary>
		/// <param name="id">특정 위젯의 Id</param>
		/// <returns>선택 항목 인덱스</returns>
		protected override int OnGetSelectedIndex(string id)
		{
			// Always -1, so the tool box list never marks a chosen chart type.
			return -1;
		}
		#endregion
	}
}
