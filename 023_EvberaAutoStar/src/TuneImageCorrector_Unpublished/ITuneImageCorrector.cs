using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Evbera.AutoStar.TuneImageCorrector_Unpublished;

namespace Evbera.AutoStar.TuneImageCorrector_Unpublished
{
	/// <summary>
	/// Filled in by the task and returned by GetResult for the last set of commands.
	/// </summary>
	public class Result
	{
		public ResultQuality Quality { get; set; }
		public string Message { get; set; }
		public int ErrorCode { get; set; }
	}

	public class Settings
	{
		/// <summary>
		/// Only stored here; no range is enforced by this class.
		/// </summary>
		public double PctfGMaxInverse { get; set; }
	    
		public PctfTargetPhaseSignType PctfTargetPhaseSign { get; set; }
	}

	/// <summary>
	/// The Task Interface class is the public part of the task.
	/// </summary>
	public interface ITuneImageCorrector
	{
		///<summary>
		/// Sets the task values based on what's sent in through the Settings structure.
		///</summary>
		void SetSettings(Settings settings);

		/// <summary>
		/// Get the Settings most recently set.
		/// </summary>
		/// <returns>structure of type Settings.</returns>
		Settings GetSettings();

		/// <summary>
		/// Get the current default Settings
		/// </summary>
		/// <returns>structure of type Settings.</returns>
		Settings GetDefaultSettings();

		/// <summary>
		/// Returns the status of the last set of commands.
		/// </summary>
		/// <returns>structure of type Result.</returns>
		Result GetResult();

		///<summary>
		/// The standard task class.
		///</summary>
		ITask Task();	

		/// <summary>
		/// Version from Evbera.AutoStar.Common.Types, not System.Version.
		/// </summary>
		Version GetSoftwareVersion();
	}

	/// <summary>
	/// Declared order fixes the underlying values: Positive is 0, Zero is 1, Negative is 2, so
	/// Positive is what an unset field holds.
	/// </summary>
	public enum PctfTargetPhaseSignType
	{
		Positive, Zero, Negative
	}
}
