/*
 * Checks that MoveToPixelProvider rejects move to pixel when the column is in STEM mode with the
 * imaging projector mode. Only the column and the camera size mode provider are kept and
 * configured. The other six constructor dependencies are plain substitutes with no setups.
 */
using BrimeTor.Libraries.EdsAcquisition.Scan;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Specimen;
using BrimeTor.Upc.Interfaces;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.SharedObjects;
using NSubstitute;
using NUnit.Framework;
using System;
using System.Collections.Generic;

namespace BrimeTor.Servers.TemMicroscope.Tests.Utilities.Specimen
{
    [TestFixture]
    public class MoveToPixelProviderTests
    {
        #region Sut - System(s) under test
        /// <summary>
        /// Kept as a field because the test sets the column mode through it.
        /// </summary>
        private IColumn column;
        private ICameraSizeModeProvider cameraSizeModeProvider;
        private MoveToPixelProvider moveToPixelProvider;
        #endregion
        #region SetUp
        [SetUp]
        public void SetUp()
        {
            column = Substitute.For<IColumn>();

            cameraSizeModeProvider = Substitute.For<ICameraSizeModeProvider>();

            // The constructor takes eight dependencies, and the test configures only column and
            // cameraSizeModeProvider.
            moveToPixelProvider = new MoveToPixelProvider(
                Substitute.For<IScanWrapper>(),
                Substitute.For<IAcquisition>(),
                column,
                Substitute.For<IDeflectors>(),
                Substitute.For<IPixelTransformations>(),
                Substitute.For<ICameraProvider>(),
                Substitute.For<IScanningDetectorProvider>(),
                cameraSizeModeProvider);
        }
        #endregion
        #region Tests

        /// <summary>
        /// The same rejection is expected for each of the three method names, so the mode check
        /// must not depend on Method.
        /// </summary>
        [TestCase("Any")]
        [TestCase("Optics")]
        [TestCase("Stage")]
        public void MoveToPixel_StemImaging_Throws(string method)
        {
            column.Mode.Returns(
                new ColumnMode
                {
                    ColumnOperatingMode = ColumnOperatingMode.Stem,
                    ProjectorMode = ProjectorMode.Imaging
                });

            // Arg.Any on all three parameters, including the nullable readout area, makes every
            // query return one size mode. The camera size lookup therefore has a result whatever
            // arguments are used.
            cameraSizeModeProvider.GetCameraSizeModes(Arg.Any<string>(), Arg.Any<ICameraSetting>(), Arg.Any<CameraReadoutArea?>())
                .Returns(new List<CameraSizeMode>
                {
                    new CameraSizeMode(1, CameraReadoutArea.Full, 1024)
                });

            var exception = Assert.Throws<InvalidOperationException>(delegate
            {
                moveToPixelProvider.MoveToPixel(_ => { }, new Point(0, 0), "Detector", new MoveToPixelSettings
                {
                    Method = method
                });
            });

            // The message must match exactly, including the quoted 'STEM'. Because the projector
            // mode text comes from nameof, renaming ProjectorMode.Imaging changes the expected
            // text as well.
            Assert.AreEqual(exception?.Message, $"'STEM' optical mode and '{nameof(ProjectorMode.Imaging)}' projector mode combination is not supported for move to pixel.");
        }

        #endregion
    }
}
