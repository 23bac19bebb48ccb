/*
 * Tests ServiceGraph's order of connect, start and stop, using one service class that writes each
 * call into a shared journal. The first test expects each service to be connected and then started
 * as it is attached, so a later service can get an earlier one from the connector, and it expects
 * StopAllServices to stop them in reverse order. The second test expects that attaching a service
 * whose dependency is absent throws InvalidOperationException after its Connect, and that the
 * service is never started or stopped.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp.ServiceGraph;
using NUnit.Framework;

namespace BrimeTor.Common.CSharp.Tests
{
	[TestFixture]
	public class ServiceGraphTests
	{
		public interface IFirstService : IService
		{
		}

		public interface ISecondService : IService
		{
			IFirstService First { get; }
		}

		/// <summary>
		/// Implements both interfaces so one class can stand for either; connectFirst decides
		/// whether ConnectServices asks the connector for IFirstService.
		/// </summary>
		private class RecordingService : IFirstService, ISecondService
		{
			private readonly string name;
			private readonly List<string> journal;
			private readonly bool connectFirst;

			public RecordingService(string name, List<string> journal, bool connectFirst = false)
			{
				this.name = name;
				this.journal = journal;
				this.connectFirst = connectFirst;
			}

			public IFirstService First { get; private set; }

			public void ConnectServices(IServiceGraphConnector serviceGraphConnector)
			{
				journal.Add(name + ".Connect");
				if (connectFirst)
				{
					First = serviceGraphConnector.Connect<IFirstService>();
				}
			}

			public void Start() => journal.Add(name + ".Start");

			public void Stop() => journal.Add(name + ".Stop");
		}

		[Test]
		public void AttachAndStopAllServices_ConnectsToEarlierServicesStartsInOrderAndStopsInReverse()
		{
			var journal = new List<string>();
			var first = new RecordingService("first", journal);
			var second = new RecordingService("second", journal, connectFirst: true);
			var graph = new ServiceGraph.ServiceGraph();

			graph.Attach<IFirstService>(first, false);
			graph.Attach<ISecondService>(second, false);
			graph.StopAllServices();

			// AreSame shows the connector handed back the very instance attached as IFirstService.
			Assert.AreSame(first, second.First);
			Assert.AreEqual(new[] { "first.Connect", "first.Start", "second.Connect", "second.Start", "second.Stop", "first.Stop" }, journal);
		}

		[Test]
		public void Attach_WhenNeededServiceIsNotAttachedYet_ThrowsAndDoesNotStart()
		{
			var journal = new List<string>();
			var graph = new ServiceGraph.ServiceGraph();

			Assert.Throws<InvalidOperationException>(() => graph.Attach<ISecondService>(new RecordingService("second", journal, connectFirst: true), false));
			// The journal must hold only the rejected service's Connect, so StopAllServices must
			// not stop it either.
			graph.StopAllServices();

			Assert.AreEqual(new[] { "second.Connect" }, journal);
		}
	}
}
