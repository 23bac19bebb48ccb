/*
 * Checks Data Services types on their own, with no host. The tests cover replacing a location,
 * enumerating an indexed item dictionary, computing checksums, DSID round trips and ordering,
 * argument validation, copying display properties, and recognising an empty ServerInfo. Each test
 * builds its own objects and checks one rule.
 */
namespace Rendario.DataServices.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NUnit.Framework;
    using Rendario.DataServices.Types;

    /// <summary>
    /// The Data Services types on their own, without a service.
    /// </summary>
    [TestFixture]
    public class TypesTests
    {
        [Test]
        public void ActivityExecution_LocationSetAgain_IsTheNewLocation()
        {
            var execution = new ActivityExecution();
            execution.Location = new LocationXY(1, 2);
            // A second set must replace the first location, not add a second one.
            execution.Location = new LocationXY(3, 4);

            // The stored location comes back with its role set to Actual.
            Assert.That(execution.Location, Is.EqualTo(new LocationXY(3, 4) { LocationRole = LocationRole.Actual }));
            Assert.That(execution.Locations.Count, Is.EqualTo(1));
        }

        [Test]
        public void ItemDictionary_IndexedFromOne_EnumeratesEveryItem()
        {
            // Keys start at 1, as the test name says the indexed locator expects.
            var slots = new ItemDictionary(LocatorType.Indexed);
            var first = new Item();
            var second = new Item();
            slots.Add(1, first);
            slots.Add(2, second);

            var items = new List<object>();
            // Enumerating the dictionary yields the items themselves in key order, not key-value
            // pairs.
            foreach (var item in slots)
                items.Add(item);

            Assert.That(items, Is.EqualTo(new object[] { first, second }));
        }

        [Test]
        public void PropertySetChecksum_LeavesThePropertyValuesAsTheyWere()
        {
            var started = new DateTime(2024, 3, 5, 14, 7, 9);
            var properties = new ElementPropertyCollection();
            properties.Add("Started", started);
            properties.Add("Site", "R&D");

            // Computing the checksum must not convert the values in place; the DateTime must stay
            // a DateTime.
            byte[] checksum = new PropertySet { ElementProperties = properties }.Md5Checksum;

            Assert.That(properties.Select(property => property.Value), Is.EqualTo(new object[] { started, "R&D" }));
            // A second set over the same properties gives the same bytes, so the checksum is
            // repeatable.
            Assert.That(new PropertySet { ElementProperties = properties }.Md5Checksum, Is.EqualTo(checksum));
        }

        [Test]
        public void DSIDList_ReadBackFromItsXml_KeepsTheLocalDbid()
        {
            var ids = new List<DSID> { new DSID(DSID.LocalDbid, 5) };

            // ToXml turns the list into XML, and Union with an empty list reads that XML back; the
            // LocalDbid must survive the round trip.
            Assert.That(new List<DSID>().Union(ids.ToXml()), Is.EqualTo(ids));
        }

        [Test]
        public void SortedSet_OfNewDSIDs_KeepsEach()
        {
            // A SortedSet drops items that compare equal, so a count of 2 shows that two new DSIDs
            // are told apart by their ordering.
            var ids = new SortedSet<DSID> { DSID.NewDSID(), DSID.NewDSID() };

            Assert.That(ids.Count, Is.EqualTo(2));
        }

        [Test]
        public void ErrorNotificationForExport_WithStartDateOnly_IsValid()
        {
            // Only StartDate is set, leaving the end of the range empty.
            var args = new GetErrorNotificationForExportMethodArgs { StartDate = new DateTimeOffset(2024, 1, 1, 0, 0, 0, TimeSpan.Zero) };

            Assert.DoesNotThrow(args.Validate);
        }

        [Test]
        public void LabelHiddenOnly_SurvivesCopy()
        {
            var properties = new AnnotationDisplayProperties();
            // Only the label's visibility is changed, so Copy must carry a lone visibility change.
            properties.LabelProperties.IsVisible = false;

            Assert.That(properties.Copy().LabelProperties.IsVisible, Is.False);
        }

        [Test]
        public void NewServerInfo_IsEmpty()
        {
            // A default-constructed ServerInfo counts as empty.
            Assert.That(ServerInfo.IsNullOrEmpty(new ServerInfo()), Is.True);
        }
    }
}
