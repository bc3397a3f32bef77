/*
 * Applies the choice made on a tab to a marker's outline. After checking the arguments, the
 * sending tab, the current frame and its UI helper, it branches on the selected tab. The first
 * tab, and the fourth when a chart form is selected, hand off by name to other actors. The second
 * and third tabs apply a recently used brush through a frame action.
 */
namespace Hcl.Actor.Shape
{
    class MarkerLineTabActor : LineTabActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            Hnc.Controls.Widgets.Tab tab = args.Sender as Hnc.Controls.Widgets.Tab;
            if (tab == null)
                return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return false;

            int index = tab.SelectedIndex;
            switch (index)
            {
                case 0:     // 선 없음
                    return Hcl.HclApp.ActorManager.Run("MarkerOutlineEmpty", Marker);

                case 1:     // 한 색상(최근 사용)
                    {
                        // The tab index doubles as the recent-brush slot, so tabs 1 and 2 fetch
                        // different brushes.
                        HncParameterSetModule.HncParameterSet set = uiHelper.GetRecentBrush(index, false, false);
                        if (set == null)
                            return false;

                        HncParameterSetModule.HncParameterSet outlineSet = new HncParameterSetModule.HncParameterSet(32789);
                        outlineSet.SetItemSet(40971, set);
                        // The result is kept before both sets are disposed, so the disposal does
                        // not change what is returned.
                        bool rtn = frame.ExecuteSetAction(45821, outlineSet);

                        set.Dispose(); set = null;
                        outlineSet.Dispose(); outlineSet = null;

                        return rtn;
                    }

                case 2:     // 그라디언트(최근 사용)
                    {
                        HncParameterSetModule.HncParameterSet set = uiHelper.GetRecentBrush(index, false, false);
                        if (set == null)
                            return false;

                        HncParameterSetModule.HncParameterSet outlineSet = new HncParameterSetModule.HncParameterSet(32789);
                        outlineSet.SetItemSet(40971, set);
                        bool rtn = frame.ExecuteSetAction(45821, outlineSet);

                        set.Dispose(); set = null;
                        outlineSet.Dispose(); outlineSet = null;

                        return rtn;
                    }

                case 3:
                    // Runs only when GetSelectedChartForm returns something other than -1;
                    // otherwise this tab does nothing and reports false.
                    if (uiHelper.GetSelectedChartForm() != -1)
                    {
                        return Hcl.HclApp.ActorManager.Run("MarkerLineAuto", Marker);
                    }
                    return false;
            }
            // Any other index, including -1, reports false.
            return false;
        }
    }
}
