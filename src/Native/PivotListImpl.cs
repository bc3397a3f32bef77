using System.Windows.Controls;

namespace Hcl.Native
{
    /// <summary>
    /// Shows a PivotList: a list box whose selection is handed back to the widget, which runs its command.
    /// </summary>
    public sealed class PivotListImpl : ListBox
    {
        public enum PivotListType { PL_ROW, PL_COLUMN, PL_PAGE, PL_DATA }

        private readonly Hcl.Widgets.PivotList owner;

        public PivotListImpl(Hcl.Widgets.PivotList owner)
        {
            this.owner = owner;
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            owner.SelectedIndex = SelectedIndex;
            if (SelectedIndex >= 0)
                owner.Execute();
        }
    }
}
