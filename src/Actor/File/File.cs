/*
 * File actions: closing every frame, saving as a template through a dialog, and sending the
 * current document to Talkafe. ExitActor raises the frame manager's isAsyncAllClose flag only
 * while all frames close. TemplateDlgActor maps a single save path between dialog and model and
 * opens the chosen path as a new read-only document. SendToTalkafeActor reads an "installed"
 * registry value. If it is set, it saves a copy of the current document into a temp folder and
 * sends that path; otherwise it asks whether to install.
 */
using System;
using Hnc.Controls;
using Hnc.Office.Util;
using HclAppModule;
using Hcl.Define;

namespace Hcl.Actor.File
{
	//파일닫기창 종료
	class ExitActor : HclActors.HclFrameActor
	{
        protected override bool OnRun(RunEventArgs args)
		{
            // The flag is raised only for the duration of CloseAllFrames and cleared afterwards,
            // whatever that call returns.
            HclApp.FrameManager.isAsyncAllClose = true;

            bool retVal = HclApp.Instance.CloseAllFrames();

            HclApp.FrameManager.isAsyncAllClose = false;

            return retVal;
        }
    }

    //양식으로 저장 대화상자
    internal class TemplateDlgActor : HclDlgActor
    {
        /// <summary>
        /// Makes a second Dispose call a no-op.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// A null set is replaced with a new set of this actor's SetId, so the base class always
        /// receives a set.
        /// </summary>
        protected override int OnModify(HncParameterSetModule.HncParameterSet set)
        {
            if (set == null)
            {
                set = new HncParameterSetModule.HncParameterSet(this.SetId);
            }

            return base.OnModify(set);
        }

        /// <summary>
        /// The converter carries one field, the save path name, in both directions, so the dialog
        /// is seeded from the model and its result is written back.
        /// </summary>
        protected override Hnc.Office.Dlg.IParameterSetConverter OnCreateParameterSetConverter()
        {
            Hnc.Office.Dlg.ParameterSetConverter converter = new Hnc.Office.Dlg.ParameterSetConverter(0, this.SetId);

            converter.Add(0, 1, ParameterSetCommon.HC_ATT_FILE_SAVE_PATHNAME, 1, false, ( Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.MODEL_TO_DLG
                                                                                               | Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.DLG_TO_MODEL ));

            return converter;
        }

        /// <summary>
        /// Initialises once: later calls return true without re-reading the command, and a null
        /// command returns false.
        /// </summary>
        protected override bool OnInit(HclCommand command)
        {
            if (command == null)
                return false;

            if (this.IsInit == true)
                return true;

            this.ActionId = command.ActionId;
            this.SetId = command.ParameterSetId;
            this.Dlg = HclDlgApp.CreateDlg(command.DlgName, this.Marker);
            this.ParameterSetConverter = OnCreateParameterSetConverter();
            this.IsInit = true;

            return true;
        }

        /// <summary>
        /// The path comes from EngineSet; a missing set or an empty path returns false without
        /// opening anything.
        /// </summary>
        protected override bool OnExecute(HncParameterSetModule.HncParameterSet set)
        {
            if (this.EngineSet == null)
                return false;

            string path = this.EngineSet.GetString(ParameterSetCommon.HC_ATT_FILE_SAVE_PATHNAME);

            if (string.IsNullOrEmpty(path))
                return false;

            // Opens the chosen path with the New open type and the ReadOnly frame option.
            return HclFileManager.Instance.OpenDocument(null, path, (uint)HclDef.OpenType.New, (uint)HclDef.FrameOpenOption.ReadOnly, null);
        }

        /// <summary>
        /// Releases EngineSet before the base cleanup and clears the field, so it is disposed at
        /// most once from here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed == true)
                return;

            if (disposing == true)
            {
                if (this.EngineSet != null)
                {
                    this.EngineSet.Dispose();
                    this.EngineSet = null;
                }
            }

            base.Dispose(disposing);

            disposed = true;
        }
    }

    //톡파일로 보내기
    class SendToTalkafeActor : IHclActor
    {
        /// <summary>
        /// Cached marker; null until the Marker getter or setter fills it.
        /// </summary>
        HclMarker marker = null;

        /// <summary>
        /// Always returns true. The document is sent only when the "installed" registry value
        /// parses to 1; otherwise the user is offered the install.
        /// </summary>
        public bool Run(RunEventArgs args)
        {
            bool bInstall = false;

            Registry talkafeRegistry = TalkafeUtil.GetTalkafeRegistry();
            if (talkafeRegistry.IsValid())
            {
                if (talkafeRegistry.GetValue("installed") != null)
                    bInstall = int.Parse(talkafeRegistry.GetValue("installed").ToString()) == 1 ? true : false;
            }

            if (bInstall)
            {
                string tempFile = MakeTempDoc();
                TalkafeUtil.SendToTalkafe(HclApp.ControlEngine, tempFile);
            }
            else
            {
                // Any answer other than Yes skips the install.
                if (HclApp.Framework.WarningMessageUsingKey("IDS_TalkafeInstallMsg", "IDS_NeedInstall", MessageType.YESNO) == (int)ModalReturn.Yes)
                    TalkafeUtil.InstallTalkafe(HclApp.ControlEngine);
            }

            return true;
        }

        /// <summary>
        /// The getter falls back to HclDlgApp.CurrentMarker and caches it; a value assigned through
        /// the setter takes precedence.
        /// </summary>
        public HclMarker Marker
        {
            get
            {
                if (marker == null)
                    marker = HclDlgApp.CurrentMarker;

                return marker;
            }
            set
            {
                marker = value;
            }
        }

        /// <summary>
        /// Null when no marker is available; otherwise the marker's document proxy.
        /// </summary>
        public HclDocProxy DocProxy
        {
            get
            {
                if (this.Marker == null)
                    return null;
                else
                    return this.Marker.GetDocProxy();
            }
        }

        /// <summary>
        /// Saves a copy of the current document under the temp folder and returns its path, or null
        /// when there is no current frame.
        /// </summary>
        private string MakeTempDoc() // Returns File path created
        {
            String tempFilePath = "";

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            string fullName = frame.GetDocumentFullName();
            string fileName;
            if (!String.IsNullOrEmpty(fullName))
                fileName = System.IO.Path.GetFileName(fullName);
            else  //new file
                fileName = frame.GetDocumentTitle();

            // A name with no extension, or one ending in ".pdf", gets the "cell" extension:
            // "Report.pdf" becomes "Report.cell" and an unsaved "Book1" becomes "Book1.cell".
            if (!System.IO.Path.HasExtension(fileName) ||
                  System.IO.Path.GetExtension(fileName) == ".pdf") // New & Pdf File
            {
                string changedExtension = "cell";
                fileName = System.IO.Path.ChangeExtension(fileName, changedExtension);
            }

            // Path.GetTempPath ends with a directory separator, so the folder name is appended
            // directly.
            string tempRootPath = String.Format("{0}HcellTalkafeTemp", System.IO.Path.GetTempPath());
            if (!System.IO.Directory.Exists(tempRootPath))
                System.IO.Directory.CreateDirectory(tempRootPath);

            tempFilePath = String.Format("{0}\\{1}", tempRootPath, fileName);
            // If a file of that name already exists, a numbered variant of the name is used, so an
            // earlier temp copy is not overwritten.
            if (System.IO.File.Exists(tempFilePath))
                tempFilePath = Hnc.Office.Util.PathUtil.AddNumDuplicatedName(tempFilePath);

            // A save-as set carrying the temp path, executed through a save-as action created on
            // this actor's marker.
            HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(
                                                                                   ParameterSetCommon.HC_PST_FILE_SAVEAS);
            set.SetString(ParameterSetCommon.HC_ATT_FILE_SAVE_PATHNAME, tempFilePath);
            // The save-as is run with a file action value of 0 on this set; 5 is the item's type.
            set.SetInt(ParameterSetCommon.FILEACTION, 5, 0);
            HncParameterSetModule.HncAction saveAction = HclAppModule.HclActionManager.GetInstance().CreateAction(
                                                                                          this.Marker,
                                                                                          WorkId.WORK_FILE_SAVEAS);
            saveAction.Execute(set);
            set.Dispose();
            set = null;
            saveAction.Dispose();
            saveAction = null;
            fullName = null;
            fileName = null;
            tempRootPath = null;
            return tempFilePath;
        }

        #region IDisposable 멤버

        /// <summary>
        /// There is nothing to release here.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
