/*
 * Cell border actors. CellBorderStyleListActor stores the selected line-style index in an app
 * property and passes the same index to the current document. CellBorderListActor maps each border
 * item to an action id and sets the first Button ancestor's image from the border image data
 * source that matches its container type.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using HclAppModule;
using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    #region CellBorderStyleList
    class CellBorderStyleListActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            if (args == null)
                return false;

            Hnc.Controls.Widgets.ISelectEditable sender = args.Sender as Hnc.Controls.Widgets.ISelectEditable;
            if (sender == null)
                return false;

            // -1 means nothing is selected, and the run returns false without changing anything.
            var lineStyle = sender.SelectedIndex;
            if (lineStyle == -1)
                return false;

            // The same index goes to the CellBorderStyle app property and, on the next line, to
            // the current document.
            HclApp.Instance.AppProperty.SetProperty((uint)Hcl.HclAppProperty.Key.CellBorderStyle, lineStyle);

            HclDocProxy doc = HclApp.Instance.Current.DocProxy;
            doc.SetCurrentBorderType(lineStyle);

            return true;
        }
    }
    #endregion

    #region CellBorderList
    class CellBorderListActor : HclSelectEditableActor
    {
        public enum Border
        {
            None = 0,
            Bottom = 1,
            Left = 2,
            Right = 3,
            BottomDouble = 4,
            BottomThick = 5,
            TopBottom = 6,
            TopBottomDouble = 7,
            TopBottomThick = 8,
            All = 9,
            Outline = 10,
            OutlineThick = 11,
            HorzInside = 12,
            VertInside = 13,
            Cross = 14,
        }

        /// <summary>
        /// Every item uses a fresh set with id 1539; the border kind is carried only by the action
        /// id.
        /// </summary>
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            HncParameterSetModule.HncParameterSet ret = new HncParameterSetModule.HncParameterSet(1539);

            return ret;
        }

        /// <summary>
        /// Action ids run consecutively from 53905: Outline (10) gives 53915, and any index outside
        /// 0..14 gives -1.
        /// </summary>
        protected override int OnGetActionId(int groupIndex, int itemIndex)
        {
            switch ( (Border)itemIndex )
            {
                case Border.None:            return 53905;
                case Border.Bottom:          return 53906;
                case Border.Left:            return 53907;
                case Border.Right:           return 53908;
                case Border.BottomDouble:    return 53909;
                case Border.BottomThick:     return 53910;
                case Border.TopBottom:       return 53911;
                case Border.TopBottomDouble: return 53912;
                case Border.TopBottomThick:  return 53913;
                case Border.All:             return 53914;
                case Border.Outline:         return 53915;
                case Border.OutlineThick:    return 53916;
                case Border.HorzInside:      return 53917;
                case Border.VertInside:      return 53918;
                case Border.Cross:           return 53919;
            }

            return -1;
        }

        /// <summary>
        /// Only the first Button ancestor is updated: a Menu button takes its image from
        /// IDD_CellBorder, any other button from IDD_CellBorder16.
        /// </summary>
        protected override void ParentControllUpdate(Hnc.Controls.Views.View parent, int groupIndex, int itemIndex)
        {
            for (; parent != null; parent = parent.Parent)
            {
                if (parent is Hnc.Controls.Widgets.Button)
                {
                    Hnc.Controls.DataSource datas;
                    if ((parent as Hnc.Controls.Widgets.Button).ContainerType == Hnc.Controls.ContainerType.Menu)
                        datas = HclApp.DataSourceManager.GetAt("IDD_CellBorder");
                    else
                        datas = HclApp.DataSourceManager.GetAt("IDD_CellBorder16");

                    (parent as Hnc.Controls.Widgets.Button).Image = datas.GetImage(itemIndex);
                    return;
                }
            }
        }
    }
    #endregion
}
