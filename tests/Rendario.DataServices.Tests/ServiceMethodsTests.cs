/*
 * Opens the Data Services host from Program on its default address once for the fixture and closes
 * it afterwards. Each test that calls the service builds a new Service. The activity calls are
 * expected to fail with DSException, and the tests then check that the caller's objects are still
 * as they were before the call. The remaining tests check query argument text and XML that are
 * built without the host.
 */
namespace Rendario.DataServices.Tests
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.ServiceModel;
    using System.Threading;
    using NUnit.Framework;
    using Rendario.DataServices;
    using Rendario.DataServices.StandIn;
    using Rendario.DataServices.Types;
    using Rendario.DataServices.Types.QueryTypes;

    /// <summary>
    /// The service methods' handling of the caller's objects, against the Data Services stand-in (which
    /// does not offer the activity operations, so their calls fail), and the query text they send.
    /// </summary>
    [TestFixture]
    [Timeout(30000)]
    public class ServiceMethodsTests
    {
        private ServiceHost host;

        [OneTimeSetUp]
        public void StartStandIn()
        {
            host = Program.Open(Program.DefaultAddress);
        }

        [OneTimeTearDown]
        public void StopStandIn()
        {
            // Closing in one-time teardown frees the address for later runs.
            host.Close();
        }

        [Test]
        public void ChildrenLookup_LeavesTheParentsChildrenInPlace()
        {
            var parent = new ActivityExecution();
            var child = new ActivityExecution();
            parent.ChildActivityExecutions.Add(child);

            // Catch accepts DSException or any subclass of it.
            Assert.Catch<DSException>(() => new Service().ActivityMethods.GetActivityExecutions_ByParentActivityExec(parent));

            // After the failed lookup, the parent must still hold exactly its original child.
            Assert.That(parent.ChildActivityExecutions, Is.EqualTo(new[] { child }));
        }

        [Test]
        public void FailedSave_LeavesTheExecutionsOwnActivityVersion()
        {
            // Both the version and its parent activity carry DSIDs, so the save has ids to send
            // before it fails.
            var version = new ActivityVersion { DSID = new DSID(7), ParentActivity = new Activity { DSID = new DSID(3) } };
            var execution = new ActivityExecution { ActivityVersion = version };

            Assert.Catch<DSException>(() => new Service().ActivityMethods.SaveActivityExecution(execution));

            // SameAs rather than equality: the execution must keep the very object it was given,
            // not a copy.
            Assert.That(execution.ActivityVersion, Is.SameAs(version));
        }

        [Test]
        public void BasedOnActivity_ClearedOnALoadedActivity_StaysCleared()
        {
            var activity = new Activity();
            // Sets the non-public id through reflection, as an activity read from the service
            // would carry it. Clearing the property must then not bring the activity back from
            // that id.
            typeof(Activity).GetProperty("BasedOnActivityDSID", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(activity, new DSID(3));

            activity.BasedOnActivity = null;

            Assert.That(activity.BasedOnActivity, Is.Null);
        }

        [Test]
        public void DateArgument_IsWrittenInTheGregorianCalendar_WhateverTheCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            var query = new Query(QueryType.SearchActivityExecutions);
            try
            {
                // th-TH defaults to the Thai Buddhist calendar, whose year numbers differ from the
                // Gregorian ones. The culture is restored in finally, so other tests run under the
                // original culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
                query.AddArgument(SearchActivityExecutionsQueryParameters.StatusUpdatedDatetime, Operator.GreaterThan, new DateTimeOffset(2024, 3, 5, 14, 7, 9, TimeSpan.Zero));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // The expected text uses the Gregorian year, six fractional digits and the offset.
            Assert.That(query.Arguments[0].CompareValue[0], Is.EqualTo("2024-03-05 14:07:09.000000 +00:00"));
        }

        [Test]
        public void ActivityUniqueNames_AreEscapedInTheXml()
        {
            // The ampersand must become &amp; inside the attribute for the XML to be well formed.
            Assert.That(new ActivityUniqueNameValuesCollection("R&D").ToXml(), Is.EqualTo("<ListOfActivityUniqueName><ActivityUniqueName Name=\"R&amp;D\" /></ListOfActivityUniqueName>"));
        }

        [Test]
        public void InstrumentValue_WithBraces_IsWrittenAsIs()
        {
            var instruments = new InstrumentValuesCollection { new InstrumentValue { ConfigurationName = "Talos {A}" } };

            // Braces are copied literally into the attribute, without being treated as format
            // placeholders.
            Assert.That(instruments.ToXml(), Is.EqualTo("<ListOfInstrument><Instrument ConfigurationName=\"Talos {A}\" /></ListOfInstrument>"));
        }
    }
}
