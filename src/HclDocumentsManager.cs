/*
 * Forwards book and sheet list requests to the application proxy, which fills the caller's list;
 * the proxy's int result is returned unchanged.
 */
using System.Collections.Generic;
using HclAppModule;

namespace Hcl
{
    public class HclDocumentsManager : IDocumentsManager
    {
        public int GetBookList(List<KeyValuePair<string, uint>> books)
        {
            return HclApp.Instance.AppProxy.GetBookList(books);
        }

        public int GetSheetList(int bookIdx, List<string> sheets)
        {
            return HclApp.Instance.AppProxy.GetSheetList(bookIdx, sheets);
        }
    }
}
