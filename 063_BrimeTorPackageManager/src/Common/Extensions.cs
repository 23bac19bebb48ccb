/*
 * Scroll helpers for WPF ItemsControl: one brings a given item's container into view, the other
 * finds the last non-null item and scrolls to it.
 */
namespace BrimeTor.PackageManager.Common
{
    using System.Windows;
    using System.Windows.Controls;

    public static class Extensions
    {
        public static void ScrollIntoView(this ItemsControl control, object item)
        {
            (control.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement)?.BringIntoView();
        }

        public static void ScrollIntoView(this ItemsControl control)
        {
            var numberOfItems = control.Items.Count;

            if (numberOfItems == 0)
            {
                return;
            }

            var lastItem = control.Items[numberOfItems - 1];
            var offset = 2;
            // Walks back from the end past null items, so with items [a, b, null] the loop picks b
            // at offset 2.
            while (lastItem == null)
            {
                lastItem = control.Items[numberOfItems - offset];
                offset++;
            }

            control.ScrollIntoView(lastItem);
        }
    }
}
