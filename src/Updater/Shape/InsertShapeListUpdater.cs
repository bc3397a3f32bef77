/*
 * Refreshes shape-related list, button and menu widgets from the current frame's UIHelper. It
 * fills the recent-shapes list, reports the selected item of each shape gallery, checks the
 * point-type and selection-mode toggles, picks the selection-mode icons, and shows or hides the
 * pages of the shape property tab. Most methods read HclApp.Instance.Current and its UIHelper on
 * every call. When either is null they fall back to -1, false or an early return.
 * ShapePropertyTabUpdater stores the Tab it is given, then runs six visibility helpers in a fixed
 * order, with the chart helper last because it also chooses the selected page. Many classes here
 * are empty subclasses that rely entirely on their base updater.
 */
using System;
using System.Collections.Generic;

using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using Hnc.Controls.Documents;
using HncParameterSetModule;
using HclAppModule;

using Hcl.Actor.Shape;
using Hcl.Updater;

using Visibility = Hnc.Controls.AttrType.Visibility;

namespace Hcl.Updater.Shape
{
    internal class InsertShapeListUpdater : HclSelectEditableUpdater
    {
        /// <summary>
        /// Only the "IDC_Recent" list gets extra work here. It is synced to the recent manager's
        /// "HCell" shapes, where each entry's Key is a shape group index and its Value is an item
        /// index inside that group's data source. Other lists get just the base initialisation.
        /// </summary>
        protected override void OnInit(Widget widget)
        {
            base.OnInit(widget);
            if (!(widget is List))
                return;
            var uiInfo = widget as List;
            if (uiInfo.Id == "IDC_Recent")
            {
                var recentShapes = HclApp.RecentManager.GetShapes("HCell");
                // When the counts differ, the list is emptied and rebuilt. When they match, the
                // existing items are rewritten in place and the list keeps its item objects.
                if (uiInfo.ItemsCount != recentShapes.Count) {
                    uiInfo.RemoveAll();
                    foreach (var preValue in recentShapes) {
                        var dataSourceName = GetDataSource(preValue.Key);
                        var dataSource = HclApp.DataSourceManager.GetAt(dataSourceName);
                        // Caption and image are read from the group's data source at the entry's
                        // item index.
                        var data = dataSource.GetAt(preValue.Value);
                        // RecentData carries the group and item indexes alongside the caption and
                        // image, so a picked recent item still maps back to its shape.
                        uiInfo.AddItem(new RecentData(
                            data.Caption, ((data.Image == null) ? null : data.Image),
                            preValue.Key, preValue.Value));
                    }
                } else {
                    // In the in-place path, list item i is paired with recent entry i by position
                    // and takes that entry's caption, image and both indexes.
                    for (var i = 0; i < recentShapes.Count; ++i) {
                        var dataSourceName = GetDataSource(recentShapes[i].Key);
                        var dataSource = HclApp.DataSourceManager.GetAt(dataSourceName);
                        var data = dataSource.GetAt(recentShapes[i].Value);
                        uiInfo.GetItemAt(i).Caption = data.Caption;
                        uiInfo.GetItemAt(i).Image = data.Image;
                        ((uiInfo.GetItemAt(i) as RecentData)).GroupIndex = recentShapes[i].Key;
                        ((uiInfo.GetItemAt(i) as RecentData)).ItemIndex = recentShapes[i].Value;
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Maps a shape group index to a data source name by position in a fixed table of eight
        /// names, falling back to the first name for any index outside 0 to 7. Example: 3 gives
        /// "IDD_BlockArrowShape", while 8 or -1 gives "IDD_LineShape".
        /// </summary>
        string GetDataSource(int groupIndex) {
            string[] dataSource = {"IDD_LineShape", "IDD_RectShape", "IDD_BaseShape",
                "IDD_BlockArrowShape", "IDD_MathShape", "IDD_FlowChartShape", "IDD_StarShape", "IDD_CalloutShape"};
            if (groupIndex < 0|| dataSource.Length<=groupIndex)
                return dataSource[0];
            return dataSource[groupIndex];
        }

        /// <summary>
        /// The helper reports the current add-shape selection as a (group, item) pair. The item is
        /// returned only when that group equals the group InsertShapeListActor derives from id.
        /// Example: current (2, 5) with an id whose group is 2 returns 5, and every other gallery
        /// returns -1.
        /// </summary>
        protected override int OnGetSelectedIndex(string id)
        {
            if (id == null)
            {
                return -1;
            }
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return -1;
            }
            UIHelper helper = frame.GetUIHelper();
            if (helper == null)
            {
                return -1;
            }
            // The recent list never shows a highlighted item.
            if (id == "IDC_Recent")
                return -1;
            var current = helper.GetCurrentAddShapeUIIndex();
            int selectedGroup = current.Key;
            int selectedItem = current.Value;
            int ret = -1;

            // -1 from the actor means the id maps to no shape group.
            int groupIndex = InsertShapeListActor.GetGroupIndex(id);
            if(groupIndex==-1)
            {
                return -1;
            }
            if (selectedGroup == groupIndex)
            {
                ret = selectedItem;
            }
            return ret;
        }
    }
    /// <summary>
    /// Enabled only while a frame is open and that frame reports action 45437 as enabled.
    /// </summary>
    internal class PictureShapeButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }
            return frame.IsEnabledAction(45437);
        }
    }
    internal class ChangeShapeListUpdater : HclUpdater
    {
    }
    internal class InsertHorizTextBoxUpdater : HclCheckableUpdater
    {
    }
    internal class InsertVertTextBoxUpdater : HclCheckableUpdater
    {
    }

    internal class EditSegmentUpdater : HclUpdater
    {

    }
    internal class InsertPointUpdater : HclUpdater
    {

    }
    internal class RemovePointUpdater : HclUpdater
    {

    }
    internal class RemoveSegmentUpdater : HclUpdater
    {

    }
    internal class OpenPathSegmentUpdater : HclUpdater
    {

    }
    internal class ClosePathSegmentUpdater : HclUpdater
    {

    }
    /// <summary>
    /// The helper is asked whether the point type tied to this updater's ActionId is checked. The
    /// soft, line and edge point updaters below add no code, so their check state depends only on
    /// the ActionId each is bound to.
    /// </summary>
    internal class PointCheckBaseUpdater : HclCheckableUpdater
    {
        protected override bool OnIsChecked()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }
            UIHelper helper = frame.GetUIHelper();
            if (helper == null)
            {
                return false;
            }
            return helper.IsCheckedSegmentEdtPoint(ActionId);
        }
    }
    internal class SoftPointUpdater : PointCheckBaseUpdater
    {

    }
    internal class LinePointUpdater : PointCheckBaseUpdater
    {

    }
    internal class EdgePointUpdater : PointCheckBaseUpdater
    {

    }
    internal class LineSegmentUpdater : HclUpdater
    {

    }
    internal class CurveSegmentUpdater : HclUpdater
    {

    }
    internal class EndSegmentEditUpdater : HclUpdater { }
    internal class ResetConnectionUpdater : HclUpdater { }

    /// <summary>
    /// Drives the selection-mode toggle. The icon depends on whether the mode is a contains or an
    /// intersect variant, while the checked state depends on whether the mode is one of the two
    /// selecting variants.
    /// </summary>
    internal class ToggleSelectionUpdater : HclCheckableUpdater
    {
        /// <summary>
        /// Compared against the int from the helper's GetSelectionMode. Values 0 and 2 are the
        /// contains variants and 1 and 3 the intersect variants; only 2 and 3 count as checked.
        /// </summary>
        public enum SelectStyle
        {
            NoSelectContains = 0,
            NoSelectIntersect,
            Contains,
            Intersect
        }
        /// <summary>
        /// Runs the base update first, then sets the icon. Tile buttons get the large "lg_" image;
        /// other buttons and menu items get the small "sm_" image. Modes 0 and 2 choose the
        /// contains picture, and every other value the intersect picture. Example: mode 3 on a tile
        /// button shows lg_intersectselection.png.
        /// </summary>
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);
            Image selectionImage;
            Button button = widget as Button;
            if (button != null)
            {
                if (button.ContainerType == ContainerType.Tile)
                {
                    // Each GetSelectionMode call looks up the frame and helper again.
                    if (GetSelectionMode() == (int)SelectStyle.NoSelectContains ||
                        GetSelectionMode() == (int)SelectStyle.Contains)
                    {
                        selectionImage = HclApp.ImageManager.GetImage("lg_containsselection.png");
                    }
                    else
                    {
                        selectionImage = HclApp.ImageManager.GetImage("lg_intersectselection.png");
                    }
                }
                else
                {
                    if (GetSelectionMode() == (int)SelectStyle.NoSelectContains ||
                        GetSelectionMode() == (int)SelectStyle.Contains)
                    {
                        selectionImage = HclApp.ImageManager.GetImage("sm_containsselection.png");
                    }
                    else
                    {
                        selectionImage = HclApp.ImageManager.GetImage("sm_intersectselection.png");
                    }
                }
                button.Image = selectionImage;
                return;
            }
            // A widget that is not a button gets the small icon, which is applied only if it is a
            // MenuItemBase.
            if (GetSelectionMode() == (int)SelectStyle.NoSelectContains ||
                GetSelectionMode() == (int)SelectStyle.Contains)
            {
                selectionImage = HclApp.ImageManager.GetImage("sm_containsselection.png");
            }
            else
            {
                selectionImage = HclApp.ImageManager.GetImage("sm_intersectselection.png");
            }
            MenuItemBase menu = widget as MenuItemBase;
            if (menu != null)
            {
                menu.Image = selectionImage;
            }
        }
        /// <summary>
        /// Checked for Contains (2) and Intersect (3); both NoSelect values leave the toggle
        /// unchecked.
        /// </summary>
        protected override bool OnIsChecked()
        {
            var selectMode = GetSelectionMode();
            return (selectMode == (int)SelectStyle.Contains || selectMode == (int)SelectStyle.Intersect);
        }

        /// <summary>
        /// Static, so the contains and intersect updaters share it. With no frame or helper it
        /// reports NoSelectContains (0), which means unchecked and the contains icon.
        /// </summary>
        public static int GetSelectionMode()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return (int)SelectStyle.NoSelectContains;
            }
            UIHelper helper = frame.GetUIHelper();
            if (helper == null)
            {
                return (int)SelectStyle.NoSelectContains;
            }
            return helper.GetSelectionMode();
        }
    }
    /// <summary>
    /// Checked only for mode 2. NoSelectContains (0) leaves it unchecked even though the toggle
    /// shows the contains icon for it.
    /// </summary>
    internal class ContainsSelectionUpdater : HclCheckableUpdater
    {
        protected override bool OnIsChecked()
        {
            var selectMode = ToggleSelectionUpdater.GetSelectionMode();
            return (selectMode == (int)ToggleSelectionUpdater.SelectStyle.Contains);
        }
    }
    /// <summary>
    /// Checked only for mode 3; NoSelectIntersect (1) leaves it unchecked.
    /// </summary>
    internal class IntersectSelectionUpdater : HclCheckableUpdater
    {
        protected override bool OnIsChecked()
        {
            var selectMode = ToggleSelectionUpdater.GetSelectionMode();
            return (selectMode == (int)ToggleSelectionUpdater.SelectStyle.Intersect);
        }
    }
    /// <summary>
    /// Shows or hides the shape property tab's pages by position: 0 drawing, 1 effect, 2 and 3
    /// text, 4 picture, 5 size, and 6 to 10 chart-specific pages, of which exactly one is shown.
    /// The Tab must therefore have at least eleven children.
    /// </summary>
    internal class ShapePropertyTabUpdater : HclUpdater
    {
        /// <summary>
        /// Set on every OnUpdate and read by each Set...Visibility helper, so those helpers work
        /// only after OnUpdate has stored a Tab.
        /// </summary>
        private Tab propertyTab = null;

        protected override void OnUpdate(Widget widget, int flag)
        {
            if (null == widget)
                return;

            propertyTab = (widget as Tab);

            if (null == propertyTab)
                return;

            var frame = HclApp.Instance.Current;

            if (null == frame)
                return;
            var uiHelper = frame.GetUIHelper();

            if (null == uiHelper)
                return;

            var docProxy = HclApp.Instance.Current.DocProxy;

            // Selected object type and chart form arrive as ints and are matched against the
            // HclDocProxy enums below.
            var selectedObjectType = docProxy.GetSelectedObjectType();

            int selectedChartForm = uiHelper.GetSelectedChartForm();

            // The order matters. SetChartPropertyVisibility runs last because it reads the
            // visibility set by the earlier helpers to decide which page stays selected.
            SetDrawingTabVisibility(uiHelper, selectedObjectType);
            SetEffectTabVisibility(uiHelper, selectedObjectType);
            SetTextTabVisibility(uiHelper, selectedObjectType, selectedChartForm);
            SetPictureTabVisibility(uiHelper, selectedObjectType);
            SetSizeTabVisibility(selectedObjectType, selectedChartForm);
            SetChartPropertyVisibility(uiHelper, selectedChartForm);
        }

        /// <summary>
        /// With nothing or several objects selected, the drawing page shows only if the selection
        /// contains a shape, picture or wordshop object. It shows for the six listed single-object
        /// types and is hidden for any other type.
        /// </summary>
        private void SetDrawingTabVisibility(UIHelper uiHelper, int selectedObjectType)
        {
            bool visibleDrawing = false;

            switch (selectedObjectType)
            {
                case (int)HclDocProxy.SelectedObject.NothingContext:
                case (int)HclDocProxy.SelectedObject.MultiSelection:
                    {
                        if ((uiHelper.ContainsShape() == true) || (uiHelper.ContainsPicture() == true) || (uiHelper.ContainsWordshop() == true))
                        {
                            visibleDrawing = true;
                        }
                    }
                    break;

                case (int)HclDocProxy.SelectedObject.EquationObject:
                case (int)HclDocProxy.SelectedObject.CoordArea:
                case (int)HclDocProxy.SelectedObject.ChartObject:
                case (int)HclDocProxy.SelectedObject.WordArtObject:
                case (int)HclDocProxy.SelectedObject.RandomShape:
                case (int)HclDocProxy.SelectedObject.TextShape:
                    {
                        visibleDrawing = true;
                    }
                    break;

                default:
                    break;
            }

            propertyTab.Children[0].Visibility = visibleDrawing == true ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Same rule as the drawing page, except that CoordArea is not listed, so a selected
        /// coordinate area hides the effect page.
        /// </summary>
        private void SetEffectTabVisibility(UIHelper uiHelper, int selectedObjectType)
        {
            bool visibleEffect = false;

            switch (selectedObjectType)
            {
                case (int)HclDocProxy.SelectedObject.NothingContext:
                case (int)HclDocProxy.SelectedObject.MultiSelection:
                    {
                        if ((uiHelper.ContainsShape() == true) || (uiHelper.ContainsPicture() == true) || (uiHelper.ContainsWordshop() == true))
                        {
                            visibleEffect = true;
                        }
                    }
                    break;

                case (int)HclDocProxy.SelectedObject.EquationObject:
                case (int)HclDocProxy.SelectedObject.ChartObject:
                case (int)HclDocProxy.SelectedObject.WordArtObject:
                case (int)HclDocProxy.SelectedObject.RandomShape:
                case (int)HclDocProxy.SelectedObject.TextShape:
                    {
                        visibleEffect = true;
                    }
                    break;

                default:
                    break;
            }

            propertyTab.Children[1].Visibility = visibleEffect == true ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Pages 2 and 3 share one flag. With nothing or several objects selected they follow
        /// ContainsWordshop; a text shape always shows them; a chart defers to IsChartTextEnabled;
        /// every other type hides them.
        /// </summary>
        private void SetTextTabVisibility(UIHelper uiHelper, int selectedObjectType, int selectedChartForm)
        {
            bool visibleText = false;

            switch (selectedObjectType)
            {
                case (int)HclDocProxy.SelectedObject.NothingContext:
                case (int)HclDocProxy.SelectedObject.MultiSelection:
                    {
                        visibleText = uiHelper.ContainsWordshop();
                    }
                    break;

                case (int)HclDocProxy.SelectedObject.TextShape:
                    {
                        visibleText = true;
                    }
                    break;

                case (int)HclDocProxy.SelectedObject.ChartObject:
                    {
                        visibleText = IsChartTextEnabled(selectedChartForm);
                    }
                    break;

                default:
                    break;
            }

            propertyTab.Children[2].Visibility = visibleText == true ? Visibility.Visible : Visibility.Collapsed;
            propertyTab.Children[3].Visibility = visibleText == true ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The picture page is hidden whenever IsAllConnection is true for a nothing, multiple or
        /// WordArt selection. Otherwise a nothing or multiple selection needs a shape, picture or
        /// wordshop object. Text and random shapes show the page, while coordinate areas and charts
        /// hide it.
        /// </summary>
        private void SetPictureTabVisibility(UIHelper uiHelper, int selectedObjectType)
        {
            bool visiblePicture = false;

            switch (selectedObjectType)
            {
                case (int)HclDocProxy.SelectedObject.NothingContext:
                case (int)HclDocProxy.SelectedObject.MultiSelection:
                    {
                        if (uiHelper.IsAllConnection() == true)
                        {
                            visiblePicture = false;
                        }
                        else
                        {
                            if ((uiHelper.ContainsShape() == true) || (uiHelper.ContainsPicture() == true) || (uiHelper.ContainsWordshop() == true))
                            {
                                visiblePicture = true;
                            }
                        }
                    }
                    break;

                case (int)HclDocProxy.SelectedObject.TextShape:
                case (int)HclDocProxy.SelectedObject.RandomShape:
                    {
                        visiblePicture = true;
                    }
                    break;

                case (int)HclDocProxy.SelectedObject.CoordArea:
                case (int)HclDocProxy.SelectedObject.ChartObject:
                    {
                        visiblePicture = false;
                    }
                    break;

                case (int)HclDocProxy.SelectedObject.WordArtObject:
                    {
                        visiblePicture = true;
                        if (uiHelper.IsAllConnection() == true)
                        {
                            visiblePicture = false;
                        }
                    }
                    break;

                default:
                    break;
            }

            propertyTab.Children[4].Visibility = visiblePicture == true ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The size page starts visible and stays so for every type except charts, where
        /// IsChartSizeEnabled decides.
        /// </summary>
        private void SetSizeTabVisibility(int selectedObjectType, int selectedChartForm)
        {
            bool visibleSize = true;

            switch (selectedObjectType)
            {
                case (int)HclDocProxy.SelectedObject.ChartObject:
                    {
                        visibleSize = IsChartSizeEnabled(selectedChartForm);
                    }
                    break;

                default:
                    break;
            }

            propertyTab.Children[5].Visibility = visibleSize == true ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Collapses every page from 6 up, shows the single chart page picked from the chart form,
        /// and then settles the selected page.
        /// </summary>
        private void SetChartPropertyVisibility(UIHelper uiHelper, int selectedChartForm)
        {
            for (int i = 6; i < propertyTab.Children.Count; ++i)
            {
                propertyTab.Children[i].Visibility = Visibility.Collapsed;
            }

            // Forms not matched below (-1 for no chart, and forms under 100 that are not named)
            // leave tab 0 shown; forms 100 to 999 show tab 6.
            int chartIndx = 0;

            // Pie uses page 10, Donut and Dot use page 7, and both radar forms use page 8.
            switch (selectedChartForm)
            {
                case (int)HclDocProxy.ChartForm.Pie:
                    {
                        chartIndx = 10;
                    }
                    break;

                case (int)HclDocProxy.ChartForm.Donut:
                case (int)HclDocProxy.ChartForm.Dot:
                    {
                        chartIndx = 7;
                    }
                    break;

                case (int)HclDocProxy.ChartForm.BarRadar:
                case (int)HclDocProxy.ChartForm.LineRadar:
                    {
                        chartIndx = 8;
                    }
                    break;

                default:
                    {
                        if (selectedChartForm >= 100 && selectedChartForm < 1000)
                        {
                            chartIndx = 6;
                        }
                        else if (selectedChartForm >= 1000) // oleObject
                        {
                            chartIndx = 9;
                        }
                    }
                    break;
            }

            // Radar 에 에러바도 적용하라로 했음
            if ((selectedChartForm == (int)HclDocProxy.ChartForm.BarRadar) || (selectedChartForm == (int)HclDocProxy.ChartForm.LineRadar))
            {
                // The parameter set is only probed for existence and disposed at once. Example:
                // LineRadar with an error bar set gives page 7, and without one it keeps page 8.
                HncParameterSet option = uiHelper.GetParameterSet(ParameterType.ErrBar, -1, -1);

                if (option != null)
                {
                    chartIndx = 7;

                    option.Dispose();
                    option = null;
                }
            }

            // Exactly one of the pages from 6 up becomes visible here.
            propertyTab.Children[chartIndx].Visibility = Visibility.Visible;

            int selIndx = propertyTab.SelectedIndex;

            if (selIndx >= 6) // 속성 탭이 선택된 상태이면 선택탭을 그대로 유지
            {
                // Moving the selection to the new chart page keeps a chart page selected after the
                // previous one has been collapsed. Example: page 8 was selected and the form is
                // now Pie, so page 10 becomes selected.
                propertyTab.SelectedIndex = chartIndx;
                return;
            }

            // For pages 0 to 5, a selected page hidden by the helpers above falls back to page 0.
            if (propertyTab.Children[selIndx].Visibility == Visibility.Collapsed)
            {
                selIndx = 0;
            }


            propertyTab.SelectedIndex = selIndx;
        }

        /// <summary>
        /// True for the fifteen forms listed and for any form at or above OleObject; every other
        /// chart form hides the text pages.
        /// </summary>
        private bool IsChartTextEnabled(int selectedChartForm)
        {
            if (selectedChartForm == (int)HclDocProxy.ChartForm.Barlevel || selectedChartForm == (int)HclDocProxy.ChartForm.Pie ||
                selectedChartForm == (int)HclDocProxy.ChartForm.Side3D || selectedChartForm == (int)HclDocProxy.ChartForm.BarRadar ||
                selectedChartForm == (int)HclDocProxy.ChartForm.BarStep || selectedChartForm == (int)HclDocProxy.ChartForm.Donut ||
                selectedChartForm == (int)HclDocProxy.ChartForm.Conicallevel || selectedChartForm == (int)HclDocProxy.ChartForm.Conical3D ||
                selectedChartForm == (int)HclDocProxy.ChartForm.LineRadar || selectedChartForm == (int)HclDocProxy.ChartForm.ConicalStep ||
                selectedChartForm == (int)HclDocProxy.ChartForm.Dot || selectedChartForm == (int)HclDocProxy.ChartForm.ConicalPolygon ||
                selectedChartForm == (int)HclDocProxy.ChartForm.Line3D || selectedChartForm == (int)HclDocProxy.ChartForm.BarPolygon ||
                selectedChartForm == (int)HclDocProxy.ChartForm.Pyramid)
            {
                return true;
            }

            if (selectedChartForm >= (int)HclDocProxy.ChartForm.OleObject)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Lists the same forms as IsChartTextEnabled except Pie, so a Pie chart shows the text
        /// pages but hides the size page.
        /// </summary>
        private bool IsChartSizeEnabled(int selectedChartForm)
        {
            switch (selectedChartForm)
            {
                case (int)HclDocProxy.ChartForm.Barlevel:
                case (int)HclDocProxy.ChartForm.Side3D:
                case (int)HclDocProxy.ChartForm.BarRadar:
                case (int)HclDocProxy.ChartForm.BarStep:
                case (int)HclDocProxy.ChartForm.Donut:
                case (int)HclDocProxy.ChartForm.Conicallevel:
                case (int)HclDocProxy.ChartForm.Conical3D:
                case (int)HclDocProxy.ChartForm.LineRadar:
                case (int)HclDocProxy.ChartForm.ConicalStep:
                case (int)HclDocProxy.ChartForm.Dot:
                case (int)HclDocProxy.ChartForm.ConicalPolygon:
                case (int)HclDocProxy.ChartForm.Line3D:
                case (int)HclDocProxy.ChartForm.BarPolygon:
                case (int)HclDocProxy.ChartForm.Pyramid:
                    {
                        return true;
                    }
            }

            if (selectedChartForm >= (int)HclDocProxy.ChartForm.OleObject)
            {
                return true;
            }

            return false;
        }
    }

    internal class ObjectPropertyDlgUpdater : HclUpdater
    {

    }

    internal class ObjectPropertyWorkspaceUpdater : HclUpdater
    {

    }
}
