/*
 * Implements a template picker with three tabs: index 0 for recently used templates, 1 for
 * packaged templates browsed by group and item, and 2 for downloaded templates. OnInitDialog fills
 * each list from HclDocTempleteManagerProxy and the recent manager, restores the saved tab and
 * wires the selection events. Selection handlers keep the chosen group and item in sgid and siid
 * and show the title, author and description. The tab handler also sets addRecent, which is true
 * only on the package tab. OnOK turns the choice into a file path, stores it in Set under
 * ItemId.IDC_FilePath and closes through base.OnOK, while OnClosed saves a tab index for the next
 * opening.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using Hnc.Controls.Panels;
using Hcl;
using HclDef = Hcl.Define.HclDef;

namespace Hcl.Dialog
{
    /// <summary>
    /// <hr/>
    /// <b>HClCalc. 문서 서식 선택 다이얼로그 클래스입니다.</b>
    /// <hr/>
    /// </summary>
    public class FileTemplateDlg : HclParameterSetDlg
    {
        #region 공개 속성
        public enum SetId
        {
            Main,
        }

        /// <summary>
        /// IDC_FilePath is the key OnOK uses to return the chosen template path through the
        /// parameter set.
        /// </summary>
        public enum ItemId
        {
            None = -1,
            IDC_FilePath,         
        }
        #endregion

        #region 공개 함수

        /// <summary>
        /// The layout comes from hcell_file_template_dlg.xml; every control used later is looked up
        /// by id in OnInitDialog.
        /// </summary>
        public FileTemplateDlg(Engine engine) : base(engine, "hcell_file_template_dlg.xml")
        {
        }

        #endregion

        #region 보호된 함수
        /// <summary>
        /// Runs only once because of the disposed flag. With disposing true, it clears the lists
        /// and text fields, disposes the proxy and the list views, and drops each reference before
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            { 
                if (recentValues != null)
                {
                    recentValues.Clear();
                    recentValues = null;
                }
                if (proxy != null)
                {
                    proxy.Dispose();
                    proxy = null;
                }
                if (recentList != null)
                {
                    recentList.Clear();
                    recentList.Dispose();
                    recentList = null;
                }
                if (recentAuthor != null)
                {
                    recentAuthor.Text = null;
                    recentAuthor = null;
                }
                if (recentTitle != null)
                {
                    recentTitle.Text = null;
                    recentTitle = null;
                }
                if (recentMemo != null)
                {
                    recentMemo.Text = null;
                    recentMemo = null;
                }

                if (packageGroup != null)
                {
                    packageGroup = null;
                }
                if (packageItem != null)
                {
                    packageItem.Clear();
                    packageItem.Dispose();
                    packageItem = null;
                }
                if (packageAuthor != null)
                {
                    packageAuthor.Text = null;
                    packageAuthor = null;
                }
                if (packageTitle != null)
                {
                    packageTitle.Text = null;
                    packageTitle = null;
                }
                if (packageMemo != null)
                {
                    packageMemo.Text = null;
                    packageMemo = null;
                }

                if (downloadList != null)
                {
                    downloadList.Clear();
                    downloadList.Dispose();
                    downloadList = null;
                }
                if (downloadAuthor != null)
                {
                    downloadAuthor.Text = null;
                    downloadAuthor = null;
                }
                if (downloadTitle != null)
                {
                    downloadTitle.Text = null;
                    downloadTitle = null;
                }
                if (downloadMemo != null)
                {
                    downloadMemo.Text = null;
                    downloadMemo = null;
                }
            }

            base.Dispose(disposing);

            disposed = true;
        }
        /// <summary>
        /// 다이얼로그가 생성하고 초기화의 마지막에 호출되는 함수.
        /// OK, Cancel 버튼에 대한 처리나 컨트롤 초기화에 사용하십시오.
        /// </summary>		
        protected override void OnInitDialog()
        {
            base.OnInitDialog();

            proxy = new HclAppModule.HclDocTempleteManagerProxy();
            recentValues = new List<int[]>();
            if (proxy == null)
            {
                Close();
                return;
            }

            Hnc.Office.Util.OfficeRecentManager manager = Engine.RecentManager as Hnc.Office.Util.OfficeRecentManager;

            recentList = this.Find("IDC_RecentList", true) as ListView;
            if (recentList != null)
            {
                if (manager != null)
                {
                    // Recent infos are a flat list of group/item id pairs, e.g. ["2","5","0","1"]
                    // gives (2,5) and (0,1). Each entry must be an integer string and the count
                    // must be even, or int.Parse or the index i + 1 fails.
                    List<string> infos = manager.GetFileTemplateRecentInfos();
                    if (infos != null)
                    {
                        int count = infos.Count;
                        for (int i = 0; i < count; i += 2)
                        {
                            int sgid = int.Parse(infos[i]);
                            int siid = int.Parse(infos[i + 1]);
                            string groupName = proxy.GetDocTempleteGroupName(sgid);
                            string itemName = proxy.GetDocTempleteItemName(sgid, siid);
                            // A pair whose group or item name comes back empty is skipped in both
                            // recentList and recentValues, which keeps their indexes aligned.
                            if (!string.IsNullOrEmpty(groupName) && !string.IsNullOrEmpty(itemName))
                            {
                                recentList.AddRow(new object[] { groupName, itemName });
                                recentValues.Add(new int[] { sgid, siid });
                            }
                        }
                    }
                }
                recentList.Commanding += new EventHandler(recentList_Commanding);
                recentList.ItemDbClicked += new RoutedEventHandler(recentList_ItemDbClicked);
            }
            recentAuthor = this.Find("IDC_RecentAuthor", true) as ITextable;
            recentTitle = this.Find("IDC_RecentTitle", true) as ITextable;
            recentMemo = this.Find("IDC_RecentMemo", true) as ITextable;

            packageGroup = this.Find("IDC_PackageGroup", true) as List;
            if (packageGroup != null)
            {
                int count = proxy.GetDocTempleteGroupCount();
                for (int i = 0; i < count; ++i)
                {
                    // Groups are added in id order 0..count-1, so the selected index of
                    // packageGroup is the group id passed to the proxy.
                    packageGroup.AddItem(new Data(proxy.GetDocTempleteGroupName(i)));
                }
                packageGroup.Commanding += new EventHandler(packageGroup_Commanding);
            }
            packageItem = this.Find("IDC_PakageItem", true) as ListView;
            if (packageItem != null)
            {
                packageItem.Commanding += new EventHandler(packageItem_Commanding);
                packageItem.ItemDbClicked += new RoutedEventHandler(packageItem_ItemDbClicked);
            }
            packageAuthor = this.Find("IDC_PackageAuthor", true) as ITextable;
            packageTitle = this.Find("IDC_PackageTitle", true) as ITextable;
            packageMemo = this.Find("IDC_PackageMemo", true) as ITextable;

            downloadList = this.Find("IDC_DownloadedTemplateList", true) as ListView;
            if (downloadList != null)
            {
                // The downloaded templates are loaded into the proxy before the count is read; row
                // i of downloadList is download index i.
                proxy.LoadDownloadTemplete();
                int count = proxy.GetDownloadTempleteCount();
                for (int i = 0; i < count; ++i)
                {
                    downloadList.AddRow(new object[] { proxy.GetDownloadTempleteItemName(i) });
                }
                downloadList.Commanding += new EventHandler(downloadList_Commanding);
                downloadList.ItemDbClicked += new RoutedEventHandler(downloadList_ItemDbClicked);
            }
            downloadAuthor = this.Find("IDC_DownloadedTempleateAuthor", true) as ITextable;
            downloadTitle = this.Find("IDC_DownloadedTempleateTitle", true) as ITextable;
            downloadMemo = this.Find("IDC_DownloadedTempleateMemo", true) as ITextable;
            
            Tab tab = this.Find("IDC_TemplateTab", true) as Tab;
            if (tab != null)
            {
                if (manager != null)
                {
                    // The saved tab index is restored before tab_Commanding is attached. The
                    // handler is then called once, so the detail fields of the starting tab are
                    // filled without user input.
                    tab.SelectedIndex = manager.GetFileTemplateTabIndex();
                }
                tab.Commanding += new EventHandler(tab_Commanding);
                tab_Commanding(tab, null);
            }
        }
        protected override void OnOK()
        {
            Tab tab = this.Find("IDC_TemplateTab", true) as Tab;
            // On the download tab, the path comes from the list's own selection rather than sgid
            // and siid, and no recent entry is added. With no selection, or with an empty path,
            // the dialog stays open.
            if (tab != null && tab.SelectedIndex == 2)
            {
                if (downloadList.SelectedIndex >= 0)
                {
                    string path = proxy.GetDownloadTempleteItemPath(downloadList.SelectedIndex);
                    if (string.IsNullOrEmpty(path))
                    {
                        return;
                    }
                    Set.SetString((int)ItemId.IDC_FilePath, path);
                    base.OnOK();
                }

                return;
            }

            // The recent and package tabs use the ids stored by the last selection handler. A
            // missing pair, or an empty path, also leaves the dialog open.
            if (sgid < 0 || siid < 0)
            {
                return;
            }
            string filePath = proxy.GetDocTempleteItemPath(sgid, siid);
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            // Only choices made on the package tab are added to the recent list, as id strings
            // such as ["2","5"]. That is the same form OnInitDialog parses.
            if (addRecent)
            {
                Hnc.Office.Util.OfficeRecentManager manager = Engine.RecentManager as Hnc.Office.Util.OfficeRecentManager;
                if (manager != null)
                {
                    manager.AddFileTemplateRecentInfo(new List<string>() { sgid.ToString(), siid.ToString() });
                }
            }

            Set.SetString((int)ItemId.IDC_FilePath, filePath);
            base.OnOK();
        }
        /// <summary>
        /// The value stored is 1 when the package tab was active and 0 for both the recent and the
        /// download tab.
        /// </summary>
        protected override void OnClosed()
        {
            Hnc.Office.Util.OfficeRecentManager manager = Engine.RecentManager as Hnc.Office.Util.OfficeRecentManager;
            if (manager != null)
            {
                manager.AddFileTemplateTabIndex(addRecent ? 1 : 0);
            }

            base.OnClosed();
        }

        #endregion
        #region 이벤트 처리
        /// <summary>
        /// Tabs 0 and 2 clear addRecent and refresh their own selection. Any other index is the
        /// package tab, which sets addRecent. When groups exist but none is selected, it selects
        /// group 0 so that its items load and item 0 is picked.
        /// </summary>
        private void tab_Commanding(object sender, EventArgs e)
        {
            Tab tab = sender as Hnc.Controls.Widgets.Tab;
            if (tab == null)
            {
                return;
            }
            if (tab.SelectedIndex == 0)
            {
                addRecent = false;

                OnRecentListSelected();
            }
            else if (tab.SelectedIndex == 2)
            {
                addRecent = false;

                OnDownloadListSelected();
            }
            else
            {
                addRecent = true;

                if (0 < packageGroup.ItemsCount && packageGroup.SelectedIndex < 0)
                {
                    packageGroup.SelectedIndex = 0;
                    OnPackageGroupSelected();
                    return;
                }
                
                OnPackageItemSelected();
            }
        }
        private void recentList_Commanding(object sender, EventArgs e)
        {
            OnRecentListSelected();
        }
        /// <summary>
        /// A double-click accepts at once, and OnOK uses whatever ids or download selection are
        /// current at that moment.
        /// </summary>
        private void recentList_ItemDbClicked(object sender, RoutedEventArgs e)
        {
            OnOK();
        }
        private void packageGroup_Commanding(object sender, EventArgs e)
        {
            OnPackageGroupSelected();
        }
        private void packageItem_Commanding(object sender, EventArgs e)
        {
            OnPackageItemSelected();
        }
        private void packageItem_ItemDbClicked(object sender, RoutedEventArgs e)
        {
            OnOK();
        }
        private void downloadList_Commanding(object sender, EventArgs e)
        {
            OnDownloadListSelected();
        }
        private void downloadList_ItemDbClicked(object sender, RoutedEventArgs e)
        {
            OnOK();
        }
        #endregion

        #region 비공개 함수


        //------------------------------------------------
        //  Private Functions
        //------------------------------------------------
        private void OnRecentListSelected()
        {
            // Without the list, both ids are reset to -1. With no row selected they are left as
            // they were, so a pair from the previous tab can still be in sgid and siid.
            if (recentList == null)
            {
                sgid = -1;
                siid = -1;
                return;
            }

            int index = recentList.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            // A row without a two-element pair resets both ids to -1.
            if (recentValues[index] == null || recentValues[index].Length != 2)
            {
                sgid = -1;
                siid = -1;
                return;
            }

            sgid = recentValues[index][0];
            siid = recentValues[index][1];

            if (sgid < 0 || siid < 0)
            {
                return;
            }

            if (recentTitle != null)
            {
                recentTitle.Text = proxy.GetDocTempleteItemName(sgid, siid);
            }
            if (recentAuthor != null)
            {
                recentAuthor.Text = proxy.GetDocTemplateItemAuthor(sgid, siid);
            }
            if (recentMemo != null)
            {
                recentMemo.Text = proxy.GetDocTempleteItemDescription(sgid, siid);
            }
        }
        /// <summary>
        /// Uses the group index as sgid, refills packageItem with that group's items and selects
        /// the first one. For example, group 2 with four items gives rows 0..3, sgid 2 and siid 0;
        /// an empty group sets siid to -1.
        /// </summary>
        private void OnPackageGroupSelected()
        {
            if (packageGroup == null || packageItem == null)
            {
                sgid = -1;
                siid = -1;
                return;
            }

            sgid = packageGroup.SelectedIndex;
            // With no group selected, the item rows and siid are left unchanged.
            if (sgid < 0)
            {
                return;
            }

            packageItem.Clear();
            int count = proxy.GetDocTempleteItemCount(sgid);
            for (int i = 0; i < count; ++i)
            {
                packageItem.AddRow(new object[] { proxy.GetDocTempleteItemName(sgid, i) });
            }

            if (0 < count)
            {
                packageItem.SelectedIndex = 0;
                OnPackageItemSelected();
            }
            else
            {
                packageItem.SelectedIndex = -1;
                siid = -1;
            }
        }
        /// <summary>
        /// Reads both ids straight from the two widgets, so the pair matches what is highlighted. A
        /// -1 in either skips the detail update.
        /// </summary>
        private void OnPackageItemSelected()
        {
            if (packageGroup == null || packageItem == null)
            {
                sgid = -1;
                siid = -1;
                return;
            }

            sgid = packageGroup.SelectedIndex;
            siid = packageItem.SelectedIndex;

            if (sgid < 0 || siid < 0)
            {
                return;
            }

            if (packageTitle != null)
            {
                packageTitle.Text = proxy.GetDocTempleteItemName(sgid, siid);
            }
            if (packageAuthor != null)
            {
                packageAuthor.Text = proxy.GetDocTemplateItemAuthor(sgid, siid);
            }
            if (packageMemo != null)
            {
                packageMemo.Text = proxy.GetDocTempleteItemDescription(sgid, siid);
            }
        }
        /// <summary>
        /// Only fills the detail fields. sgid and siid are left alone, because OnOK reads the
        /// download selection directly.
        /// </summary>
        private void OnDownloadListSelected()
        {
            if (downloadList == null)
            {
                sgid = -1;
                siid = -1;
                return;
            }

            int index = downloadList.SelectedIndex;
            if (index < 0)
            {
                return;
            }

            if (downloadAuthor != null)
            {
                downloadAuthor.Text = proxy.GetDownloadTempleteItemAuthor(index);
            }
            if (downloadTitle != null)
            {
                downloadTitle.Text = proxy.GetDownloadTempleteItemName(index);
            }
            if (downloadMemo != null)
            {
                downloadMemo.Text = proxy.GetDownloadTempleteItemDescription(index);
            }
        }

        #endregion
        #region 변수
        /// <summary>
        /// Filled in step with the rows of recentList, so row i and recentValues[i] describe the
        /// same group/item pair.
        /// </summary>
        private List<int[]> recentValues;
        private HclAppModule.HclDocTempleteManagerProxy proxy;
        private ListView recentList;
        private ITextable recentAuthor;
        private ITextable recentTitle;
        private ITextable recentMemo;
        private List packageGroup;
        private ListView packageItem;
        private ITextable packageAuthor;
        private ITextable packageTitle;
        private ITextable packageMemo;
        private ListView downloadList;
        private ITextable downloadAuthor;
        private ITextable downloadTitle;
        private ITextable downloadMemo;
        /// <summary>
        /// True only while the package tab is active. It decides whether OnOK adds a recent entry
        /// and which tab index OnClosed stores.
        /// </summary>
        private bool addRecent;
        private bool disposed;

        // 선택된 서식 그룹 인덱스와 서식 인덱스
        // Index of the selected template group and the selected template
        private int sgid = -1, siid = -1;     
        #endregion
    }
}
