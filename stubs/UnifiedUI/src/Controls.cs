// Stand-in for the vendor's UnifiedUI.Controls (UUIWindow, UUIModal, UUIMessageBox, PopUpButton): plain WPF
// Window, MessageBox and ToggleButton. UUIWindow's template holds the parts its callers look up by name.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Shell;

namespace UnifiedUI.Controls
{
	/// <summary>
	/// A window whose template lays a header (HeaderGrid: Icon, Title, Logo and a close button) over the content
	/// border (2_T), so a caller can draw its own title bar with WindowChrome.
	/// </summary>
	public class UUIWindow : Window
	{
		public UUIWindow()
		{
			var content = new FrameworkElementFactory(typeof(AdornerDecorator));
			content.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
			var border = new FrameworkElementFactory(typeof(Border), "2_T");
			border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
			border.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
			border.AppendChild(content);

			var icon = new FrameworkElementFactory(typeof(Image), "Icon");
			icon.SetValue(Image.SourceProperty, new TemplateBindingExtension(IconProperty));
			var title = new FrameworkElementFactory(typeof(TextBlock), "Title");
			title.SetValue(TextBlock.TextProperty, new TemplateBindingExtension(TitleProperty));
			var titlePanel = new FrameworkElementFactory(typeof(StackPanel));
			titlePanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
			titlePanel.AppendChild(icon);
			titlePanel.AppendChild(title);
			titlePanel.AppendChild(new FrameworkElementFactory(typeof(ContentControl), "Logo"));
			var close = new FrameworkElementFactory(typeof(Button));
			close.SetValue(ContentProperty, "X");
			close.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Right);
			close.SetValue(WindowChrome.IsHitTestVisibleInChromeProperty, true);
			close.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((sender, e) => GetWindow((DependencyObject)sender).Close()));
			var header = new FrameworkElementFactory(typeof(Grid), "HeaderGrid");
			header.SetValue(VerticalAlignmentProperty, VerticalAlignment.Top);
			header.AppendChild(titlePanel);
			header.AppendChild(close);

			var root = new FrameworkElementFactory(typeof(Grid));
			root.AppendChild(border);
			root.AppendChild(header);
			Template = new ControlTemplate(typeof(Window)) { VisualTree = root };
		}
	}

	/// <summary>
	/// A dialog window sized to its content and centred on its owner.
	/// </summary>
	public class UUIModal : Window
	{
		public UUIModal()
		{
			SizeToContent = SizeToContent.WidthAndHeight;
			WindowStartupLocation = WindowStartupLocation.CenterOwner;
			ShowInTaskbar = false;
		}
	}

	public static class UUIMessageBox
	{
		public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon = MessageBoxImage.None, MessageBoxResult defaultResult = MessageBoxResult.None)
		{
			return MessageBox.Show(messageBoxText, caption, button, icon, defaultResult);
		}
	}

	/// <summary>
	/// A toggle button holding its content; unchecking it raises Unchecked as with the themed pop-up.
	/// </summary>
	public class PopUpButton : ToggleButton
	{
	}
}
