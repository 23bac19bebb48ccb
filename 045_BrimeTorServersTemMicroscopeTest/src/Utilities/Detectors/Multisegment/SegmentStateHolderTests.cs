/*
 * Tests that SegmentStateHolder returns enabled segments grouped by the first SegmentId argument,
 * in the order they were enabled, and that disabling every DF_S segment leaves the BF_S list and
 * its order intact. Both tests enable one mixed list, then read back only the BF_S entries.
 */
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors.MultiSegment;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Utilities.Detectors.Multisegment;

[TestFixture]
public class SegmentStateHolderTests
{
    private SegmentStateHolder segmentStateHolder;

    private readonly List<SegmentId> segmentsToEnable = new()
    {
        new SegmentId("BF_S", "Outer2"),
        new SegmentId("BF_S", "Inner4"),
        new SegmentId("DF_S", "Inner2"),
        new SegmentId("BF_S", "Outer1")
    };
    
    /// <summary>
    /// This is segmentsToEnable filtered to BF_S with the relative order Outer2, Inner4, Outer1
    /// kept, so a sorted or regrouped result would fail the comparison.
    /// </summary>
    private readonly List<SegmentId> segmentsToEnableBF_S = new()
    {
        new SegmentId("BF_S", "Outer2"),
        new SegmentId("BF_S", "Inner4"),
        new SegmentId("BF_S", "Outer1")
    };

    [SetUp]
    public void SetUp()
    {
        segmentStateHolder = new SegmentStateHolder();
    }

    [Test]
    public void GetEnabledSegments_PreservesInsertionOrder()
    {
        // Act
        segmentStateHolder.EnableSegments(segmentsToEnable);

        var actualEnabledSegments = segmentStateHolder.GetEnabledSegments("BF_S").ToList(); 

        // Assert
        CollectionAssert.AreEqual(segmentsToEnableBF_S, actualEnabledSegments);
    }
    
    [Test]
    public void DisableAllSegments_PreservesInsertionOrder()
    {
        // Act
        segmentStateHolder.EnableSegments(segmentsToEnable);
        
        // This removes only the single DF_S entry, so the BF_S result must equal the same expected
        // list as the first test.
        segmentStateHolder.DisableAllSegments("DF_S");

        var actualEnabledSegments = segmentStateHolder.GetEnabledSegments("BF_S").ToList(); 

        // Assert
        CollectionAssert.AreEqual(segmentsToEnableBF_S, actualEnabledSegments);
    }
}
