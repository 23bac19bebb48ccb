namespace BrimeTor.Common.CSharp.CrashHandler
{
	/// <summary>
	/// The kind of application the crash handler is installed in.
	/// </summary>
	public enum CrashHandlerType
	{
		/// <summary>
		/// A WPF application.
		/// </summary>
		Wpf,

		/// <summary>
		/// A Windows Forms application.
		/// </summary>
		GuiDirect,

		/// <summary>
		/// A test (STQA) tool.
		/// </summary>
		STQA,

		/// <summary>
		/// Every reported problem is stored, not only fatal ones.
		/// </summary>
		AlwaysStoreCrashDetails,
	}
}
