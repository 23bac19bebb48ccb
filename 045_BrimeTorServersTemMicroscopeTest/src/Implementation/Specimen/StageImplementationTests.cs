/*
 * Tests that StageImplementation.MoveToPixel picks a safe or plain stage move based on
 * MoveToPixelSettings.UseSafeStageMoves. The substitute IMoveToPixelProvider immediately invokes
 * the stage-move callback it receives, so the test can count SafeMove and Move calls on the
 * column's stage.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers._TemMicroscope._Specimen;
using BrimeTor.Servers.Implementation.Specimen;
using Rendario.Applications.Common.Omp.Interface;
using RendarioTomStagePosition = Rendario.SharedObjects.StagePosition;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.Specimen
{
    [TestFixture]
    public class StageImplementationTests
    {
        private IApplicationServerContext serverContext;
        private StageImplementation stageImplementation;

        [SetUp]
        public void SetUp()
        {
            serverContext = Substitute.For<IApplicationServerContext>();
            // Every test starts with the stage reporting StageStateEucentric.
            serverContext.MicroscopeOmp.Column.Stage.State.Returns(StageState.StageStateEucentric);

            stageImplementation = new StageImplementation
            {
                ServerContext = serverContext
            };
        }

        /// <summary>
        /// null and true both expect one SafeMove and no Move; only an explicit false switches to a
        /// single plain Move.
        /// </summary>
        [TestCase(null, 1, 0)]
        [TestCase(true, 1, 0)]
        [TestCase(false, 0, 1)]
        public void MoveToPixel_UsesCorrectSafeOrUnsafeFunction(bool? useSafeStageMoves, int expectedSafeCalls,
            int expectedUnsafeCalls)
        {
            var point = new Point(0, 0);
            var settings = new MoveToPixelSettings
            {
                UseSafeStageMoves = useSafeStageMoves
            };

            // The Do callback fires only when the point, the detector name "BM-Ceta" and the same
            // settings object are passed through unchanged.
            serverContext.GetDependency<IMoveToPixelProvider>()
                .When(p => p.MoveToPixel(
                    Arg.Any<System.Action<StagePosition>>(),
                    Arg.Is(point),
                    Arg.Is("BM-Ceta"),
                    Arg.Is(settings)))
                .Do((a) =>
                {
                    // Invokes the Action<StagePosition> handed to the provider with position (0,
                    // 0, 0), which is what drives the stage call counted below.
                    a.Arg<System.Action<StagePosition>>()(new StagePosition(0, 0, 0));
                });

            stageImplementation.MoveToPixel(point, "BM-Ceta", settings);

            // Both checks also require the second argument to be true. A call with false would not
            // match either count.
            serverContext.MicroscopeOmp.Column
                .Stage.Received(expectedSafeCalls)
                .SafeMove(Arg.Any<RendarioTomStagePosition>(), true, Arg.Any<StageAxisMask>());
            serverContext.MicroscopeOmp.Column
                .Stage.Received(expectedUnsafeCalls)
                .Move(Arg.Any<RendarioTomStagePosition>(), true, Arg.Any<StageAxisMask>());
        }
    }
}
