namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Product parts that loggers are registered for (Logging.Loggers[domain])
	/// </summary>
	public enum LogDomain
	{
		Common,
		Orc,
		ApplicationServer,
		ApplicationClient,
		TcpServer,
		Client,
		Server,
		ServerHost,
		BrimeTor,
		Application,
		Upc,
		TemServer,
		Tem,
		TEMIC,
		Stem,
		SpectralScan,
		Performance,
		Gui,
		DataServices,
		Data,
		Custom,
		Core
	}
}
