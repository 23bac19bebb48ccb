/*
 * Adapts the microscope's stage object, fetched from ServerContext on each access and never
 * cached, to the server's stage interface. Most public operations first call CheckStageFunctional,
 * which rejects a disabled stage and a manual holder in select-holder state. Moves validate the
 * axis mask against the selected holder, check limits against the current position, and run
 * through TryMove, which wraps any failure. Axis B is valid only with a TructorAr holder.
 * StageLimits is rebuilt from the valid axes on every read, and jogging translates stage
 * exceptions into velocity-range errors by matching message text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Specimen;
using BrimeTor.Servers.Implementation.Specimen.Stage;
using BrimeTor.Servers.TemMicroscope;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using StagePosition = BrimeTor.Libraries.TemMicroscope.Structures.StagePosition;

namespace BrimeTor.Servers._TemMicroscope._Specimen
{
	internal class StageImplementation : ImplementationBase, IStageImplementation
	{
		/// <summary>
		/// Any state other than Disabled counts as enabled, including Moving and Jogging.
		/// </summary>
		public bool IsEnabled => OmpStage.State != StageState.Disabled;
		/// <summary>
		/// Jogging counts as moving, so IsMoving is true while any jog is running.
		/// </summary>
		public bool IsMoving => OmpStage.State == StageState.Moving || OmpStage.State == StageState.Jogging;

		public StagePosition Position
		{
			get
			{
				CheckStageFunctional();
				// The second argument is true only for a TructorAr holder; ValidateMove passes the
				// same flag, so both convert positions alike.
				return StageConverter.ToBrimeTorStagePosition(OmpStage.Position, OmpSpecimenHolderLoading.SelectedSpecimenHolder.Type == Holder.TructorAr);
			}
		}

		public void AbsoluteMove(StagePosition position)
		{
			CheckStageFunctional();
			Move(position, false);
		}

		public void AbsoluteMoveSafe(StagePosition position)
		{
			CheckStageFunctional();
			SafeMove(position, false);
		}

		public void RelativeMove(StagePosition relativePosition)
		{
			CheckStageFunctional();
			Move(relativePosition, true);
		}

		public void RelativeMoveSafe(StagePosition relativePosition)
		{
			CheckStageFunctional();
			SafeMove(relativePosition, true);
		}

		public string GetHolderType()
		{
			CheckStageFunctional();
			return EnumConverter.ConvertHolderType(OmpSpecimenHolderLoading.SelectedSpecimenHolder.Type);
		}

		public Limits GetAxisLimits(string axis)
		{
			CheckStageFunctional();
			var axisMask = StageConverter.ToAxisMask(axis);
			ValidateAxisMask(axisMask);
			// StageLimits has one key per valid single axis; a mask not among them makes the
			// dictionary indexer throw KeyNotFoundException.
			return StageLimits[axisMask];
		}

		public void StartJogging(StageVelocity joggingVelocity)
		{
			CheckStageFunctional();
			var axisMask = StageConverter.ToAxisMask(joggingVelocity);
			ValidateAxisMask(axisMask);

			// Axes are started one at a time and only where a velocity is set, so if a later axis
			// fails, earlier axes have already started jogging.
			foreach (var axis in StageAxis.GetAllItems())
			{
				var velocity = joggingVelocity[axis];
				if (velocity != null)
				{
					// Filters are tried in order and the first match wins, so a message containing
					// an earlier phrase never reaches the typed catches below; an exception
					// matching no filter propagates unchanged.
					try
					{
						OmpStage.StartJogging(StageConverter.ToAxisMask(axis), velocity.Value);
					}
					catch (Exception ex) when (ex.Message.Contains("Failed to start jogging specified axis"))
					{
						throw CreateStageVelocityOutOfRangeException(genericError: true);
					}
					catch (Exception ex) when (ex.Message.Contains("is bigger than maximum"))
					{
						throw CreateStageVelocityOutOfRangeException(ex.Message);
					}
					catch (StageException ex) when (ex.Message.Contains("Invalid argument: velocity is outside valid range"))
					{
						throw CreateStageVelocityOutOfRangeException();
					}
					catch (ArgumentException ex) 
						when (ex.Message.Contains("velocity is outside valid range") || 
							  ex.Message.Contains("Value does not fall within the expected range."))
					{
						throw CreateStageVelocityOutOfRangeException();
					}
					catch (ArgumentException ex) 
						when (ex.Message.Contains("is smaller than the minimum speed of this axis") || 
							  ex.Message.Contains("is larger than the maximum speed of this axis"))
					{
						throw CreateStageVelocityOutOfRangeException(ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// For example, ("X", false) gives "Stage velocity is out of range. X", and (null, true)
		/// gives "Start jogging failed. Possible cause: Stage velocity is out of range. ".
		/// </summary>
		private Exception CreateStageVelocityOutOfRangeException(string additionalMessage = null, bool genericError = false)
		{
			var errorMessage = "Stage velocity is out of range. " + (additionalMessage ?? string.Empty);
			if (genericError)
			{
				errorMessage = "Start jogging failed. Possible cause: " + errorMessage;
			}

			return new ApplicationServerException(errorMessage);
		}

		public void StopJogging()
		{
			CheckStageFunctional();

			// StopJogging is sent for every axis, whether or not it was jogging, and no holder
			// axis validation is done here.
			foreach (var axis in StageAxis.GetAllItems())
			{
				OmpStage.StopJogging(StageConverter.ToAxisMask(axis));
			}
		}

		public void MoveToPixel(Point imagePoint, string detector, MoveToPixelSettings settings)
		{
			// Null settings fall back to safe moves; otherwise UseSafeStageMoves chooses.
			var isMoveSafe = settings?.UseSafeStageMoves ?? true;
			// The cast gives both method groups a common delegate type so the conditional
			// compiles.
			var moveAction = isMoveSafe ? (Action<StagePosition>)RelativeMoveSafe : RelativeMove;
			MoveToPixelProvider.MoveToPixel(moveAction, imagePoint, detector, settings);
		}

		public void MoveToPixel(Point imagePoint, string detector)
		{
			MoveToPixelProvider.MoveToPixel(RelativeMoveSafe, imagePoint, detector);
		}

		/// <summary>
		/// These members resolve through ServerContext on every access, so they follow any change
		/// in the context's stage or holder.
		/// </summary>
		private IMoveToPixelProvider MoveToPixelProvider => ServerContext.GetDependency<IMoveToPixelProvider>();

		private IStage OmpStage => ServerContext.MicroscopeOmp.Column.Stage;

		private ISpecimenHolderLoading OmpSpecimenHolderLoading => OmpStage.SpecimenHolderLoading;

		private Holder HolderType => OmpSpecimenHolderLoading.SelectedSpecimenHolder.Type;

		private void CheckStageFunctional()
		{
			if (OmpStage.State == StageState.Disabled)
			{
				throw new ApplicationServerException("Stage is disabled.");
			}

			// The select-holder check applies only when the loading object implements
			// IManualSpecimenHolderLoading.
			if (OmpSpecimenHolderLoading is IManualSpecimenHolderLoading manualLoading && manualLoading.InSelectHolderState)
			{
				throw new ApplicationServerException("Stage is currently in select holder state and can't be manipulated.");
			}
		}

		private void Move(StagePosition position, bool isRelative)
		{
			var axisMask = StageConverter.ToAxisMask(position);
			ValidateAxisMask(axisMask);

			// Mask validation comes before the limit check, so a move on a missing axis fails with
			// the axis message rather than a limits error.
			ValidateMove(position, isRelative);
			TryMove(() => OmpStage.Move(StageConverter.ToOmpStagePosition(position), isRelative, axisMask));
		}

		private void SafeMove(StagePosition position, bool isRelative)
		{
			var axisMask = StageConverter.ToAxisMask(position);
			ValidateAxisMask(axisMask);

			ValidateMove(position, isRelative);
			TryMove(() => OmpStage.SafeMove(StageConverter.ToOmpStagePosition(position), isRelative, axisMask));
		}

		private void TryMove(Action moveAction)
		{
			try
			{
				// A null action does nothing; any exception from the stage is rethrown below with
				// the original as the inner exception.
				moveAction?.Invoke();
			}
			catch (Exception ex)
			{
				throw new ApplicationServerException("Stage failed to move to desired position.", ex);
			}
		}

		private void ValidateAxisMask(StageAxisMask axisMask)
		{
			foreach (var invalidAxis in GetInvalidAxes())
			{
				// HasFlag rejects a mask with any invalid axis bit set; for example, a mask
				// including B on a non-TructorAr holder throws naming axis B.
				if (axisMask.HasFlag(StageConverter.ToAxisMask(invalidAxis)))
				{
					throw new ApplicationServerException($"Selected specimen holder doesn't have {invalidAxis} axis.");
				}
			}
		}

		private void ValidateMove(StagePosition position, bool relative)
		{
			var currentPosition = StageConverter.ToBrimeTorStagePosition(OmpStage.Position, OmpSpecimenHolderLoading.SelectedSpecimenHolder.Type == Holder.TructorAr);
			PositionChecker.CheckPositionLimits(position, currentPosition, StageLimits, relative);
		}

		private IEnumerable<string> GetInvalidAxes()
		{
			// B is the only axis this can yield, and with a TructorAr holder the sequence is
			// empty.
			return StageAxis.GetAllItems().Where(axis => axis == "B" && HolderType != Holder.TructorAr);
		}

		private Dictionary<StageAxisMask, Limits> StageLimits
		{
			get
			{
				// Each read queries the stage once per valid axis and re-evaluates GetInvalidAxes
				// for every axis, so the limits are never cached.
				return StageAxis.GetAllItems().Where(a => !GetInvalidAxes().Contains(a)).Select(axis => StageConverter.ToAxisMask(axis)).ToDictionary(mask => mask, mask => PhysicalConverter.ToLimits(OmpStage.GetAxesLimits(mask)));
			}
		}
	}
}
