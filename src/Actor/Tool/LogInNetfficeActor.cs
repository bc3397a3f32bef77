using Hnc.Controls;
using Hnc.Controls.Views;
using HncOfficeModule;
using HncParameterSetModule;

namespace Hcl.Actor.Tool
{
    /// <summary>
    /// Acts as a toggle: logs out when connected, shows the login page otherwise.
    /// </summary>
    class LogInNetfficeActor : HclParamActor
    {
        protected override int OnModify(HncParameterSet set)
        {
            return (int)ModalReturn.OK;
        }
        protected override bool OnExecute(HncParameterSet set)
        {
            // "Netffice 드라이브"에 연결되어 있는지 확인
            NetfficeUtilProxy netfficeUtilProxy = new NetfficeUtilProxy();
            bool isConnected = netfficeUtilProxy.FindSessionByNetfficeDriveUrl();
             
   
            if (isConnected) // 연결 상태이면 다이얼로그를 띄워서 "연결을 끊고 닫으시겠습니까?"를 띄우고 연결 끊도록 함.
            {
                string messageText = string.Format(HclApp.ControlEngine.StringManager.GetFormatString("IDS_InternetFolderSessionClose"), netfficeUtilProxy.GetAlias() + "(" + netfficeUtilProxy.GetNetfficeDriveOriginUrl() + ")");
                string captionText = HclApp.ControlEngine.StringManager.AppName;
                int msgStatus = HclApp.ControlEngine.Framework.WarningMessage(messageText, captionText, (int)MessageType.YESNO);
                // Any answer other than Yes keeps the session.
                if (msgStatus == (int)ModalReturn.Yes)
                {
                    netfficeUtilProxy.NetfficeLogout();
                }
            }
            else // 연결 끊어진 상태이면 로그인 페이지 띄우고 로그인 되어있는지 확인
            {
                using (Hnc.Office.Dlg.NetfficeLoginWebViewDlg dlg = new Hnc.Office.Dlg.NetfficeLoginWebViewDlg(HclDlgApp.ControlEngine))
                {
                    // The login result is ignored here; nothing else follows the login.
                    dlg.ShowDialog();
                }
            }

            return true;
        }
    }
}
