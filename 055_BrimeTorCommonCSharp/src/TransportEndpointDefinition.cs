namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Keeps material describing one endpoint that is the constituent part of transport address
	/// </summary>
	public class TransportEndpointDefinition
	{
		/// <summary>
		/// Wildcard host meaning any address; stored as-is as Host.
		/// </summary>
		public static readonly string AnyAddress = "*";


		public TransportEndpointDefinition(string host, int port)
		{
			this.Host = host;
			this.Port = port;
		}

		public string Host { get; set; }
		public int Port { get; set; }


		public override string ToString()
		{
			return this.ToString(true);
		}


		public string ToString(bool decorated)
		{
			if (decorated)
			{
				// The decorated form is "[host:5000]" and the undecorated one "host:5000"; no
				// brackets are added around IPv6 hosts.
				return $"[{this.Host}:{this.Port}]";
			}

			return $"{this.Host}:{this.Port}";
		}
	}
}
