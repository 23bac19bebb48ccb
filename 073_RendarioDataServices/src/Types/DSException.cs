/*
 * Root of the library's exception hierarchy and the bridge from database error text to it.
 * NewFromSqlExceptionString parses the text into a DBError, picks the subclass named by its
 * ExceptionClassName, grades Severity from the SQL severity and error number, and attaches the
 * DBError. Message and FriendlyMessage then derive their text from that DBError when no message
 * was given. An instance can travel as text: SerializeToXMLString writes it with
 * NetDataContractSerializer and NewFromSerializedString reads it back. GetObjectData and the
 * serialization constructor carry three values: DBError, message and the stored severity.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Rendario.DataServices.Types
{
	/// <summary>
	/// An exception class specific to the DataServices library.  All
	/// methods on the DataServices API can throw this exception or a
	/// more specific version of it.  Please see specific methods and
	/// cases of the API for information. <para/>
	/// 
	/// The DSException is structured to map directly to the DataServices
	/// exception hierarchy.  A DSException is itself a more
	/// specific implementation of an System.Exception object. <para/>
	/// 
	/// The DSException hierarchy has been extended to accommodate the
	/// Sql database error handling in v3.0. <para/>
	/// 
	/// The DSException has been enhanced with a FriendlyMessage property.
	/// It will default to the standard exception Message property, but
	/// for DSExceptions thrown out of the database, it will extract
	/// useful friendly Messages from the DBError object. <para/>
	/// </summary>
	[Serializable]
	[KnownType(typeof(DBError))]
	public class DSException : Exception
	{
		#region construction

		/// <summary>
		/// Leaves message empty, so Message later falls back to DBError text; the factory below
		/// uses this path.
		/// </summary>
		internal DSException() { }
		/// <summary>
		/// Message returns this field, not the base Exception's copy.
		/// </summary>
		internal DSException(string message) : base(message)
		{
			this.message = message;
		}
		internal DSException(string message, Exception inner) : base(message, inner)
		{
			this.message = message;
		}
		/// <summary>
		/// Stores the value directly, so Unknown is kept as given; the subclasses go through the
		/// Severity setter instead.
		/// </summary>
		internal DSException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			_severityEnumValue = (int)severity;
		}
		internal DSException(string message, Exception inner, DSExceptionSeverity severity) : base(message, inner)
		{
			this.message = message;
			_severityEnumValue = (int)severity;
		}
		/// <summary>
		/// Unlike NewFromSqlException, this keeps the plain DSException type and leaves severity
		/// unset, so Severity reports Error.
		/// </summary>
		internal DSException(SqlException sqlException)
		{
			DBError = new DBError(sqlException);
		}
		#endregion

		#region Static Constructors

		internal static DSException NewFromSqlException(SqlException sqlException)
		{
			return NewFromSqlExceptionString(sqlException.Message);
		}

		/// <summary>
		/// A case-sensitive substring test: text containing "constraint" becomes a
		/// DSConstraintViolationException, and other text a plain DSException. No DBError is
		/// attached, so Message is the raw text.
		/// </summary>
		internal static DSException NewFromPostgresExceptionString (string postgresException)
		{
			if (postgresException.Contains("constraint"))
			{
				return new DSConstraintViolationException(postgresException);
			}
			return new DSException(postgresException);
		}

		/// <summary>
		/// A class name not in the list, or null because parsing failed, falls to the default plain
		/// DSException. Both capitalisations of the unauthorised-access name map to one type.
		/// </summary>
		internal static DSException NewFromSqlExceptionString(string sqlException)
		{
			DBError error = new DBError(sqlException);
			DSException dsException;
			switch (error.ExceptionClassName)
			{
				case "DSException":
					dsException = new DSException();
					break;
				case "DSIOException":
					dsException = new DSIOException();
					break;
				case "DSDataReadException":
					dsException = new DSDataReadException();
					break;
				case "DSUnexpectedNumberOfRecordsException":
					dsException = new DSUnexpectedNumberOfRecordsException();
					break;
				case "DSDataNotFoundException":
					dsException = new DSDataNotFoundException();
					break;
				case "DSDataWriteException":
					dsException = new DSDataWriteException();
					break;
				case "DSUniquenessViolationException":
					dsException = new DSUniquenessViolationException();
					break;
				case "DSConstraintViolationException":
					dsException = new DSConstraintViolationException();
					break;
				case "DSReadOnlyViolationException":
					dsException = new DSReadOnlyViolationException();
					break;
				case "DSDataDeleteException":
					dsException = new DSDataDeleteException();
					break;
				case "DSDependentRecordsExistException":
					dsException = new DSDependentRecordsExistException();
					break;
				case "DSDeleteDisallowedException":
					dsException = new DSDeleteDisallowedException();
					break;
				case "DSDeleteDisallowedForStateException":
					dsException = new DSDeleteDisallowedForStateException();
					break;
				case "DSArgumentException":
					dsException = new DSArgumentException();
					break;
				case "DSConversionException":
					dsException = new DSConversionException();
					break;
				case "DSInfrastructureException":
					dsException = new DSInfrastructureException();
					break;
				case "DSCommunicationException":
					dsException = new DSCommunicationException();
					break;
				case "DSInvalidStateException":
					dsException = new DSInvalidStateException();
					break;
				case "DSNotImplementedException":
					dsException = new DSNotImplementedException();
					break;
				case "DSSecurityException":
					dsException = new DSSecurityException();
					break;
				case "DSUnAuthorizedAccess":
				case "DSUnauthorizedAccess":
					dsException = new DSUnAuthorizedAccess();
					break;
				default:
					dsException = new DSException();
					break;
			}
			// Grades by the parsed SQL severity. Values 11 and below give Warning, 12 to 14
			// Critical, and 15 Error. Severity 16 gives Error below error number 50000 and Alert
			// from 50000 up; anything above 16 gives Alert. Example: severity 16 with number 50001
			// gives Alert, and with number 2627 gives Error. A DBError whose parsing failed has
			// severity 0 and gives Warning.
			if (error.Severity <= 11) dsException._severityEnumValue = (int)DSExceptionSeverity.Warning;
			else if (error.Severity >= 12 && error.Severity <= 14) dsException._severityEnumValue = (int)DSExceptionSeverity.Critical;
			else if (error.Severity == 15) dsException._severityEnumValue = (int)DSExceptionSeverity.Error;
			else if (error.Severity == 16 && error.ErrorNumber < 50000) dsException._severityEnumValue = (int)DSExceptionSeverity.Error;
			else if (error.Severity == 16 && error.ErrorNumber >= 50000) dsException._severityEnumValue = (int)DSExceptionSeverity.Alert;
			else dsException._severityEnumValue = (int)DSExceptionSeverity.Alert;
			// The parameterless constructors leave message empty, so Message builds its text from
			// this DBError on first read.
			dsException.DBError = error;
			return dsException;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Empty until a constructor sets it or the Message getter fills it; serialized under the
		/// key "message".
		/// </summary>
		internal string message = string.Empty;

		/// <summary>
		/// A message describing the exception.
		/// </summary>
		[DataMember]
		public override string Message
		{
			// With no message given, builds one from the DBError and stores it, so later reads
			// return that cached text. UserMessage replaces the raw Message when present;
			// UserDetail, DevMessage and DevDetail are then appended with spaces. Example:
			// UserMessage "Save failed" plus DevMessage "FK_x" gives "Save failed FK_x".
			get
			{
				if (string.IsNullOrEmpty(message) && DBError != null)
				{
					if (!string.IsNullOrEmpty(DBError.Message))
						message = DBError.Message;
					if (!string.IsNullOrEmpty(DBError.UserMessage))
						message = DBError.UserMessage;
					if (!string.IsNullOrEmpty(DBError.UserDetail))
						message = message + " " + DBError.UserDetail;
					if (!string.IsNullOrEmpty(DBError.DevMessage))
						message = message + " " + DBError.DevMessage;
					if (!string.IsNullOrEmpty(DBError.DevDetail))
						message = message + " " + DBError.DevDetail;
				}
				return message;
			}
		}

		/// <summary>
		/// A message describing the exception.
		/// </summary>
		public string FriendlyMessage
		{
			get
			{
				// Reading Message here can fill and cache the message field as a side effect.
				string friendlyMessage = Message;
				if (DBError != null)
				{
					// Takes the first non-empty of UserMessage, UserDetail, DevMessage and
					// DevDetail, where Message joins them; with none set, the Message text stays.
					if (!string.IsNullOrEmpty(DBError.UserMessage))
						friendlyMessage = DBError.UserMessage;
					else if (!string.IsNullOrEmpty(DBError.UserDetail))
						friendlyMessage = DBError.UserDetail;
					else if (!string.IsNullOrEmpty(DBError.DevMessage))
						friendlyMessage = DBError.DevMessage;
					else if (!string.IsNullOrEmpty(DBError.DevDetail))
						friendlyMessage = DBError.DevDetail;
				}
				return friendlyMessage;
			}
		}

		[DataMember]
		public DBError DBError { get; internal set; }

		/// <summary>
		/// Zero means no severity was stored, and the getter then reports Error.
		/// </summary>
		[DataMember]
		private int _severityEnumValue;


		/// <summary>
		/// The DataServicesSeverity enum is meant to guide the client
		/// and the end user, according to its value, to an expected
		/// course of action to resolve or inform about the error. <para/>
		///
		/// The default value is Error.  The Severity can be set on a per exception basis.
		/// </summary>
		public DSExceptionSeverity Severity
		{
			get
			{
				if (_severityEnumValue != 0)
					return (DSExceptionSeverity)_severityEnumValue;
				return DSExceptionSeverity.Error;
			}
			// An Unknown value passed here is stored as Error.
			internal set
			{
				_severityEnumValue = (int)(value == DSExceptionSeverity.Unknown ? DSExceptionSeverity.Error : value);
			}
		}

		#endregion

		/// <summary>
		/// Reads the keys GetObjectData writes, so a key renamed on one side breaks the other. A
		/// stored Unknown is turned into Error here too.
		/// </summary>
		protected DSException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			DBError = (DBError)info.GetValue("DBError", typeof(DBError));
			message = info.GetString("message");
			int severityValue = (int)info.GetValue("_severityEnumValue",typeof(Int32));
			_severityEnumValue = severityValue==(int)DSExceptionSeverity.Unknown ? (int)DSExceptionSeverity.Error : severityValue;
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("DBError", DBError);
			info.AddValue("message", message);
			info.AddValue("_severityEnumValue", _severityEnumValue);
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// NetDataContractSerializer records CLR type and assembly names, which
		/// NewFromSerializedString depends on. The writer is flushed before rewinding so that no
		/// buffered XML is missing from the read.
		/// </summary>
		internal string SerializeToXMLString()
		{
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateTextWriter(memoryStream))
				{
					NetDataContractSerializer ser = new NetDataContractSerializer();
					ser.WriteObject(writer, this);
					memoryStream.Flush();
					writer.Flush();
					memoryStream.Position = 0;
					using (StreamReader sr = new StreamReader(memoryStream, Encoding.Default))
					{
						return sr.ReadToEnd();
					}
				}
			}
		}

		/// <summary>
		/// Inverse of SerializeToXMLString. When the caller's module name contains
		/// "Rendario.DataServices.Client", assembly names in the text are rewritten from the Types
		/// assembly to the Client one so the types resolve there. An error in that check is
		/// ignored.
		/// </summary>
		internal static DSException NewFromSerializedString(string serializedException)
		{
			string originalSerializeString = serializedException;
			try
			{
				if (Assembly.GetCallingAssembly().ManifestModule.Name.Contains("Rendario.DataServices.Client"))
					serializedException = serializedException.Replace("Rendario.DataServices.Types,", "Rendario.DataServices.Client,");
			}
			catch { }
			try
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					using (StreamWriter sw = new StreamWriter(memoryStream))
					{
						sw.Write(serializedException);
						memoryStream.Flush();
						sw.Flush();
						// Rewinds only after the StreamWriter flush so the reader sees all written
						// text.
						memoryStream.Position = 0;
						using (XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(memoryStream, new XmlDictionaryReaderQuotas()))
						{
							NetDataContractSerializer ser = new NetDataContractSerializer();
							DSException exc = (DSException)ser.ReadObject(reader, false);
							return exc;
						}
					}
				}
			}
			catch (Exception err)
			{
				// Any failure, including a root object that is not a DSException, yields a plain
				// DSException. It carries the unmodified input as message and the error as
				// InnerException.
				return new DSException(originalSerializeString, err);
			}
		}

		/// <summary>
		/// Builds diagnostic text: ToString with the leading namespace prefix removed, then a
		/// separator and the raw DBError XML when present, then each inner exception's ToString.
		/// </summary>
		public string FormattedMessage()
		{
			string fullException = ToString();
			if (fullException.StartsWith("Rendario.DataServices.Types.") || fullException.StartsWith("Rendario.DataServices.Client."))
			{
				var theRegEx = new Regex(@"^Rendario\.DataServices.(Types|Client)\.",RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
				fullException = theRegEx.Replace(fullException, string.Empty,1);
			}
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(fullException);
			int i = 0;
			if (DBError != null)
			{
				sb.AppendLine("==================================================");
				sb.AppendLine(DBError.XMLMessage);
			}
			// Stops after the eleventh inner exception: i reaches 11 after appending it, and i >
			// 10 breaks the loop.
			for (Exception excp = InnerException; excp != null; excp = excp.InnerException)
			{
				sb.AppendLine(excp.ToString());
				i++;
				if (i > 10)
					break;
			}
			return sb.ToString();
		}

	}
}
