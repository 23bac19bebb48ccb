using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BrimeTor.Runner.Tools
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// A container exists only for realized items, so with virtualization an off-screen item is
        /// silently not scrolled to.
        /// </summary>
        public static void ScrollIntoView(this ListBox control, object item)
        {
            var container = control.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
            container?.BringIntoView();
        }

        /// <summary>
        /// Scrolls to the last non-null item. If every item is null the index runs below zero and
        /// the indexer throws.
        /// </summary>
        public static void ScrollIntoView(this ListBox control)
        {
            var itemsCount = control.Items.Count;
            if (itemsCount == 0) return;

            var item = control.Items[itemsCount - 1];

            // External controls might have their own way of rendering placeholders... Let's iterate
            // from the end until a non-null is found.
            int placeholderIndex = 2;
            while (item == null)
            {
                item = control.Items[itemsCount - placeholderIndex++];
            }

            control.ScrollIntoView(item);
        }

        public static void ScrollToBottom(this ListBox listBox)
        {
            var viewer = FindViewer(listBox);
            viewer?.ScrollToBottom();
        }

        /// <summary>
        /// Returns the first ScrollViewer in breadth-first order, or null when the tree has none.
        /// </summary>
        private static ScrollViewer FindViewer(DependencyObject root)
        {
            // Implement BFS instead of expensive DFS as elements are more likely to
            // be close to the root of the tree
            var queue = new System.Collections.Generic.Queue<DependencyObject>();
            queue.Enqueue(root);
            do
            {
                var item = queue.Dequeue();
                if (item is ScrollViewer)
                {
                    return (ScrollViewer)item;
                }
                else
                {
                    var count = VisualTreeHelper.GetChildrenCount(item);
                    for (int i = 0; i < count; i++)
                    {
                        queue.Enqueue(VisualTreeHelper.GetChild(item, i));
                    }
                }
            } while (queue.Count > 0);
            return null;
        }
    }
}
