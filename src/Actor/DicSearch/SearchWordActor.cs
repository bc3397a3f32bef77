/*
 * Runs the all-dictionary search only while the search-word combo is in editing mode. It returns
 * false when the combo is not editing or when Search finds no match.
 */
using System.Windows;
using Hnc.Controls;


namespace Hcl.Actor.DicSearch
{
    class SearchWordActor : DicSearchActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            if (args == null)
                return false;

            if (searchWordCombo.IsEditing)
            {
                if (Search(args.Sender))
                    return true;
            }

            return false;
        }
    }
}
