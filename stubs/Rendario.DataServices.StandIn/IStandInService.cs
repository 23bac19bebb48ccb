// Stand-in for the Rendario Data Services server: the part of its WCF contract "IService" that the
// stand-in serves. The operations are declared as in 073's Client/IService.cs (same names, actions and
// parameter names), so the DSAL client talks to it unchanged; every other action reaches NotOffered.
namespace Rendario.DataServices.StandIn
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using Rendario.DataServices.Types;

    /// <summary>
    /// The fault detail the DSAL client reads (its own DSFault is internal): a serialized DSException.
    /// </summary>
    [DataContract(Name = "DSFault", Namespace = "http://schemas.datacontract.org/2004/07/Rendario.DataServices.Types")]
    public class DSFault
    {
        [DataMember]
        public string SerializedException { get; set; }
    }

    [ServiceContract(Name = "IService", Namespace = "http://tempuri.org/")]
    public interface IStandInService
    {
        [OperationContract(Action = "http://tempuri.org/IService/TestConnection", ReplyAction = "http://tempuri.org/IService/TestConnectionResponse")]
        [FaultContract(typeof(DSFault), Name = "DSFault", Namespace = "http://schemas.datacontract.org/2004/07/Rendario.DataServices.Types")]
        void TestConnection(MethodArgs args);

        [OperationContract(Action = "http://tempuri.org/IService/TestDBConnection", ReplyAction = "http://tempuri.org/IService/TestDBConnectionResponse")]
        [FaultContract(typeof(DSFault), Name = "DSFault", Namespace = "http://schemas.datacontract.org/2004/07/Rendario.DataServices.Types")]
        void TestDBConnection(MethodArgs args);

        [OperationContract(Action = "http://tempuri.org/IService/BeginSession", ReplyAction = "http://tempuri.org/IService/BeginSessionResponse")]
        [FaultContract(typeof(DSFault), Name = "DSFault", Namespace = "http://schemas.datacontract.org/2004/07/Rendario.DataServices.Types")]
        SessionHandle BeginSession(Session session, MethodArgs args);

        [OperationContract(Action = "http://tempuri.org/IService/SaveInstrument", ReplyAction = "http://tempuri.org/IService/SaveInstrumentResponse")]
        [FaultContract(typeof(DSFault), Name = "DSFault", Namespace = "http://schemas.datacontract.org/2004/07/Rendario.DataServices.Types")]
        DSID SaveInstrument(Instrument instrument, SessionHandle sessionHandle, MethodArgs args);

        [OperationContract(Action = "http://tempuri.org/IService/SaveInstrumentConfigWithResult", ReplyAction = "http://tempuri.org/IService/SaveInstrumentConfigWithResultResponse")]
        [FaultContract(typeof(DSFault), Name = "DSFault", Namespace = "http://schemas.datacontract.org/2004/07/Rendario.DataServices.Types")]
        InstrumentEventConfigResult SaveInstrumentConfigWithResult(string config, MethodArgs args);

        [OperationContract(Action = "http://tempuri.org/IService/GetInstrumentEventConfig", ReplyAction = "http://tempuri.org/IService/GetInstrumentEventConfigResponse")]
        [FaultContract(typeof(DSFault), Name = "DSFault", Namespace = "http://schemas.datacontract.org/2004/07/Rendario.DataServices.Types")]
        InstrumentEventConfigResult GetInstrumentEventConfig(DSID instrumentID, MethodArgs args);

        [OperationContract(Action = "http://tempuri.org/IService/SaveSystemConfig", ReplyAction = "http://tempuri.org/IService/SaveSystemConfigResponse")]
        [FaultContract(typeof(DSFault), Name = "DSFault", Namespace = "http://schemas.datacontract.org/2004/07/Rendario.DataServices.Types")]
        SaveSystemConfigResult SaveSystemConfig(string config, MethodArgs args);

        [OperationContract(Action = "http://tempuri.org/IService/GetSystemConfig", ReplyAction = "http://tempuri.org/IService/GetSystemConfigResponse")]
        [FaultContract(typeof(DSFault), Name = "DSFault", Namespace = "http://schemas.datacontract.org/2004/07/Rendario.DataServices.Types")]
        SystemConfig GetSystemConfig(DateTimeOffset asOfDate, MethodArgs args);

        [OperationContract(Action = "http://tempuri.org/IService/SaveInstrumentEvents", ReplyAction = "http://tempuri.org/IService/SaveInstrumentEventsResponse")]
        [FaultContract(typeof(DSFault), Name = "DSFault", Namespace = "http://schemas.datacontract.org/2004/07/Rendario.DataServices.Types")]
        void SaveInstrumentEvents(InstrumentEvents events, SessionHandle sessionHandle, MethodArgs args);

        [OperationContract(Action = "http://tempuri.org/IService/GetEventParmsDefinitions", ReplyAction = "http://tempuri.org/IService/GetEventParmsDefinitionsResponse")]
        [FaultContract(typeof(DSFault), Name = "DSFault", Namespace = "http://schemas.datacontract.org/2004/07/Rendario.DataServices.Types")]
        DataTable GetEventParmsDefinitions(DSID instrumentID, MethodArgs args);

        [OperationContract(Action = "http://tempuri.org/IService/GetEventParms", ReplyAction = "http://tempuri.org/IService/GetEventParmsResponse")]
        [FaultContract(typeof(DSFault), Name = "DSFault", Namespace = "http://schemas.datacontract.org/2004/07/Rendario.DataServices.Types")]
        DataSet GetEventParms(List<long> parmIDs, bool latestOnly, DateTimeOffset asOfDate, DateTimeOffset startDate, DateTimeOffset endDate, MethodArgs args);

        /// <summary>
        /// Every other IService action: answered with a DSFault saying the stand-in does not offer it.
        /// </summary>
        [OperationContract(Action = "*", ReplyAction = "*")]
        Message NotOffered(Message request);
    }
}
