/*
 * Passes a fixed extension string to OfficeUtil.OpenOfficeFile. The base actor holds the extension
 * and does the call, and each subclass only sets the extension in its constructor: .hwp, .hpt or
 * .hwdt.
 */
using System;
using Hnc.Controls;
using Hnc.Office.Util;

namespace Hcl.Actor.File
{
    class TypeDocumentBaseActor : HclActors.HclFrameActor
    {
        protected string DocType { get; set; }
        private bool disposed = false;

        public TypeDocumentBaseActor()
        {
            DocType = "";
        }
        protected override bool OnRun(RunEventArgs args)
        {
            // With no extension set (the base constructor leaves it empty), the run fails without
            // calling OfficeUtil.
            if (String.IsNullOrEmpty(DocType))
                return false;

            if (OfficeUtil.OpenOfficeFile(HclApp.ControlEngine, DocType, 0, false))
                return true;

            return false;
        }

        /// <summary>
        /// Sets DocType to null, so a run after disposal fails the empty check in OnRun.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed == true)
                return;
            if (disposing == true)
            {
                DocType = null;
            }
            base.Dispose(disposing);
            disposed = true;
        }
    }

    class HWPTypeDocumentActor : TypeDocumentBaseActor
    {
        public HWPTypeDocumentActor() : base()
        {
            DocType = ".hwp";
        }
    }

    class HShowTypeDocumentActor : TypeDocumentBaseActor
    {
        public HShowTypeDocumentActor() : base()
        {
            DocType = ".hpt";
        }
    }

    class HWordTypeDocumentActor : TypeDocumentBaseActor
    {
        public HWordTypeDocumentActor() : base()
        {
            DocType = ".hwdt";
        }
    }
}
