namespace Rendario.DataServices.UI
{
	/// <summary>
	/// Names associated with particular web pages.
	/// </summary>
	public enum WebPageName
	{
		/// <summary>
		/// The ADPM Report web page.
		/// </summary>
		[System.Obsolete("Use ApmReport instead.")]
		AdpmReport = 1,
		/// <summary>
		/// The Image Search web page.
		/// </summary>
		ImageSearch = 2,
		/// <summary>
		/// The Recipe Search web page.
		/// </summary>
		RecipeSearch = 3,
		/// <summary>
		/// The Job Search web page. This replaces ImageSearch by default in a future release.
		/// </summary>
		JobSearch = 4,
		/// <summary>
		/// The APM Report web page.
		/// </summary>
		ApmReport = 5
	}
}
