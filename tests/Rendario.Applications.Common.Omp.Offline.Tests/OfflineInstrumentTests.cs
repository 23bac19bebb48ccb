/*
 * Tests the offline instrument from OfflineInstrumentFactory, built per test from a configuration
 * file and disposed after. Tests cover column mode as a copy that takes effect only when written
 * back, aperture mechanism and biprism state events, stage moves limited by an axis mask, camera
 * and STEM image acquisition, and refusal of calls after disposal. ReadPixels copies a 16-bit
 * image out through its read access so the tests can inspect pixel values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using NUnit.Framework;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.Imaging;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline.Tests
{
	[TestFixture]
	public class OfflineInstrumentTests
	{
		private IInstrument instrument;

		[SetUp]
		public void SetUp()
		{
			instrument = OfflineInstrumentFactory.CreateOfflineInstrument("BrimeTorOfflineOmp.config");
		}

		[TearDown]
		public void TearDown()
		{
			instrument.Dispose();
		}

		[Test]
		public void ColumnMode_ChangedCopyReachesColumnOnlyWhenWrittenBack()
		{
			// Mode returns a copy: changing it leaves the column in Tem until the setter below
			// writes it back.
			ColumnMode mode = instrument.Column.Mode;
			mode.ColumnOperatingMode = ColumnOperatingMode.Stem;
			mode.ProbeMode = ProbeMode.NanoProbe;
			Assert.That(instrument.Column.Mode.ColumnOperatingMode, Is.EqualTo(ColumnOperatingMode.Tem));

			instrument.Column.Mode = mode;

			Assert.That(instrument.Column.Mode.ColumnOperatingMode, Is.EqualTo(ColumnOperatingMode.Stem));
			Assert.That(instrument.Column.Mode.ProbeMode, Is.EqualTo(ProbeMode.NanoProbe));
			// Writing the mode also updates the probe mode seen through the illumination.
			Assert.That(instrument.Column.Optics.Illumination.ProbeMode, Is.EqualTo(ProbeMode.NanoProbe));
		}

		[Test]
		public void ApertureMechanism_InsertAndRetract_StepThroughStatesWithEvents()
		{
			var mechanism = instrument.Column.ApertureMechanisms.Single(m => m.Id == ApertureMechanismId.C2);
			var states = new List<ApertureMechanismState>();
			// The list is checked right after Insert and Retract return, so the events must be
			// raised before those calls return.
			mechanism.ApertureMechanismStateChanged += (s, e) => states.Add(e.State);

			mechanism.Insert();
			Assert.That(mechanism.SelectedAperture, Is.SameAs(mechanism.Apertures.First()));
			mechanism.Retract();

			// Each move passes through Centering before its end state.
			Assert.That(states, Is.EqualTo(new[] { ApertureMechanismState.Centering, ApertureMechanismState.Inserted, ApertureMechanismState.Centering, ApertureMechanismState.Removed }));
			Assert.That(mechanism.SelectedAperture, Is.Null);
			// A second Retract on a removed mechanism is refused.
			Assert.Throws<InvalidOperationException>(() => mechanism.Retract());
		}

		[Test]
		public void Biprism_SetVoltage_ReadBackAndReportsOn()
		{
			var biprism = instrument.Column.Optics.Biprisms.GetBiprism("C2");
			biprism.Enable(true);
			var reported = new List<BiprismVoltageState>();
			// Subscribing after Enable keeps any events from enabling out of the list, so only the
			// voltage change is recorded.
			biprism.BiprismVoltageStateChanged += (s, state) => reported.Add(state);

			biprism.Voltage = 250;

			Assert.That(biprism.Voltage, Is.EqualTo(250));
			Assert.That(reported, Is.EqualTo(new[] { BiprismVoltageState.On }));
			Assert.That(biprism.State, Is.EqualTo(BiprismState.Active));
		}

		[Test]
		public void Stage_MoveAbsoluteAndRelative_ChangesOnlyMaskedAxes()
		{
			var stage = instrument.Column.Stage;
			// Absolute move to X 10e-6, Y 20e-6 with Z masked out, then a relative 1e-6 on X
			// alone: X ends at 11e-6, Y stays 20e-6 and Z stays 0.
			stage.Move(new StagePosition { X = 10e-6, Y = 20e-6, Z = 5e-6 }, false, StageAxisMask.AxisX | StageAxisMask.AxisY);
			stage.Move(new StagePosition { X = 1e-6 }, true, StageAxisMask.AxisX);

			var position = stage.Position;
			Assert.That(position.X, Is.EqualTo(11e-6).Within(1e-12));
			Assert.That(position.Y, Is.EqualTo(20e-6).Within(1e-12));
			Assert.That(position.Z, Is.EqualTo(0));
			Assert.That(stage.State, Is.EqualTo(StageState.Ready));
		}

		[Test]
		public void AcquireCameraImage_ReturnsFrameOfReadoutAreaSizeWithPattern()
		{
			// The readout area of 64 × 48 sets the size of the returned frame.
			var acquisition = new Acquisition { Camera = new Rendario.SharedObjects.Camera { Name = "BM-Falcon", ReadoutArea = new Rectangle(0, 0, 64, 48) } };

			using (var image = instrument.Acquisition.AcquireImage(acquisition))
			{
				Assert.That(image.Size, Is.EqualTo(new Size(64, 48)));
				Assert.That(image.Descriptor.Bits, Is.EqualTo(16));
				ushort[] pixels = ReadPixels(image);
				// Background near 63, bright square near 191.
				Assert.That(pixels.Min(), Is.LessThan(120));
				Assert.That(pixels.Max(), Is.GreaterThan(140));
			}
		}

		[Test]
		public void AcquireStemImage_ReturnsImageOfRequestedSize_AndRefusesRetractedDetector()
		{
			var haadf = new ScanningDetector { Name = "HAADF" };
			using (var image = instrument.Acquisition.AcquireStemImage(haadf, new Size(32, 32), 1e-6))
			{
				Assert.That(image.Size, Is.EqualTo(new Size(32, 32)));
				// More than one distinct value shows the image is not flat.
				Assert.That(ReadPixels(image).Distinct().Count(), Is.GreaterThan(1));
			}

			// A request on the BF detector is refused with OmpException.
			Assert.Throws<OmpException>(() => instrument.Acquisition.AcquireStemImage(new ScanningDetector { Name = "BF" }, new Size(32, 32), 1e-6));
		}

		[Test]
		public void DisposedInstrument_RefusesCalls()
		{
			// The column taken before Dispose must refuse calls as well.
			var column = instrument.Column;
			instrument.Dispose();

			Assert.Throws<ObjectDisposedException>(() => { var _ = instrument.Column; });
			Assert.Throws<ObjectDisposedException>(() => { var _ = column.Mode; });
		}

		private static ushort[] ReadPixels(RawImage image)
		{
			// The buffer is short[] because Marshal.Copy has no ushort overload; the unchecked
			// cast afterwards keeps each 16-bit pattern, so values above 32767 come back intact.
			var pixels = new short[image.Size.Width * image.Size.Height];
			using (var access = image.GetReadAccess<ushort>())
			{
				Marshal.Copy(access.Ptr(0), pixels, 0, pixels.Length);
			}
			return pixels.Select(p => (ushort)p).ToArray();
		}
	}
}
