// Stand-in for the vendor's calibrations service (it reads the microscope's calibrations and
// cannot be had here): a stand-in camera with a 14 µm pixel pitch, seen through the nominal
// magnification and rotated by the rotation of the settings. The parts hold no service adapter
// for the calibration interfaces, so ServiceTransformations, ServiceTransformations_2 and
// ServiceCalibrationUtilities below serve the calls the jobs make (Transform, IsTransformationCalibrated, GetPhysicalPixelSize,
// GetCurrentMicroscopeSettings).
using System;
using System.Collections.Generic;
using Evbera.Calibrations.CalibrationUtilities;
using Evbera.Calibrations.Exceptions;
using Evbera.Calibrations.Transformations;
using Sky.Exceptions;
using Sky.Rpc;
using Common = Evbera.Calibrations.Common;
using Type = Sky.Rpc.Type;

namespace Evbera.StandInServiceHost
{
	internal sealed class StandInCalibrations : ITransformations, ITransformations_2, ICalibrationUtilities
	{
		public const double PixelPitch = 14e-6;

		readonly Common.MicroscopeSettings currentSettings = new Common.MicroscopeSettings { HighVoltage = 300e3, NominalMagnification = 100000, CameraIdentification = "StandInCamera" };

		public Vector2D Transform(CoordinateSystemType from, CoordinateSystemType to, Vector2D v, TransformationMicroscopeSettings settings)
		{
			double[] result = Transform(from, to, v.X, v.Y, settings.NominalMagnification, settings.Rotation);
			return new Vector2D { X = result[0], Y = result[1] };
		}

		public Common.Vector2D Transform(CoordinateSystemType from, CoordinateSystemType to, Common.Vector2D v, Common.MicroscopeSettings settings)
		{
			double[] result = Transform(from, to, v.X, v.Y, settings.NominalMagnification, settings.Rotation);
			return new Common.Vector2D { X = result[0], Y = result[1] };
		}

		public CalibrationResult IsTransformationCalibrated(CoordinateSystemType from, CoordinateSystemType to, TransformationMicroscopeSettings settings) => IsCalibrated(settings.NominalMagnification);

		public CalibrationResult IsTransformationCalibrated(CoordinateSystemType from, CoordinateSystemType to, Common.MicroscopeSettings settings) => IsCalibrated(settings.NominalMagnification);

		public Common.MicroscopeSettings GetCurrentMicroscopeSettings() => currentSettings;

		public Common.Vector2D GetPhysicalPixelSize(Common.MicroscopeSettings settings)
		{
			double size = PixelSize(settings.NominalMagnification);
			return new Common.Vector2D { X = size, Y = size };
		}

		public Common.Version GetSoftwareVersion() => new Common.Version { Major = 1 };

		/// <summary>
		/// Pixel coordinates are in pixels of the stand-in camera; every other system is in metres
		/// in the specimen plane, turned by the rotation against the pixel axes.
		/// </summary>
		static double[] Transform(CoordinateSystemType from, CoordinateSystemType to, double x, double y, double magnification, double rotation)
		{
			if (from == to)
			{
				return new[] { x, y };
			}
			double size = PixelSize(magnification);
			if (from == CoordinateSystemType.Pixel)
			{
				double[] turned = Rotate(x * size, y * size, rotation);
				x = turned[0];
				y = turned[1];
			}
			if (to == CoordinateSystemType.Pixel)
			{
				double[] turned = Rotate(x, y, -rotation);
				x = turned[0] / size;
				y = turned[1] / size;
			}
			return new[] { x, y };
		}

		static double PixelSize(double magnification)
		{
			if (magnification <= 0)
			{
				throw new CalibrationNotAvailable($"No magnification calibration for a nominal magnification of {magnification}.");
			}
			return PixelPitch / magnification;
		}

		static double[] Rotate(double x, double y, double angle) => new[] { x * Math.Cos(angle) - y * Math.Sin(angle), x * Math.Sin(angle) + y * Math.Cos(angle) };

		static CalibrationResult IsCalibrated(double magnification) => new CalibrationResult
		{
			RequiredCalibrationsAvailable = magnification > 0,
			MissingCalibrations = magnification > 0 ? new List<Calibrations.Transformations.Calibrations>() : new List<Calibrations.Transformations.Calibrations> { Calibrations.Transformations.Calibrations.HmNanoProbeTEM }
		};
	}

	/// <summary>
	/// Reading and writing of the generic values of the calibration calls; only the members the
	/// stand-in uses are read from the settings.
	/// </summary>
	internal static class CalibrationValues
	{
		public static CallResponse Respond(Func<GenericValue> call)
		{
			try
			{
				return new CallResponse { ReturnValue = call() };
			}
			catch (CustomException exception)
			{
				// The calibration exceptions travel by the name of their own type.
				return new CallResponse { ErrorData = new ErrorData { ExceptionType = exception.GetType().FullName, Message = exception.Message } };
			}
		}

		public static CoordinateSystemType System(CallRequest request, int index)
		{
			GenericValue value = request.Parameters[index].Value;
			TypeChecker.Check(value, TypeKind.Enumeration, "Evbera.Calibrations.Transformations.CoordinateSystemType", TypeKind.Int32);
			return (CoordinateSystemType)value.Value;
		}

		public static double Member(GenericValue structure, string typeName, int id)
		{
			TypeChecker.Check(structure, TypeKind.Structure, typeName);
			GenericValue member = StructureMemberAccessor.GetRequiredMemberValue(typeName, (GenericStructureMatter)structure.Matter, id);
			TypeChecker.Check(member, TypeKind.Float64);
			return (double)member.Value;
		}

		public static Common.MicroscopeSettings MicroscopeSettings(GenericValue structure) => new Common.MicroscopeSettings
		{
			NominalMagnification = Member(structure, "Evbera.Calibrations.Common.MicroscopeSettings", 12),
			Rotation = Member(structure, "Evbera.Calibrations.Common.MicroscopeSettings", 13)
		};

		public static GenericValue MicroscopeSettings(Common.MicroscopeSettings settings)
		{
			var matter = new GenericStructureMatter();
			matter.AddMember(new GenericStructureMember(1, "HighVoltage", new GenericValue(new Type(TypeKind.Float64), settings.HighVoltage)));
			matter.AddMember(new GenericStructureMember(2, "ColumnOperatingMode", Enumeration(settings.ColumnOperatingMode)));
			matter.AddMember(new GenericStructureMember(3, "ObjectiveMode", Enumeration(settings.ObjectiveMode)));
			matter.AddMember(new GenericStructureMember(4, "ProjectorMode", Enumeration(settings.ProjectorMode)));
			matter.AddMember(new GenericStructureMember(5, "ProbeMode", Enumeration(settings.ProbeMode)));
			matter.AddMember(new GenericStructureMember(6, "EftemMode", Enumeration(settings.EftemMode)));
			matter.AddMember(new GenericStructureMember(7, "CameraIdentification", new GenericValue(new Type(TypeKind.String), settings.CameraIdentification)));
			matter.AddMember(new GenericStructureMember(8, "MagnificationMode", Enumeration(settings.MagnificationMode)));
			matter.AddMember(new GenericStructureMember(9, "XlMode", Enumeration(settings.XlMode)));
			matter.AddMember(new GenericStructureMember(10, "HolographyMode", Enumeration(settings.HolographyMode)));
			matter.AddMember(new GenericStructureMember(11, "IlluminationMode", Enumeration(settings.IlluminationMode)));
			matter.AddMember(new GenericStructureMember(12, "NominalMagnification", new GenericValue(new Type(TypeKind.Float64), settings.NominalMagnification)));
			matter.AddMember(new GenericStructureMember(13, "Rotation", new GenericValue(new Type(TypeKind.Float64), settings.Rotation)));
			return new GenericValue(new Type(TypeKind.Structure, "Evbera.Calibrations.Common.MicroscopeSettings"), matter);
		}

		public static GenericValue CalibrationResult(CalibrationResult result)
		{
			var missing = new GenericListMatter();
			foreach (Calibrations.Transformations.Calibrations calibration in result.MissingCalibrations)
			{
				missing.AddElement(Enumeration(calibration));
			}
			var matter = new GenericStructureMatter();
			matter.AddMember(new GenericStructureMember(1, "RequiredCalibrationsAvailable", new GenericValue(new Type(TypeKind.Bool), result.RequiredCalibrationsAvailable)));
			matter.AddMember(new GenericStructureMember(2, "MissingCalibrations", new GenericValue(new Type(TypeKind.List), missing)));
			return new GenericValue(new Type(TypeKind.Structure, "Evbera.Calibrations.Transformations.CalibrationResult"), matter);
		}

		static GenericValue Enumeration(Enum value) => new GenericValue(new Type(TypeKind.Enumeration, value.GetType().FullName) { EnumerationUnderlyingTypeKind = TypeKind.Int32 }, Convert.ToInt32(value));

		public static GenericValue Vector(string typeName, double x, double y)
		{
			var matter = new GenericStructureMatter();
			matter.AddMember(new GenericStructureMember(1, "X", new GenericValue(new Type(TypeKind.Float64), x)));
			matter.AddMember(new GenericStructureMember(2, "Y", new GenericValue(new Type(TypeKind.Float64), y)));
			return new GenericValue(new Type(TypeKind.Structure, typeName), matter);
		}
	}

	internal sealed class ServiceTransformations : ISpecificService
	{
		const string VectorType = "Evbera.Calibrations.Transformations.Vector2D";
		const string SettingsType = "Evbera.Calibrations.Transformations.TransformationMicroscopeSettings";

		public void Bind(IService genericService)
		{
			genericService.TryAddSpecificMethod("Evbera.Calibrations.Transformations.ITransformations", new MethodSignature("Transform", 4), request => CalibrationValues.Respond(() =>
			{
				var v = new Vector2D { X = CalibrationValues.Member(request.Parameters[2].Value, VectorType, 1), Y = CalibrationValues.Member(request.Parameters[2].Value, VectorType, 2) };
				var settings = new TransformationMicroscopeSettings
				{
					NominalMagnification = CalibrationValues.Member(request.Parameters[3].Value, SettingsType, 2),
					Rotation = CalibrationValues.Member(request.Parameters[3].Value, SettingsType, 3)
				};
				Vector2D result = ((ITransformations)request.ExecutingObject.ObjectAccessor).Transform(CalibrationValues.System(request, 0), CalibrationValues.System(request, 1), v, settings);
				return CalibrationValues.Vector(VectorType, result.X, result.Y);
			}));
		}
	}

	internal sealed class ServiceTransformations_2 : ISpecificService
	{
		const string VectorType = "Evbera.Calibrations.Common.Vector2D";

		public void Bind(IService genericService)
		{
			genericService.TryAddSpecificMethod("Evbera.Calibrations.Transformations.ITransformations_2", new MethodSignature("Transform", 4), request => CalibrationValues.Respond(() =>
			{
				var v = new Common.Vector2D { X = CalibrationValues.Member(request.Parameters[2].Value, VectorType, 1), Y = CalibrationValues.Member(request.Parameters[2].Value, VectorType, 2) };
				Common.Vector2D result = ((ITransformations_2)request.ExecutingObject.ObjectAccessor).Transform(CalibrationValues.System(request, 0), CalibrationValues.System(request, 1), v, CalibrationValues.MicroscopeSettings(request.Parameters[3].Value));
				return CalibrationValues.Vector(VectorType, result.X, result.Y);
			}));
			genericService.TryAddSpecificMethod("Evbera.Calibrations.Transformations.ITransformations_2", new MethodSignature("IsTransformationCalibrated", 3), request => CalibrationValues.Respond(() =>
			{
				CalibrationResult result = ((ITransformations_2)request.ExecutingObject.ObjectAccessor).IsTransformationCalibrated(CalibrationValues.System(request, 0), CalibrationValues.System(request, 1), CalibrationValues.MicroscopeSettings(request.Parameters[2].Value));
				return CalibrationValues.CalibrationResult(result);
			}));
		}
	}

	internal sealed class ServiceCalibrationUtilities : ISpecificService
	{
		public void Bind(IService genericService)
		{
			genericService.TryAddSpecificMethod("Evbera.Calibrations.CalibrationUtilities.ICalibrationUtilities", new MethodSignature("GetPhysicalPixelSize", 1), request => CalibrationValues.Respond(() =>
			{
				Common.Vector2D size = ((ICalibrationUtilities)request.ExecutingObject.ObjectAccessor).GetPhysicalPixelSize(CalibrationValues.MicroscopeSettings(request.Parameters[0].Value));
				return CalibrationValues.Vector("Evbera.Calibrations.Common.Vector2D", size.X, size.Y);
			}));
			genericService.TryAddSpecificMethod("Evbera.Calibrations.CalibrationUtilities.ICalibrationUtilities", new MethodSignature("GetCurrentMicroscopeSettings", 0), request => CalibrationValues.Respond(() =>
				CalibrationValues.MicroscopeSettings(((ICalibrationUtilities)request.ExecutingObject.ObjectAccessor).GetCurrentMicroscopeSettings())));
		}
	}
}
