// Stand-in for the vendor's TemApp.OneOmp pillars (outside code, not here): IOM4.Pillar.FieldEmissionSource,
// the online instrument's field emission gun class, and Generic.Pillar.UnAvailableEnergyFilter, what an
// instrument without an energy filter gives for it: it supports no mode and refuses every request.
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;

namespace TemApp.OneOmp.IOM4.Pillar
{
	/// <summary>
	/// The online instrument's gun; the online instrument is not reachable here, so none is ever made.
	/// </summary>
	public class FieldEmissionSource
	{
	}
}

namespace TemApp.OneOmp.Generic.Pillar
{
	public class UnAvailableEnergyFilter : IEnergyFilter
	{
		public IEnumerable<EnergyFilterMode> SupportedModes => Enumerable.Empty<EnergyFilterMode>();

		public EnergyFilterMode Mode
		{
			get => throw NotAvailable();
			set => throw NotAvailable();
		}

		public IEnumerable<string> SupportedApertures => Enumerable.Empty<string>();

		public string GetSelectedApertureName() => throw NotAvailable();

		public void SelectAperture(string apertureName) => throw NotAvailable();

		public double HighTensionOffset
		{
			get => throw NotAvailable();
			set => throw NotAvailable();
		}

		public RangeData<double> GetHighTensionOffsetRange() => throw NotAvailable();

		public double PrismEnergyShift
		{
			get => throw NotAvailable();
			set => throw NotAvailable();
		}

		public RangeData<double> GetPrismEnergyShiftRange() => throw NotAvailable();

		public bool IsSlitInserted => throw NotAvailable();

		public void InsertSlit() => throw NotAvailable();

		public void RetractSlit() => throw NotAvailable();

		public double SlitWidth
		{
			get => throw NotAvailable();
			set => throw NotAvailable();
		}

		public RangeData<double> GetSlitWidthRange() => throw NotAvailable();

		private static NotSupportedException NotAvailable() => new NotSupportedException("The instrument has no energy filter.");
	}
}
