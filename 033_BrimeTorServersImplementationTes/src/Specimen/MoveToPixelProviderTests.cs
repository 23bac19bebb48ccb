/*
 * A unit test for MoveToPixelProvider checks that a move-to-pixel request is refused when the
 * column is in STEM operating mode with Imaging projector mode. All collaborators except the
 * column and the camera size mode provider are bare substitutes; those two are stubbed in the
 * test. The same InvalidOperationException with a fixed message is expected whichever method name
 * the settings carry.
 */
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Acquisition;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Specimen;
using BrimeTor.Upc.Interface;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.SharedObjects;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Specimen
{
    [TestFixture]
    public class MoveToPixelProviderTests
    {
        private IColumn column;
        private ICameraSizeModeProvider cameraSizeModeProvider;
        private MoveToPixelProvider moveToPixelProvider;

        [SetUp]
        public void SetUp()
        {
            column = Substitute.For<IColumn>();
            cameraSizeModeProvider = Substitute.For<ICameraSizeModeProvider>();
            moveToPixelProvider = new MoveToPixelProvider(
                Substitute.For<IScan>(),
                Substitute.For<IAcquisition>(),
                column,
                Substitute.For<IDeflectors>(),
                Substitute.For<IPixelTransformations>(),
                Substitute.For<ICameraProvider>(),
                Substitute.For<IScanningDetectorProvider>(),
                cameraSizeModeProvider);
        }

        [TestCase("Any")]
        [TestCase("Optics")]
        [TestCase("Stage")]
        public void MoveToPixel_StemImaging_Throws(string method)
        {
            column.Mode.Returns(new ColumnMode
            {
                ColumnOperatingMode = ColumnOperatingMode.Stem,
                ProjectorMode = ProjectorMode.Imaging
            });
            // Arg.Any matches every call, so any camera size query receives a single full-readout
            // mode, and the test does not examine the arguments.
            cameraSizeModeProvider.GetCameraSizeModes(Arg.Any<string>(), Arg.Any<ICameraSetting>(), Arg.Any<CameraReadoutArea?>()).Returns(new List<CameraSizeMode>
            {
                new CameraSizeMode(1, CameraReadoutArea.Full, 1024)
            });

            // The callback ignores its argument and the target pixel is (0, 0), so only the mode
            // combination should decide the outcome.
            var exception = Assert.Throws<System.InvalidOperationException>(() => moveToPixelProvider.MoveToPixel(
                _ => { }, new Point(0, 0), "Detector", new MoveToPixelSettings {Method = method}));
            
            // The message is compared exactly, so rewording it in MoveToPixelProvider breaks this
            // test for all three method names.
            Assert.AreEqual(
                exception?.Message,
                "'STEM' optical mode and 'Imaging' projector mode combination is not supported for move to pixel.");
        }
    }
}
