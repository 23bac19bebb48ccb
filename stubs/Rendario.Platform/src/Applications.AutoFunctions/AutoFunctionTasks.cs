// Stand-in for the vendor's auto-function tasks, Rendario.Applications.AutoFunctions.BusinessLogic.*
// and .Datamodel, with the AutoStar result type Rendario.AutoStar.Tasks.AutoCtf.ComaTaskResult
// (outside code, not here). The vendor's focus, stigmation and coma algorithms are not available:
// each task acquires its images on the instrument as the real task does (so a wrong detector or an
// instrument error fails it), measures nothing and reports that no aberration was found. The AutoStar
// licence check never grants a licence.
using System;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutostarUtilities;
using Rendario.Applications.AutoFunctions.Datamodel;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.AutoStar.Tasks.AutoCtf;
using Rendario.SharedObjects;
using Rendario.Types;

namespace Rendario.Types
{
	public interface IVector
	{
		double X { get; }

		double Y { get; }
	}

	public class Vector : IVector
	{
		public Vector(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; }

		public double Y { get; }
	}
}

namespace Rendario.Applications.Common.Services
{
	/// <summary>
	/// The microscope connection of the vendor's applications.
	/// </summary>
	public interface IMicroscopeService
	{
	}
}

namespace Rendario.Applications.AutoFunctions.Datamodel
{
	public enum FocusAdjustmentMethod
	{
		ObjectiveLens = 0,
		StageZ = 1,
		Stage_Z = StageZ
	}
}

namespace Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutostarUtilities
{
	public interface IAutostarTask
	{
		void Execute();
	}

	/// <summary>
	/// As the vendor's, ToString gives AutoComa and AutoStigmate for the first two.
	/// </summary>
	public enum AutostarFunction
	{
		AutoComa = 0,
		AutoComaCorrection = AutoComa,
		AutoStigmate = 1,
		ObjectiveAutoStigmator = AutoStigmate,
		FilamentPrepare = 2,
		VacuumPrepare = 3
	}

	/// <summary>
	/// Licence check of the AutoStar functions. The licence server is not reachable here, so no
	/// function is ever licensed.
	/// </summary>
	public static class AutostarLicenseChecker
	{
		public static bool IsSupported(AutostarFunction function, IMicroscopeService microscopeService)
		{
			return false;
		}
	}
}

namespace Rendario.AutoStar.Tasks.AutoCtf
{
	public class ComaTaskResult
	{
		public double Astigmatism { get; set; }

		public double AstigmatismOrientation { get; set; }

		public double ThreefoldAstigmatism { get; set; }

		public double ThreefoldAstigmatismOrientation { get; set; }

		public double Coma { get; set; }

		public double ComaOrientation { get; set; }

		public double Defocus { get; set; }

		public double TableauFitError { get; set; }

		public bool IsReliable { get; set; }
	}
}

namespace Rendario.Applications.AutoFunctions.BusinessLogic.Tasks
{
	public class MessagePostedEventArgs : EventArgs
	{
		public MessagePostedEventArgs(string data)
		{
			Data = data;
		}

		public string Data { get; }
	}

	public class AutoFocusResult
	{
		public bool Succeeded { get; set; }

		public double LastMeasuredAstigmatism { get; set; }

		public double LastMeasuredDefocus { get; set; }

		public IVector LastMeasuredDrift { get; set; } = new Vector(0, 0);
	}

	/// <summary>
	/// STEM focus by scanning images with the given STEM image task.
	/// </summary>
	public class StemAutoFocusTask
	{
		private readonly IAcquireStemImageTask acquireStemImageTask;

		public StemAutoFocusTask(IAcquireStemImageTask acquireStemImageTask)
		{
			this.acquireStemImageTask = acquireStemImageTask;
		}

		public bool AutoStigmate { get; set; }

		public AccuracyLevel FocusLevel { get; set; }

		public bool ResetBeamBlankerAfterwards { get; set; }

		public DiagnosticDataSettings DiagnosticDataSettings { get; set; }

		public event EventHandler<MessagePostedEventArgs> MessagePosted;

		public AutoFocusResult TaskResult { get; private set; }

		public void Execute()
		{
			try
			{
				acquireStemImageTask.Execute();
			}
			catch (Exception exception)
			{
				MessagePosted?.Invoke(this, new MessagePostedEventArgs("Image acquisition failed: " + exception.Message));
				throw;
			}
			using (acquireStemImageTask.Image)
			{
				TaskResult = new AutoFocusResult { Succeeded = acquireStemImageTask.Image != null };
			}
		}
	}

	/// <summary>
	/// TEM focus by beam tilt, acquiring camera images with the given imaging task.
	/// </summary>
	public class AutoFocusBeamTiltTask
	{
		private readonly ICcdImagingTask imagingTask;

		public AutoFocusBeamTiltTask(ICcdImagingTask imagingTask)
		{
			this.imagingTask = imagingTask;
		}

		public FocusAdjustmentMethod FocusMethod { get; set; }

		public bool AutoStigmate { get; set; }

		public bool UseThreeImageMethod { get; set; }

		public double MaximumFocusChange { get; set; }

		public int MaximumIterations { get; set; }

		public double MaximumAstigmatismChange { get; set; }

		public double IterateToDefocus { get; set; }

		public DiagnosticDataSettings DiagnosticDataSettings { get; set; }

		public AutoFocusResult TaskResult { get; private set; }

		public void Execute()
		{
			imagingTask.Execute();
			using (imagingTask.Image)
			{
				TaskResult = new AutoFocusResult { Succeeded = imagingTask.Image != null };
			}
		}
	}

	/// <summary>
	/// Base of the AutoStar tasks that acquire camera images with acquisition settings.
	/// </summary>
	public abstract class CameraAutostarTask : IAutostarTask, IDisposable
	{
		private readonly IInstrument instrument;

		protected CameraAutostarTask(IInstrument instrument, ICalibrationService calibrationService, IMicroscopeService microscopeService)
		{
			this.instrument = instrument;
		}

		public Acquisition AcquisitionSettings { get; set; }

		public DiagnosticDataSettings DiagnosticDataSettings { get; set; }

		public void Execute()
		{
			var task = new AcquireImageTask(instrument) { AcquisitionSettings = AcquisitionSettings };
			task.Execute();
			using (task.Image)
			{
				SetResult();
			}
		}

		protected abstract void SetResult();

		public void Dispose()
		{
		}
	}
}

namespace Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutoComa
{
	public class AutoComaTaskSettings
	{
		public int MaximumIterations { get; set; }

		public double MaxRemainingComa { get; set; }

		public double MaxRemainingDefocusError { get; set; }

		public double MaxRemainingAstigmatism { get; set; }

		public double MaxAnisotropy { get; set; }

		public double MaxAstigmatismFitError { get; set; }

		public double MaxDefocusFitError { get; set; }

		public int TileSize { get; set; }

		public bool IsThonRingMaskImageCrossedOutWhenFittingFails { get; set; }

		public bool AdjustFocus { get; set; }

		public bool CorrectAstigmatism { get; set; }
	}

	public class AutoComaTask : Tasks.CameraAutostarTask
	{
		public AutoComaTask(IInstrument instrument, ICalibrationService calibrationService, IMicroscopeService microscopeService)
			: base(instrument, calibrationService, microscopeService)
		{
		}

		public AutoComaTaskSettings TaskSettings { get; set; }

		public ComaTaskResult Result { get; private set; }

		protected override void SetResult()
		{
			Result = new ComaTaskResult { IsReliable = true };
		}
	}
}

namespace Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutoStigmate
{
	public class AutoStigmateTaskSettings
	{
		public int MaximumIterations { get; set; }

		public double MaxRemainingAstigmatism { get; set; }

		public double DefocusStep { get; set; }

		public double MaximumAnisotropy { get; set; }

		public double MaximumAstigmatismFitError { get; set; }

		public int TileSize { get; set; }

		public bool IsThonRingMaskImageCrossedOutWhenFittingFails { get; set; }
	}

	public class AutoStigmateTaskResult
	{
		public double Astigmatism { get; set; }

		public double AstigmatismOrientation { get; set; }

		public double AstigmatismFitError { get; set; }

		public bool IsReliable { get; set; }
	}

	public class AutoStigmateTask : Tasks.CameraAutostarTask
	{
		public AutoStigmateTask(IInstrument instrument, ICalibrationService calibrationService, IMicroscopeService microscopeService)
			: base(instrument, calibrationService, microscopeService)
		{
		}

		public AutoStigmateTaskSettings TaskSettings { get; set; }

		public AutoStigmateTaskResult Result { get; private set; }

		protected override void SetResult()
		{
			Result = new AutoStigmateTaskResult { IsReliable = true };
		}
	}
}
