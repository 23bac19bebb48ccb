/*
 * Draws a small grey triangle near the right edge of the adorned header, vertically centred,
 * pointing up for ascending and down for descending.
 */
namespace BrimeTor.PackageManager.Common
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    /// <summary>
    /// Draws the sort direction arrow at the right edge of a column header.
    /// </summary>
    public class SortAdorner : Adorner
    {
        /// <summary>
        /// Both triangles are 7 units wide and 4 high.
        /// </summary>
        private static readonly Geometry ascendingGeometry = Geometry.Parse("M 0 4 L 3.5 0 L 7 4 Z");
        private static readonly Geometry descendingGeometry = Geometry.Parse("M 0 0 L 3.5 4 L 7 0 Z");

        public SortAdorner(UIElement element, ListSortDirection direction) : base(element)
        {
            Direction = direction;
        }

        public ListSortDirection Direction { get; }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // For a 100 by 25 header the arrow starts at (85, 10), so it spans x 85 to 92.
            drawingContext.PushTransform(new TranslateTransform(AdornedElement.RenderSize.Width - 15, (AdornedElement.RenderSize.Height - 5) / 2));
            drawingContext.DrawGeometry(Brushes.Gray, null, Direction == ListSortDirection.Ascending ? ascendingGeometry : descendingGeometry);
            // Pop removes the translation.
            drawingContext.Pop();
        }
    }
}
