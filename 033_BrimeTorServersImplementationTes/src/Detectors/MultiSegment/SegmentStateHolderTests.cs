/*
 * Checks that SegmentStateHolder returns a detector's enabled segments in the order they were
 * enabled. Enabling a mixed BF_S and DF_S list and then querying BF_S must give the BF_S entries
 * in their original order, and disabling DF_S must leave that result unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Detectors.MultiSegment
{
    [TestFixture]
    public class SegmentStateHolderTests
    {
        private SegmentStateHolder segmentStateHolder;

        /// <summary>
        /// A DF_S segment sits between BF_S ones, so filtering by detector has to skip it without
        /// reordering the rest.
        /// </summary>
        private readonly List<SegmentId> segmentsToEnable = new List<SegmentId>
        {
            new SegmentId("BF_S", "Outer2"),
            new SegmentId("BF_S", "Inner4"),
            new SegmentId("DF_S", "Inner2"),
            new SegmentId("BF_S", "Outer1"),
        };

        /// <summary>
        /// Expected BF_S result: Outer2, Inner4, Outer1, in enable order rather than sorted. These
        /// are separate SegmentId instances, so the ordered comparison needs SegmentId to compare
        /// by value.
        /// </summary>
        private readonly List<SegmentId> segmentsToEnableBF_S = new List<SegmentId>
        {
            new SegmentId("BF_S", "Outer2"),
            new SegmentId("BF_S", "Inner4"),
            new SegmentId("BF_S", "Outer1"),
        };


        [SetUp]
        public void SetUp()
        {
            segmentStateHolder = new SegmentStateHolder();
        }

        [Test]
        public void GetEnabledSegments_PreservesInsertionOrder()
        {
            segmentStateHolder.EnableSegments(segmentsToEnable);

            var segments = segmentStateHolder.GetEnabledSegments("BF_S").ToList();

            CollectionAssert.AreEqual(segmentsToEnableBF_S, segments);
        }

        [Test]
        public void DisableAllSegments_PreservesInsertionOrder()
        {
            segmentStateHolder.EnableSegments(segmentsToEnable);
            // Clearing DF_S must neither remove BF_S entries nor change their order.
            segmentStateHolder.DisableAllSegments("DF_S");

            var segmentsAquireStarted = segmentStateHolder.GetEnabledSegments("BF_S").ToList();

            CollectionAssert.AreEqual(segmentsToEnableBF_S, segmentsAquireStarted);
        }
    }
}
