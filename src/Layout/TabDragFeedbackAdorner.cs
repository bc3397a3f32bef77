using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Hcl.Layout
{
    /// <summary>
    /// Draws where dragged sheet tabs would be dropped: a bar at the left edge of the tab under the mouse, or at
    /// its right edge when they would go after the last tab.
    /// </summary>
    public class TabDragFeedbackAdorner : Adorner
    {
        private Rect markerRect = Rect.Empty;

        public TabDragFeedbackAdorner(Hnc.Controls.Engine engine, UIElement adornedElement)
            : base(adornedElement)
        {
            Engine = engine;
            IsHitTestVisible = false;
        }

        public Hnc.Controls.Engine Engine { get; private set; }

        public bool Enable { get; set; }

        public void Update(FrameworkElement tabItem, bool after)
        {
            Point origin = tabItem.TranslatePoint(new Point(after ? tabItem.ActualWidth : 0, 0), AdornedElement);
            markerRect = new Rect(origin.X - 1, origin.Y, 2, tabItem.ActualHeight);
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (Enable && !markerRect.IsEmpty)
                drawingContext.DrawRectangle(SystemColors.HighlightBrush, null, markerRect);
        }
    }
}
