/*
 * Runs the all-dictionary search with the sender, which decides whether Text or EditingText is
 * read, and returns Search's result.
 */
namespace Hcl.Actor.DicSearch
{
    class SearchDicActor : DicSearchActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            if (Search(args.Sender))
                return true;


            return false;
        }
    }
}
