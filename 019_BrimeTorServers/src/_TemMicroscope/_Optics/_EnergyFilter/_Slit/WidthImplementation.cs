/*
 * Passes the slit width straight through to the microscope's energy filter and converts its
 * allowed range into a Limits structure.
 */
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.TemMicroscope;
using System;

namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter._Slit
{
	internal class WidthImplementation : ImplementationBase, IWidthImplementation
	{
		public double Value
		{
			get
			{
				return EnergyFilter.SlitWidth;
			}
			set
			{
				try
				{
					EnergyFilter.SlitWidth = value;
				}
				catch (ArgumentException ex) when (ex.Message.Contains("Value not within range")
					|| ex.Message.Contains("Slit width: Value too low")
					|| ex.Message.Contains("Slit width: Value too high")
					)
				{
					throw new ApplicationServerException("Slit width is out of range.");
				}
			}
		}

		public Limits Limits => PhysicalConverter.ToLimits(EnergyFilter.GetSlitWidthRange());

		/// <summary>
		/// The energy filter is looked up through ServerContext.MicroscopeOmp on every access.
		/// </summary>
		private IEnergyFilter EnergyFilter => ServerContext.MicroscopeOmp.Column.Optics.Energyfilter;
	}
}
