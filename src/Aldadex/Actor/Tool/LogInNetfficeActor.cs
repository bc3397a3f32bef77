using Talretec.Controls;
using Talretec.Controls.Views;
using TalretecOfficeModule;
using TalretecParameterSetModule;

namespace Aldadex.Actor.Tool
{
    /// <summary>
    /// Acts as a toggle: logs out when connected, shows the login page otherwise.
    /// </summary>
    class LogInNetfficeActor : AldadexParamActor
    {
        protected override int OnModify(TalretecParameterSet set)
        {
            return 1;
        }
        protected override bool OnExecute(TalretecParameterSet set)
        {
            // "Netffice 드라이브"에 연결되어 있는지 확인
            NetfficeUtilProxy netfficeUtilProxy = new NetfficeUtilProxy();
            bool isConnected = netfficeUtilProxy.FindSessionByNetfficeDriveUrl();
             
   
            if (isConnected) // 연결 상태이면 다이얼로그를 띄워서 "연결을 끊고 닫으시겠습니까?"를 띄우고 연결 끊도록 함.
            {
                string messageText = string.Format(AldadexApp.ControlEngine.StringManager.GetFormatString("IDS_InternetFolderSessionClose"), netfficeUtilProxy.GetAlias() + "(" + netfficeUtilProxy.GetNetfficeDriveOriginUrl() + ")");
                string captionText = AldadexApp.ControlEngine.StringManager.AppName;
                int msgStatus = AldadexApp.ControlEngine.Framework.WarningMessage(messageText, captionText, 4);
                // 6 is the result the framework returns for the confirming answer; any other
                // answer keeps the session.
                if (msgStatus == 6)
                {
                    netfficeUtilProxy.NetfficeLogout();
                }
            }
            else // 연결 끊어진 상태이면 로그인 페이지 띄우고 로그인 되어있는지 확인
            {
                using (Talretec.Office.Dlg.NetfficeLoginWebViewDlg dlg = new Talretec.Office.Dlg.NetfficeLoginWebViewDlg(AldadexDlgApp.ControlEngine))
                {
                    // The login result is ignored here; nothing else follows the login.
                    dlg.ShowDialog();
                }
            }

            return true;
        }
    }
}
