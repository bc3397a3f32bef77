/*
 * Inserts a symbol by running action 53793 with a set of type 1096 whose item 16385 holds the
 * symbol text, then returns focus to the current frame's main view. InsertRecentSymbolActor
 * inserts the first entry of the app's recent-symbol list and opens InsertSymbolDlg only when that
 * list is null or empty. InsertRecentSymbolListActor takes the selected item of a Symbol control,
 * adds it to the recent list, then inserts it. Both return the result of ExecuteAction.
 */
using System;
using System.Collections.Generic;
using Hnc.Controls;
using Hnc.Controls.Manager;
using Hnc.Controls.Widgets;
using Hnc.Office.Dlg;
using Hnc.Office.Util;
using HncParameterSetModule;
using HncAppModule;
using HncBaseModule;

namespace Hcl.Actor.Insert
{
    class InsertRecentSymbolActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            List<string> recentList = HclDlgApp.RecentManager.GetRecentSymbols(HclDlgApp.PathManager.AppName);

            HncParameterSet nextset = new HncParameterSet(1096);
            // Cancelling the dialog, or confirming it without item 0 in its set, returns false
            // before any action runs.
            if (recentList == null || recentList.Count < 1)
            {
                InsertSymbolDlg dlg =  new InsertSymbolDlg(HclDlgApp.ControlEngine);
                dlg.Set = new HncParameterSet(0);
                if (dlg.ShowDialog() == true)
                {
                    // The dialog reports the chosen symbol as string item 0 of its Set.
                    if (dlg.Set.ItemExist(0))
                        nextset.SetString(16385, dlg.Set.GetString(0));
                    else
                    {
                        dlg.Dispose();
                        dlg = null;
                        return false;
                    }
                }
                else
                {
                    dlg.Dispose();
                    dlg = null;
                    return false;
                }
                dlg.Dispose();
                dlg = null;
            }
            else
                nextset.SetString(16385, recentList[0]);

            bool ret = HclAppModule.HclActionManager.GetInstance().ExecuteAction(this.Marker, 53793, nextset);

            nextset.Dispose();
            nextset = null;

            HclFrame frame = Hcl.HclApp.Instance.Current;

            // Focus is restored only after the action has run; a missing frame just skips this
            // step.
            if (frame != null)
                frame.FrameProxy.SetFocusMainView();

            return ret;
        }
    }

    class InsertRecentSymbolListActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            Symbol sender = args.Sender as Symbol;

            // A sender that is not a Symbol, or one with no selection (index -1), returns false
            // and nothing is inserted.
            if (sender == null || sender.SelectedIndex < 0)
            {
                return false;
            }

            string symbol = sender.Items.GetString(sender.SelectedIndex);

            // Empty text is rejected before it can reach the recent list.
            if (string.IsNullOrEmpty(symbol))
            {
                return false;
            }
            
            (HclDlgApp.ControlEngine as Hnc.Office.Controls.OfficeControlEngine).RecentManager.AddRecentSymbol(HclDlgApp.PathManager.AppName, new List<string>() {symbol});

            HncParameterSet nextset = new HncParameterSet(1096);
            nextset.SetString(16385, symbol);

            // The symbol was already added to the recent list above, so it stays there even when
            // this call returns false.
            bool ret = HclAppModule.HclActionManager.GetInstance().ExecuteAction(this.Marker, 53793, nextset);

            nextset.Dispose();
            nextset = null;

            HclFrame frame = Hcl.HclApp.Instance.Current;

            if (frame != null)
                frame.FrameProxy.SetFocusMainView();
            return ret;
        }
    }
}
