// Stand-in for the engine's base module (HncBaseModule): the system's insert-object (OLE) dialog. Nothing is shown:
// it answers as a user who cancels, unless the object to pick was set beforehand (NextPick, as a test does).
using System;

namespace HncBaseModule
{
    public partial class OleInfo
    {
        public Guid GUID { get; set; }
        public string FilePath { get; set; }
        public int DrawAspect { get; set; }
        public uint SelectedType { get; set; }
        public string IconPath { get; set; }
        public int IconMM { get; set; }
        public int IconWidth { get; set; }
        public int IconHeight { get; set; }
    }

    public partial class InsertOLEDlg : IDisposable
    {
        /// <summary>The object the next dialog shown picks; null cancels it.</summary>
        public static OleInfo NextPick { get; set; }

        public InsertOLEDlg(IntPtr owner) { }
        public OleInfo SelectedOLEInfo { get; private set; }

        public bool? ShowDialog()
        {
            SelectedOLEInfo = NextPick;
            NextPick = null;
            return SelectedOLEInfo != null;
        }
        public void Dispose() { }
    }
}
