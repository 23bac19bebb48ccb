using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrimeTor.Common.CSharp.ServiceGraph
{
	/// <summary>
	/// Services are attached in dependency order: each one is connected to the services attached before it and then
	/// started. StopAllServices stops them in reverse order, so a service stops before the services it uses.
	/// </summary>
	public class ServiceGraph : IServiceGraphConnector
	{
		private readonly Dictionary<Type, IService> services = new Dictionary<Type, IService>();
		private readonly List<(IService Service, Task Start)> startedServices = new List<(IService, Task)>();

		/// <summary>
		/// Connects the service, starts it and registers it under T for the services attached after it. A service
		/// whose Start throws is not registered and is not stopped later.
		/// </summary>
		/// <param name="startInBackground">Runs Start on the thread pool instead of before Attach returns.</param>
		public void Attach<T>(T service, bool startInBackground) where T : class, IService
		{
			if (services.ContainsKey(typeof(T)))
			{
				throw new InvalidOperationException($"A service is already attached as {typeof(T).Name}.");
			}

			service.ConnectServices(this);
			Task start = null;
			if (startInBackground)
			{
				start = Task.Run(() => service.Start());
			}
			else
			{
				service.Start();
			}

			services.Add(typeof(T), service);
			startedServices.Add((service, start));
		}

		public T Connect<T>() where T : class
		{
			if (!services.TryGetValue(typeof(T), out var service))
			{
				throw new InvalidOperationException($"No service is attached as {typeof(T).Name}.");
			}

			return (T)service;
		}

		/// <summary>
		/// Stops the services in reverse order of attaching and detaches them. A background start is waited for
		/// first; a service whose background start failed is not stopped.
		/// </summary>
		public void StopAllServices()
		{
			for (int i = startedServices.Count - 1; i >= 0; i--)
			{
				var (service, start) = startedServices[i];
				try
				{
					start?.Wait();
				}
				catch (AggregateException)
				{
					continue;
				}

				service.Stop();
			}

			startedServices.Clear();
			services.Clear();
		}
	}
}
