/*
 * Opens the bug report page through OfficeUtil.DoBugBoard. Before that, Replace swaps each
 * %BUILD_NUMBER% token in the address for the executing assembly's version.
 */
using System;
using System.Reflection;

using Hnc.Controls;
using Hnc.Office.Util;

namespace Hcl.Actor.Help
{
    internal class BugBoardActor : HclActors.HclFrameActor
    {
        
        protected override bool OnRun(RunEventArgs args)
        {
			string url = "http://bugboard.example/bbs/list/write/bbsWrite.php?win=1&mode=0&info_no=52838";
			Assembly assembly = Assembly.GetExecutingAssembly();
			Version version = assembly.GetName().Version;

			url = url.Replace("%BUILD_NUMBER%", version.ToString());
			OfficeUtil.DoBugBoard(HclApp.ControlEngine, url);

            return true;
        }

          
    }
}
