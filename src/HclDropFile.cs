using System.IO;

namespace Hcl
{
    public static class HclDropFile
    {
        /// <summary>
        /// Returns false as soon as a folder is met; files earlier in the array are already opened
        /// by then, and later ones are skipped.
        /// </summary>
        public static bool DropFiles(HclFrame frame, string[] files)
        {
            // 외부 Command로 실행 시 launcher가 존재하면 close 한다.
            if (frame.FrameWindow.Launcher.IsShow())
            {
                frame.FrameWindow.Launcher.Close();
            }

            foreach (string filePath in files)
            {
                try
                {
                    // 폴더인경우, 파일명만 입력하여 다이얼로그에서 열 수 없기 때문에 붙여 넣을 수 없음
                    if ((File.GetAttributes(filePath) & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        string message = HclDlgApp.ControlEngine.StringManager.GetFormatString("IDS_DISABLE_OPEN_FOLDER");
                        HclDlgApp.ControlEngine.Framework.WarningMessage(message);

                        return false;
                    }
                }
                catch
                {
                    // 디렉토리 를 열경우가 아니면 아무일도 일어나지 않음.
                }
                
                ExecuteActionDocumentFile(frame, filePath);
            }
            return true;
        }

        /// <summary>
        /// The result of the open is ignored by DropFiles, so a failed open still lets the loop
        /// continue and the method return true.
        /// </summary>
        private static bool ExecuteActionDocumentFile(HclFrame frame, string filePath)
        {
            return HclFileManager.Instance.OpenDocumentByDrop(frame, filePath);
        }
    }
}
