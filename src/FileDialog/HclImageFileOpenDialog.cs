namespace Hcl.FileDialog
{
    /// <summary>The system's open dialog, for pictures.</summary>
    public class HclImageFileOpenDialog : HncBaseModule.ExplorerStyleFileDlg
    {
        public HclImageFileOpenDialog(DIALOG_TYPE type, object stringSite)
            : base(type, stringSite)
        {
        }
    }
}
