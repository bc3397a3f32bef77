/*
 * Base for the dictionary-search commands. OnInit finds the search-word combo, the
 * dictionary-selection combo and the result control in the current frame's workspace, and gives
 * the result control a dictionary manager if it has none. Search runs a word through every
 * dictionary, lists the dictionaries that matched, moves the matched word to the top of the word
 * history and renders the first hit. SearchKeyword runs a word again in one named dictionary.
 * userKeyword is static, so every actor instance shares the last searched word, and subclasses
 * read it to repeat a search.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Office.Controls.Widgets;

namespace Hcl.Actor.DicSearch
{
    class DicSearchActor : HclActors.HclFrameActor
    {
        /// <summary>
        /// Holds the last word Search ran, shared by all instances. It is null until then, and
        /// while it is null OnInit may attach the double-click handler.
        /// </summary>
        protected static string userKeyword;
        protected ITextEditable searchWordComboEditable;
        protected Combo searchWordCombo;

        protected ITextEditable selectDicComboEditable;
        protected Combo selectDicCombo;

        protected Hnc.Office.Controls.Widgets.DicCtrl dicCtrl;

        #region Essentials
        /// <summary>
        /// The lookups run in order, and the first missing control or wrong control type fails
        /// initialisation, leaving the later fields null.
        /// </summary>
        protected override bool OnInit(Hcl.HclCommand command)
        {
            if (!base.OnInit(command))
                return false;

            searchWordComboEditable = FindControl("IDC_COMBO_SearchWord", true) as ITextEditable;
            if (searchWordComboEditable == null)
                return false;

            searchWordCombo = searchWordComboEditable as Combo;
            if (searchWordCombo == null)
                return false;

            selectDicComboEditable = FindControl("IDC_COMBO_SelectDic", true) as ITextEditable;
            if (selectDicComboEditable == null)
                return false;

            selectDicCombo = selectDicComboEditable as Combo;
            if (selectDicCombo == null)
                return false;

            dicCtrl = FindControl("IDC_DICCTRL_SearchResult", true) as Hnc.Office.Controls.Widgets.DicCtrl;
            if (dicCtrl == null)
                return false;

            // The handler is attached only while userKeyword is still null and the search box
            // holds text. Once a search has stored a word, later instances skip this step.
            if (userKeyword == null && !String.IsNullOrEmpty(searchWordCombo.EditingText))
            {
                dicCtrl.DoubleClicked += new System.Windows.Input.MouseButtonEventHandler(dicCtrl_DoubleClicked);
                dicCtrl.AddMouseButtonEvent(new System.Windows.Input.MouseButtonEventHandler(dicCtrl_DoubleClicked));
            }

            // A manager assigned earlier is kept; only a missing one is replaced with the proxy
            // instance.
            if (dicCtrl.DicManager == null)
                dicCtrl.DicManager = HncOfficeModule.DicManagerProxy.GetInstance();

            return true;
        }

        /// <summary>
        /// A double-click searches all dictionaries for dicCtrl.WordBreak after writing it into the
        /// search box. With WordBreak empty, it only puts focus back in the search box.
        /// </summary>
        void dicCtrl_DoubleClicked(object sender, MouseButtonEventArgs e)
        {
            if (String.IsNullOrEmpty(dicCtrl.WordBreak))
                searchWordCombo.Focus();
            else
            {
                ((ITextable)searchWordCombo).Text = dicCtrl.WordBreak;
                // A non-null sender makes Search read EditingText rather than Text.
                Search(searchWordCombo);
            }
        }

        static Hnc.Controls.Views.View FindControl(string id, bool descendant)
        {
            return HclApp.FrameManager.CurrentFrame.WorkspaceManager.Find(id, descendant);
        }
        #endregion

        /// <summary>
        /// Looks up keyword in the single dictionary titled dicTitle and does nothing if either
        /// argument is empty. It returns true on every path, so callers cannot tell a hit from a
        /// miss.
        /// </summary>
        protected bool SearchKeyword(string dicTitle, string keyword)
        {
            if (!String.IsNullOrEmpty(keyword) && !String.IsNullOrEmpty(dicTitle))
            {
                // Exact matching is set first so that an earlier nearly-search setting does not
                // affect PreSearchKeyword.
                dicCtrl.DicManager.SetNearlySearch(false);
                string dicPath = dicCtrl.DicManager.GetDicPath(dicTitle);

                dicCtrl.DicManager.OpenDIC(dicPath);

                // Only when PreSearchKeyword reports a hit is the full search run and rendered.
                if (dicCtrl.DicManager.PreSearchKeyword(keyword))
                {
                    dicCtrl.DicManager.SearchKeyword(keyword);

                    ViewSearchResult();
                }

                else if (dicTitle != HclApp.StringManager.GetString("IDS_TITLE_0x0461", false))
                {
                    // On a miss, unless the dictionary is the one titled by IDS_TITLE_0x0461, a
                    // nearly-match search is tried and the flag is reset right after. If that
                    // search also misses, the previous result stays on screen.
                    dicCtrl.DicManager.SetNearlySearch(true);
                    bool bResult = dicCtrl.DicManager.SearchKeyword(keyword);
                    dicCtrl.DicManager.SetNearlySearch(false);

                    if (bResult)
                    {
                        ViewSearchResult();
                    }
                }
                    
                // Reached on both the hit and the miss paths, so the dictionary opened above is
                // closed either way.
                dicCtrl.DicManager.CloseDIC();

            }
            
            return true;
        }
        

        /// <summary>
        /// A null sender makes Search read the committed Text; any other sender makes it read the
        /// in-progress EditingText. It returns false only when a word was given, dictionaries exist
        /// and none of them matched.
        /// </summary>
        protected bool Search(Hnc.Controls.Widgets.Widget sender)
        {
            string searchWord;

            if (sender == null)
                searchWord = searchWordComboEditable.Text;
            else
            {
                searchWord = searchWordCombo.EditingText;
            }
                

            // The loops index this title array with the same dicIndex they pass to GetDicPath, so
            // titles and paths line up by position.
            string[] dic = dicCtrl.DicManager.GetDicList();

            bool searchResult = false;

            if (!String.IsNullOrEmpty(searchWord) && 0 < dic.Length)
            {
                userKeyword = new string(searchWord.ToCharArray());

                dicCtrl.DicManager.SetNearlySearch(false);
                // True while the current dictionary has not yet had its nearly-match retry.
                bool nearlySearch = true;

                for (int dicIndex = 0; dicIndex < dicCtrl.DicManager.GetDicCount(); dicIndex++)
                {
                    string dicPath = dicCtrl.DicManager.GetDicPath(dicIndex);

                    dicCtrl.DicManager.OpenDIC(dicPath);

                    if (dicCtrl.DicManager.SearchKeyword(searchWord))
                    {
                        // This runs for the first matching dictionary only. It rebuilds the
                        // dictionary list, shows the keyword the manager reports, moves that
                        // keyword to the top of the history and renders the result.
                        if (searchResult == false)
                        {
                            selectDicCombo.RemoveAll();
                            searchResult = true;

                            string keyword = dicCtrl.DicManager.GetCurrentKeyword();
                            searchWord = keyword;
                            searchWordComboEditable.Text = keyword;

                            // An existing copy is removed before the insert at position 0, so
                            // history entries stay unique with the newest first.
                            int itemIndex = searchWordCombo.GetItemIndex(searchWord);
                            if (-1 < itemIndex)
                                searchWordCombo.RemoveItemAt(itemIndex);

                            if (searchWord != "")
                            {
                                searchWordCombo.InsertItem(0, new Data(searchWord));
                                // Setting -1 before 0 makes the assignment a real change even when
                                // index 0 was already selected.
                                searchWordCombo.SelectedIndex = -1;
                                searchWordCombo.SelectedIndex = 0;
                                
                            }


                            ViewSearchResult();
                        }

                        // Every matching dictionary is listed here, the first one and any later
                        // ones, in dictionary order.
                        selectDicCombo.AddItem(new Data(dic[dicIndex]));
                            
                    }

                    else if (nearlySearch == true)
                    {
                        // A miss in any dictionary except index 6 turns nearly-search on, closes
                        // the dictionary and steps dicIndex back so that continue revisits it.
                        // Example: an exact miss at index 2 retries index 2 with nearly-search,
                        // and the block below restores exact mode before index 3.
                        if (dicIndex != 6)
                        {
                            dicIndex--;
                            nearlySearch = false;

                            dicCtrl.DicManager.SetNearlySearch(true);
                            dicCtrl.DicManager.CloseDIC();
                            continue;
                        }
                    }

                    if (nearlySearch == false)
                    {
                        nearlySearch = true;
                        dicCtrl.DicManager.SetNearlySearch(false);
                    }

                    dicCtrl.DicManager.CloseDIC();
                }
                
                // Only after at least one hit is the manager's keyword set to the word it
                // reported, which can differ from the typed word.
                if (searchResult == true && searchWord != "")
                { 
                    dicCtrl.DicManager.SetKeyword(searchWord);

                    searchWordCombo.Focus();
                }

            }
            else
            { 
                // With no word or no dictionaries, the result is cleared and every dictionary
                // title is listed. searchResult is set to true so this path returns true.
                dicCtrl.Document.Blocks.Clear();
                selectDicCombo.RemoveAll();

                searchResult = true;

                for (int dicIndex = 0; dicIndex < dicCtrl.DicManager.GetDicCount(); dicIndex++)
                {
                    dicCtrl.DicManager.OpenDIC(dicCtrl.DicManager.GetDicPath(dicIndex));
                    selectDicCombo.AddItem(new Data(dic[dicIndex]));
                    dicCtrl.DicManager.CloseDIC();
                }

                dicCtrl.DicManager.SetKeyword(searchWord);
            }


            // Selects the first listed dictionary. After a hit, that is the dictionary whose
            // result was rendered.
            selectDicCombo.SelectedIndex = 0;

            // After a miss, the manager's stored keyword goes back into userKeyword. An empty
            // keyword clears the search box; otherwise reselecting history item 0 brings back the
            // earlier word.
            if (!searchResult)
            {
                userKeyword = new string(dicCtrl.DicManager.GetKeyword().ToCharArray());

                if (userKeyword == "")
                    searchWordComboEditable.Text = userKeyword;
                else
                {
                    searchWordCombo.SelectedIndex = -1;
                    searchWordCombo.SelectedIndex = 0;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a flow document from the manager's current result, limits its page width to the
        /// control's rendered width and scrolls to the top.
        /// </summary>
        protected void ViewSearchResult()
	    {
		    dicCtrl.Document = dicCtrl.DicManager.ToFlowDocument(null, null, null, false);
		    dicCtrl.Document.MaxPageWidth = dicCtrl.RenderSize.Width;
		    dicCtrl.ScrollToHome();
	    }	
    }
}
