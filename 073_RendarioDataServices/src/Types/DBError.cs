/*
 * Turns the text of a database error into a read-only record. The constructor parses the text as
 * XML, reads attributes from every DbError element into the fields, and the getters expose them.
 * The raw text is always kept in XMLMessage. Message is filled only when parsing throws, so it
 * holds the raw text exactly when the parsed fields may be incomplete. DSException builds one of
 * these from a SqlException message and reads ExceptionClassName, Severity and ErrorNumber to
 * choose and grade the exception it returns.
 */
using System;
using System.Data.SqlClient;
using System.Xml;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	[KnownType(typeof(DSID))]
	public class DBError
	{
		/// <summary>
		/// Null unless parsing threw; in that case it holds the whole input string.
		/// </summary>
		private readonly string message;
		private readonly string procedureName;
		private readonly DateTimeOffset datetimeOffset;
		private readonly string server;
		private readonly string database;
		private readonly string dataServicesVersion;
		private readonly int errorNbr;
		private readonly int severity;
		private readonly int lineNbr;
		private readonly string sysMessage;
		private readonly string devMessage;
		private readonly string devDetail;
		private readonly string userMessage;
		private readonly string userDetail;
		/// <summary>
		/// Always a new default DSID; nothing in this class assigns it.
		/// </summary>
		private readonly DSID collision = new DSID();
		private string exceptionClassName;
		public string Message { get { return message; } }
		public string ProcedureName { get { return procedureName; } }
		public DateTimeOffset Datetime { get { return datetimeOffset; } }
		public string Server { get { return server; } }
		public string Database { get { return database; } }
		public string DataServicesVersion { get { return dataServicesVersion; } }
		public int ErrorNumber { get { return errorNbr; } }
		public int Severity { get { return severity; } }
		public int LineNumber { get { return lineNbr; } }
		public string SysMessage { get { return sysMessage; } }
		public string DevMessage { get { return devMessage; } }
		public string DevDetail { get { return devDetail; } }
		public string UserMessage { get { return userMessage; } }
		public string UserDetail { get { return userDetail; } }

		[Obsolete("Property is unused and is only to support deserializing exceptions in older DSAL clients.")]
		public DSID Collision { get { return collision; } }

		internal string ExceptionClassName { get { return exceptionClassName; } }

		internal string XMLMessage { get; private set; }

		internal DBError(SqlException exception) : this(exception.Message)
		{ }

		internal DBError(string exceptionString)
		{
			this.XMLMessage = exceptionString;
			try
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, loading the text does not fetch external entities or DTDs.
				doc.XmlResolver = null;
				doc.LoadXml(exceptionString);
				// An empty document leaves every parsed field at its default and Message null.
				if (!doc.HasChildNodes) return;
				// Collects DbError elements at any depth, so several elements can feed one record.
				XmlNodeList list = doc.GetElementsByTagName("DbError");

				foreach (System.Xml.XmlNode item in list)
				{
					if (item.Attributes.GetNamedItem("ProcedureName") != null)
					{
						// Procedure names from several elements are joined: "A" then "B" gives "A
						// : B".
						procedureName += !string.IsNullOrEmpty(procedureName) ? " : " : string.Empty;
						procedureName += item.Attributes.GetNamedItem("ProcedureName").Value;
					}
					// Every attribute except ProcedureName is overwritten, so the last element
					// that carries it wins.
					if (item.Attributes.GetNamedItem("Datetime") != null)
						datetimeOffset = DateTimeOffset.Parse(item.Attributes.GetNamedItem("Datetime").Value);
					if (item.Attributes.GetNamedItem("Server") != null)
						server = item.Attributes.GetNamedItem("Server").Value;
					if (item.Attributes.GetNamedItem("Database") != null)
						database = item.Attributes.GetNamedItem("Database").Value;
					if (item.Attributes.GetNamedItem("DSVersion") != null)
						dataServicesVersion = item.Attributes.GetNamedItem("DSVersion").Value;
					if (item.Attributes.GetNamedItem("ErrorNbr") != null)
						errorNbr = int.Parse(item.Attributes.GetNamedItem("ErrorNbr").Value);
					if (item.Attributes.GetNamedItem("Severity") != null)
						severity = int.Parse(item.Attributes.GetNamedItem("Severity").Value);
					if (item.Attributes.GetNamedItem("LineNbr") != null)
						lineNbr = int.Parse(item.Attributes.GetNamedItem("LineNbr").Value);
					if (item.Attributes.GetNamedItem("SysMessage") != null)
						sysMessage = item.Attributes.GetNamedItem("SysMessage").Value;
					if (item.Attributes.GetNamedItem("DevMessage") != null)
						devMessage = item.Attributes.GetNamedItem("DevMessage").Value;
					if (item.Attributes.GetNamedItem("DevDetail") != null)
						devDetail = item.Attributes.GetNamedItem("DevDetail").Value;
					if (item.Attributes.GetNamedItem("UsrMessage") != null)
						userMessage = item.Attributes.GetNamedItem("UsrMessage").Value;
					if (item.Attributes.GetNamedItem("UsrDetail") != null)
						userDetail = item.Attributes.GetNamedItem("UsrDetail").Value;
					if (item.Attributes.GetNamedItem("ExceptionClassName") != null)
						exceptionClassName = item.Attributes.GetNamedItem("ExceptionClassName").Value;
				}
			}
			catch
			{
				// Reached on malformed XML or any failed Parse, keeping the raw text as Message.
				this.message = exceptionString;
			}
		}
	}
}
