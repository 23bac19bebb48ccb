// Stand-in for the Rendario Data Services server: starts the in-memory stand-in service on loopback.
namespace Rendario.DataServices.StandIn
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;

    public static class Program
    {
        /// <summary>
        /// The address the DSAL's TCP binding uses for server address 127.0.0.1.
        /// </summary>
        public const string DefaultAddress = "net.tcp://127.0.0.1:59659/DataServices/Service/v1";

        /// <summary>
        /// Hosts the stand-in at a net.tcp or http address, with the bindings the DSAL client uses.
        /// </summary>
        public static ServiceHost Open(string address)
        {
            Binding binding = address.StartsWith("http", StringComparison.OrdinalIgnoreCase)
                ? (Binding)new WSHttpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue }
                : new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue };
            var host = new ServiceHost(new StandInService());
            host.AddServiceEndpoint(typeof(IStandInService), binding, address);
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            var address = args.Length > 0 ? args[0] : DefaultAddress;
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            var host = Open(address);
            Console.WriteLine("Data Services stand-in listening on " + address + " (Ctrl+C stops it)");
            stop.WaitOne();
            host.Close();
        }
    }
}
