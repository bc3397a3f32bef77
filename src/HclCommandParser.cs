/*
 * Adds one flag to the shared command parser. Before the base parsing runs, the argument array is
 * scanned for an entry equal to "-Xl", and IsXlMode is set to true if one is found. Nothing shown
 * ever sets it back to false.
 */
using System;

namespace Hcl
{
    public sealed class HclCommandParser : Hnc.Office.Util.CommandParser
    {
        public HclCommandParser()
            :
            base()
        {
            IsXlMode = false;
        }

        public bool IsXlMode { get; private set; }

        public override void ExecuteParsing(string[] args)
        {
            if (this.hasExcelModeCommand(args))
            {
                IsXlMode = true;
            }

            base.ExecuteParsing(args);
        }

        private bool hasExcelModeCommand(string[] args)
        {
            foreach (string arg in args)
            {
                if (arg.Length > 0
                    && arg.CompareTo("-Xl") == 0)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
