namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 삭제 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class DeleteButtonUpdater : HclUpdater
    {
        /// <summary>
        /// 버튼의 활성화 여부를 판단한다.
        /// </summary>
        /// <returns>true : 활성화 상태, false : 비활성화 상태</returns>
        protected override bool OnIsEnabled()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            // Enablement comes from the frame's action check for this command id. With no current
            // frame the button is disabled.
            return frame.IsEnabledAction(53552);
        }
    }
}
