using System;
using Hnc.Controls;
using Hnc.Controls.Widgets;

namespace Hcl.Actor.Tool
{
    sealed class SmartToolsActor : Hnc.Controls.IActor
    {
        private RunEventArgs mArgs;

        #region IActor 멤버

        /// <summary>
        /// Stores the arguments because the update handler reads the sender and engine later.
        /// </summary>
        public bool Run(RunEventArgs args)
        {
            if (args == null)
                return false;

            mArgs = args;

            // 스마트툴즈가 비활성화 된 상황에서는 클릭하자마자 화면에 표시가 되어있지는 않아 update가 되지 않음. 사용자가 한번 더 클릭하길 원해서 강제로 업데이트 하도록 추가.
            HclApp.Instance.FrameEngine.SetActorUpdateHandler(SmartToolsActorUpdater);
            HclApp.Instance.InitHNetComServiceManual(); // 스마트툴즈를 클릭한 시점에 새로고침을 수행

            return true;
        }

        #endregion

        #region IDisposable 멤버

        public void Dispose()
        {
        }

        #endregion

        /// <summary>
        /// Runs once: the handler unhooks itself before doing anything else.
        /// </summary>
        private void SmartToolsActorUpdater(object sender)
        {
            // 업데이트 처리후에는 이벤트를 제거한다.
            HclApp.Instance.FrameEngine.actorUpdateHandler -= SmartToolsActorUpdater;

            // Uses the button caption inside the message; a non-button sender shows nothing.
            Button btn = mArgs.Sender as Button;
            if (btn == null)
                return;

            // 스마트툴즈 연결상태를 메시지로 보여준다.
            bool enableSmartTools = HclApp.Instance.FrameEngine.GetEnableSmartTools();
            String message = "";
            if (!enableSmartTools)
            {   // [단독실행시] 스마트툴즈 연결 상태가 아닙니다.\n함께배우기 > 설치 메뉴보기를 통해 환경구성이 필요함을 알려드립니다.
                message = String.Format(mArgs.Engine.StringManager.GetFormatString("IDS_SmartToolsNotConnectMsg"), btn.Caption);
                mArgs.Engine.Framework.InfoMessage(message);
                return;
            }
            else
            {   // 스마트툴즈 연결 상태입니다.
                message = String.Format(mArgs.Engine.StringManager.GetFormatString("IDS_SmartToolsInfoMsg"), btn.Caption);
                int status = mArgs.Engine.Framework.InfoMessage(message, "", (int)MessageType.YESNO, null, (int)ModalReturn.None, "SmartTools");
                // 7 is the result the framework returns for the help choice, which opens the help
                // page.
                if (status == 7)
                {   // 도움말 열기
                    string pageKey = "/tools/drameza_tools.htm";
                    HelpUtil.DoDlgHelp(mArgs.Engine, pageKey, null, null);
                }
            }
        }
    }
}
