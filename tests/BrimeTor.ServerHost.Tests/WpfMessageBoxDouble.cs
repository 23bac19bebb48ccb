using System;
using System.Collections.Generic;
using NUnit.Framework;

namespace System.Windows
{
	// Test double of the WPF message box (PresentationFramework), which Mono does not have: the view models report
	// errors through it. It records what would be shown and answers as if the user closed the box.
	public enum MessageBoxButton
	{
	}

	public enum MessageBoxImage
	{
	}

	public enum MessageBoxResult
	{
	}

	public static class MessageBox
	{
		public static readonly List<string> Shown = new List<string>();

		public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
		{
			Shown.Add(caption + ": " + messageBoxText);
			return default(MessageBoxResult);
		}
	}
}

namespace BrimeTor.ServerHost.Tests
{
	/// <summary>
	/// Under Mono, PresentationFramework is resolved to this assembly, so the view models find the message box
	/// double above. Tests that show a message box are marked [Platform("Mono")]: on Windows the real one would wait
	/// for a user.
	/// </summary>
	[SetUpFixture]
	public class WpfMessageBoxDoubleSetUp
	{
		[OneTimeSetUp]
		public void RegisterMessageBoxDouble()
		{
			AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
				args.Name.StartsWith("PresentationFramework,", StringComparison.Ordinal) ? typeof(System.Windows.MessageBox).Assembly : null;
		}
	}
}
