// Stand-in for the optics of the microscope behind the IOM4 interop (a device): lenses,
// deflectors, stigmators and focus that keep the values set on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IomOpticsAlignmentsRCW;
using IomOpticsRCW;
using Rendario.Common.gen;

namespace IomInterop.Microscope
{
	internal class StandInOptics : IOptics3
	{
		private readonly StandInLensCollection lenses = new StandInLensCollection();

		public StandInOptics()
		{
			Alignments = new StandInOpticsParameters(lenses);
		}

		public object Deflectors { get; } = new StandInCollection<enDeflector, StandInDcDeflector>();

		public object Lenses => lenses;

		public object Stigmators { get; } = new StandInCollection<enStigmator, StandInStigmator>();

		public object TemFocus { get; } = new StandInTemFocus();

		public object StemFocus { get; } = new StandInStemFocus();

		public object Alignments { get; }
	}

	/// <summary>Deflectors and stigmators by id; an id's element is made on first use and kept.</summary>
	internal class StandInCollection<TId, TElement> : IDeflectorCollection2, IStigmatorCollection where TElement : new()
	{
		private readonly Dictionary<TId, TElement> elements = new Dictionary<TId, TElement>();

		public object this[TId id] => elements.TryGetValue(id, out var element) ? element : elements[id] = new TElement();

		object IDeflectorCollection2.this[enDeflector deflector] => this[(TId)(object)deflector];

		object IStigmatorCollection.this[enStigmator stigmator] => this[(TId)(object)stigmator];
	}

	internal class StandInDcDeflector : IGunDcDeflector2, IBeamDcDeflector3, IImageDcDeflector3, IXDcDeflector2, IDcDeflectorLowLevel
	{
		private CoordinateFloat shift = new CoordinateFloatClass(), rawShift = new CoordinateFloatClass();
		private CoordinateFloat tilt = new CoordinateFloatClass(), rawTilt = new CoordinateFloatClass();
		private CoordinateFloat upper = new CoordinateFloatClass(), lower = new CoordinateFloatClass();

		public object Alignments { get; } = new StandInDcDeflectorAlignments();

		public CoordinateFloat Shift { get => StandInValues.Copy(shift); set => shift = StandInValues.Copy(value); }

		public CoordinateFloat RawShift { get => StandInValues.Copy(rawShift); set => rawShift = StandInValues.Copy(value); }

		public CoordinateFloat Tilt { get => StandInValues.Copy(tilt); set => tilt = StandInValues.Copy(value); }

		public CoordinateFloat RawTilt { get => StandInValues.Copy(rawTilt); set => rawTilt = StandInValues.Copy(value); }

		public CoordinateFloat RawOutputValueUpper { get => StandInValues.Copy(upper); set => upper = StandInValues.Copy(value); }

		public CoordinateFloat RawOutputValueLower { get => StandInValues.Copy(lower); set => lower = StandInValues.Copy(value); }
	}

	internal class StandInDcDeflectorAlignments : IGunDcDeflectorAlignments3, IGunDcDeflectorAlignments2, IBeamDcDeflectorAlignments3, IDcDeflectorAlignments3
	{
		private CoordinateFloat shift = new CoordinateFloatClass(), tilt = new CoordinateFloatClass();

		public object DcDeflectorAlignments => this;

		public CoordinateFloat Shift { get => StandInValues.Copy(shift); set => shift = StandInValues.Copy(value); }

		public CoordinateFloat Tilt { get => StandInValues.Copy(tilt); set => tilt = StandInValues.Copy(value); }
	}

	internal class StandInStigmator : IStigmatorLowLevel
	{
		private CoordinateFloat rawOutputValue = new CoordinateFloatClass();

		public CoordinateFloat RawOutputValue { get => StandInValues.Copy(rawOutputValue); set => rawOutputValue = StandInValues.Copy(value); }
	}

	internal class StandInLensCollection : ILensCollection
	{
		private readonly Dictionary<enLens, StandInLens> lenses = Enum.GetValues(typeof(enLens)).Cast<enLens>().ToDictionary(id => id, id => new StandInLens(id));

		public object this[enLens lens] => lenses[lens];

		public IEnumerator GetEnumerator() => lenses.Values.GetEnumerator();
	}

	/// <summary>A lens: its calibrated output, and its raw output and X-lens preset within raw limits.</summary>
	internal class StandInLens : ILens, IXLens, ILensAlignments, IXLensAlignments
	{
		private double rawOutputValue, rawPreset;

		public StandInLens(enLens id)
		{
			Id = id;
		}

		public enLens Id { get; }

		public double OutputValue { get; set; }

		public object Alignments => this;

		public double RawOutputValue { get => rawOutputValue; set => rawOutputValue = StandInValues.InRange(value, MinimumRawOutputValue, MaximumRawOutputValue); }

		public double MinimumRawOutputValue => -1.0;

		public double MaximumRawOutputValue => 1.0;

		public double RawPreset { get => rawPreset; set => rawPreset = StandInValues.InRange(value, RawPresetMinimum, RawPresetMaximum); }

		public double RawPresetMinimum => -1.0;

		public double RawPresetMaximum => 1.0;
	}

	/// <summary>A focus value with a reference point; the defocus is the distance from the reference.</summary>
	internal class StandInFocusSetting
	{
		public double Focus { get; set; }

		private double reference;

		public double Defocus { get => Focus - reference; set => Focus = reference + value; }

		public void ResetDefocus() => reference = Focus;
	}

	internal class StandInTemFocus : ITemFocus3
	{
		private readonly StandInFocusSetting objective = new StandInFocusSetting();

		public double GetFocusInMeters() => objective.Focus;

		public void SetFocusInMeters(double value) => objective.Focus = value;

		public double GetDefocus() => objective.Defocus;

		public void SetDefocus(double value) => objective.Defocus = value;

		public void ResetDefocus() => objective.ResetDefocus();
	}

	internal class StandInStemFocus : IStemFocus3
	{
		private readonly StandInFocusSetting objective = new StandInFocusSetting(), intensity = new StandInFocusSetting();

		public double GetObjectiveFocusInMeters() => objective.Focus;

		public void SetObjectiveFocusInMeters(double value) => objective.Focus = value;

		public double GetObjectiveDefocus() => objective.Defocus;

		public void SetObjectiveDefocus(double value) => objective.Defocus = value;

		public void ResetObjectiveDefocus() => objective.ResetDefocus();

		public double GetIntensityFocusInMeters() => intensity.Focus;

		public void SetIntensityFocusInMeters(double value) => intensity.Focus = value;

		public double GetIntensityDefocus() => intensity.Defocus;

		public void SetIntensityDefocus(double value) => intensity.Defocus = value;

		public void ResetIntensityDefocus() => intensity.ResetDefocus();
	}
}
