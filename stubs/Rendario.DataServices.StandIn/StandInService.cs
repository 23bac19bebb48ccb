// Stand-in for the Rendario Data Services server (the database-backed Windows service
// "RendarioDataServices$V1"), which is not available here. It keeps in memory what the DSAL client (073)
// saves through the operations of IStandInService: sessions, instruments, instrument (event logging)
// configurations, system configurations and instrument events, and reads them back. Everything else is
// answered with a DSNotImplementedException fault ("not offered by the Data Services stand-in").
//
// Configuration text it reads (element and attribute names are the DSAL type members they fill):
//  - instrument configuration (SaveInstrumentConfigWithResult): any XML with one element carrying the
//    attributes InstrumentID and optionally InstrumentClass, InstrumentModel, ConfigurationName;
//  - system configuration (SaveSystemConfig): <Instrument InstrumentID=".." ...> elements holding
//    <Computer NetworkName=".." ...> elements holding <Item Type="Hardware|Software" Name=".." Version=".."
//    HardwareID=".." OnHardwareID=".." Category=".." LastModifiedDateTime=".."> elements holding
//    <Property Name=".." Value=".." TypeName=".."/> elements.
namespace Rendario.DataServices.StandIn
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using Rendario.DataServices.Types;

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class StandInService : IStandInService
    {
        private long nextId = 1;
        private readonly Dictionary<long, Session> sessions = new Dictionary<long, Session>();
        private readonly Dictionary<string, Instrument> instruments = new Dictionary<string, Instrument>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<DSID, InstrumentEventConfigResult> eventConfigs = new Dictionary<DSID, InstrumentEventConfigResult>();
        private readonly List<Tuple<DateTimeOffset, SystemConfigInstrument>> systemConfigs = new List<Tuple<DateTimeOffset, SystemConfigInstrument>>();
        private readonly Dictionary<string, long> parameterIds = new Dictionary<string, long>();
        private readonly DataTable events = new DataTable("EventParms")
        {
            Columns =
            {
                { "InstrumentID", typeof(long) }, { "EventPropertyTypeID", typeof(long) }, { "EventTypeName", typeof(string) },
                { "EventPropertyTypeName", typeof(string) }, { "EventDtm", typeof(DateTime) }, { "Value", typeof(string) }
            }
        };

        public void TestConnection(MethodArgs args)
        {
        }

        public void TestDBConnection(MethodArgs args)
        {
        }

        public SessionHandle BeginSession(Session session, MethodArgs args)
        {
            if (session == null)
                throw Fault(typeof(DSArgumentException), "A session is required.");
            var handle = new SessionHandle(nextId++);
            sessions.Add(handle.Value, session);
            return handle;
        }

        public DSID SaveInstrument(Instrument instrument, SessionHandle sessionHandle, MethodArgs args)
        {
            CheckSession(sessionHandle);
            return Register(instrument).DSID;
        }

        public InstrumentEventConfigResult SaveInstrumentConfigWithResult(string config, MethodArgs args)
        {
            var element = Parse(config).Descendants().FirstOrDefault(e => e.Attribute("InstrumentID") != null);
            if (element == null)
                throw Fault(typeof(DSArgumentException), "The instrument configuration names no InstrumentID.");
            var instrument = Register(ReadInstrument(element));
            var result = new InstrumentEventConfigResult
            {
                EventsAndParametersXml = config, InstrumentID = instrument.DSID, InstrumentEventConfigID = new DSID(nextId++), ConfigDateTime = DateTimeOffset.Now
            };
            eventConfigs[instrument.DSID] = result;
            return result;
        }

        public InstrumentEventConfigResult GetInstrumentEventConfig(DSID instrumentID, MethodArgs args)
        {
            InstrumentEventConfigResult result;
            if (!eventConfigs.TryGetValue(instrumentID, out result))
                throw Fault(typeof(DSDataNotFoundException), "No event configuration is saved for instrument " + instrumentID + ".");
            return result;
        }

        public SaveSystemConfigResult SaveSystemConfig(string config, MethodArgs args)
        {
            var now = DateTimeOffset.Now;
            DSID first = null;
            foreach (var element in Parse(config).Descendants("Instrument"))
            {
                var instrument = new SystemConfigInstrument { Computers = new List<SystemConfigComputer>() };
                var read = ReadInstrument(element);
                Fill(instrument, read);
                instrument.DSID = Register(read).DSID;
                foreach (var computer in element.Elements("Computer"))
                {
                    instrument.Computers.Add(new SystemConfigComputer
                    {
                        NetworkName = (string)computer.Attribute("NetworkName"),
                        Items = computer.Elements("Item").Select(ReadItem).ToList()
                    });
                }
                systemConfigs.Add(Tuple.Create(now, instrument));
                first = first ?? instrument.DSID;
            }
            if (first == null)
                throw Fault(typeof(DSArgumentException), "The system configuration holds no Instrument.");
            return new SaveSystemConfigResult { InstrumentID = first };
        }

        public SystemConfig GetSystemConfig(DateTimeOffset asOfDate, MethodArgs args)
        {
            var filter = (args as GetSystemConfigMethodArgs)?.Instrument?.InstrumentID;
            var config = new SystemConfig();
            // The latest configuration saved on or before asOfDate, per instrument.
            config.Instruments.AddRange(systemConfigs.Where(c => c.Item1 <= asOfDate && (filter == null || string.Equals(c.Item2.InstrumentID, filter, StringComparison.OrdinalIgnoreCase)))
                .GroupBy(c => c.Item2.InstrumentID, StringComparer.OrdinalIgnoreCase).Select(g => g.Last().Item2));
            return config;
        }

        public void SaveInstrumentEvents(InstrumentEvents events, SessionHandle sessionHandle, MethodArgs args)
        {
            CheckSession(sessionHandle);
            if (events == null || DSID.IsNullOrEmpty(events.InstrumentID) || !instruments.Values.Any(i => i.DSID == events.InstrumentID))
                throw Fault(typeof(DSDataNotFoundException), "The events name no instrument known to Data Services.");
            foreach (var instrumentEvent in events.Events)
            {
                foreach (var parameter in instrumentEvent.Parameters)
                {
                    var key = events.InstrumentID.IntValue + "/" + instrumentEvent.Name + "/" + parameter.Name;
                    long id;
                    if (!parameterIds.TryGetValue(key, out id))
                        parameterIds.Add(key, id = nextId++);
                    var value = parameter.GetType().GetProperty("ParameterValue").GetValue(parameter, null);
                    this.events.Rows.Add(events.InstrumentID.IntValue, id, instrumentEvent.Name, parameter.Name, instrumentEvent.EventDateTime.UtcDateTime, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }

        public DataTable GetEventParmsDefinitions(DSID instrumentID, MethodArgs args)
        {
            return new DataView(events, "InstrumentID = " + instrumentID.IntValue, null, DataViewRowState.CurrentRows)
                .ToTable("EventParmsDefinitions", true, "InstrumentID", "EventPropertyTypeID", "EventTypeName", "EventPropertyTypeName");
        }

        public DataSet GetEventParms(List<long> parmIDs, bool latestOnly, DateTimeOffset asOfDate, DateTimeOffset startDate, DateTimeOffset endDate, MethodArgs args)
        {
            var until = latestOnly ? (asOfDate == DateTimeOffset.MinValue ? DateTimeOffset.MaxValue : asOfDate) : endDate;
            var rows = events.Rows.Cast<DataRow>().Where(r => parmIDs.Contains((long)r["EventPropertyTypeID"])
                && (latestOnly || (DateTime)r["EventDtm"] >= startDate.UtcDateTime) && (DateTime)r["EventDtm"] <= until.UtcDateTime).ToList();
            if (latestOnly)
                rows = rows.GroupBy(r => (long)r["EventPropertyTypeID"]).Select(g => g.OrderBy(r => (DateTime)r["EventDtm"]).Last()).ToList();
            var table = events.Clone();
            rows.ForEach(r => table.ImportRow(r));
            var set = new DataSet("EventParms");
            set.Tables.Add(table);
            return set;
        }

        public Message NotOffered(Message request)
        {
            var operation = request.Headers.Action.Substring(request.Headers.Action.LastIndexOf('/') + 1);
            var fault = Fault(typeof(DSNotImplementedException), operation + " is not offered by the Data Services stand-in.");
            return Message.CreateMessage(request.Version, MessageFault.CreateFault(fault.Code, fault.Reason, fault.Detail), request.Headers.Action + "DSFaultFault");
        }

        private void CheckSession(SessionHandle sessionHandle)
        {
            // A call may come without a session; a handle that was never begun is refused.
            if (sessionHandle != null && sessionHandle.Value != 0 && !sessions.ContainsKey(sessionHandle.Value))
                throw Fault(typeof(DSSecurityException), "Session " + sessionHandle.Value + " was not begun.");
        }

        private Instrument Register(Instrument instrument)
        {
            if (instrument == null || string.IsNullOrEmpty(instrument.InstrumentID))
                throw Fault(typeof(DSArgumentException), "An instrument needs an InstrumentID.");
            Instrument known;
            if (!instruments.TryGetValue(instrument.InstrumentID, out known))
            {
                instruments.Add(instrument.InstrumentID, known = instrument);
                known.DSID = new DSID(nextId++);
            }
            return known;
        }

        private static XDocument Parse(string config)
        {
            try
            {
                return XDocument.Parse(config);
            }
            catch (XmlException exception)
            {
                throw Fault(typeof(DSConversionException), "The configuration is not XML: " + exception.Message);
            }
        }

        private static Instrument ReadInstrument(XElement element)
        {
            return new Instrument
            {
                InstrumentID = (string)element.Attribute("InstrumentID"), InstrumentClass = (string)element.Attribute("InstrumentClass"),
                InstrumentModel = (string)element.Attribute("InstrumentModel"), ConfigurationName = (string)element.Attribute("ConfigurationName")
            };
        }

        private static void Fill(Instrument target, Instrument source)
        {
            target.InstrumentID = source.InstrumentID;
            target.InstrumentClass = source.InstrumentClass;
            target.InstrumentModel = source.InstrumentModel;
            target.ConfigurationName = source.ConfigurationName;
        }

        private static SystemConfigItem ReadItem(XElement item)
        {
            var result = new SystemConfigItem
            {
                Type = (SystemConfigItemType)Enum.Parse(typeof(SystemConfigItemType), (string)item.Attribute("Type") ?? "Unknown", true),
                Name = (string)item.Attribute("Name"), Version = (string)item.Attribute("Version"), HardwareID = (string)item.Attribute("HardwareID"),
                OnHardwareID = (string)item.Attribute("OnHardwareID"), Category = (string)item.Attribute("Category"),
                LastModifiedDateTime = (DateTimeOffset?)item.Attribute("LastModifiedDateTime") ?? DateTimeOffset.MinValue
            };
            result.Properties.AddRange(item.Elements("Property").Select(p => new SystemConfigProperty
            {
                Name = (string)p.Attribute("Name"), Value = (string)p.Attribute("Value"), TypeName = (string)p.Attribute("TypeName")
            }));
            return result;
        }

        /// <summary>
        /// A DSFault carrying the DSException the client raises, serialized as the real service does.
        /// </summary>
        private static FaultException<DSFault> Fault(Type exceptionType, string message)
        {
            var exception = (DSException)Activator.CreateInstance(exceptionType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { message }, null);
            var builder = new StringBuilder();
            using (var writer = XmlWriter.Create(builder, new XmlWriterSettings { OmitXmlDeclaration = true }))
                new NetDataContractSerializer().WriteObject(writer, exception);
            return new FaultException<DSFault>(new DSFault { SerializedException = builder.ToString() }, new FaultReason(message), FaultCode.CreateSenderFaultCode(null));
        }
    }
}
