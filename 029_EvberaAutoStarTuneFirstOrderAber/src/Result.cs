using System.Collections.Generic; //List<>
using Evbera.AutoStar.Common.Types;


namespace Evbera.AutoStar.TuneFirstOrderAberrations
{
	/// <summary>
	/// This class instantiates the result data of ITuneFirstOrderAberrations to be 
	/// returned to the client.
	/// </summary>
	public class Result{
		/// <summary>
		/// Quality gives the outcome grade, while Message and ErrorCode carry the text and code
		/// that explain it.
		/// </summary>
		public ResultQuality  Quality {get; set;}

		public string Message        {get; set;}

		public int    ErrorCode      {get; set;}
	}
}
