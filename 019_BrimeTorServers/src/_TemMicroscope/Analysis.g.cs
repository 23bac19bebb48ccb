using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Servers._TemMicroscope
{
    class Analysis : ApplicationServerObjectBase, IStreamEngine
    {
        readonly AnalysisImplementation implementation;

        public Analysis(TemMicroscopeServer applicationServer)
        {
            Id = "TemMicroscope.Analysis";
            this.applicationServer = applicationServer;
            applicationServer.ObjectRegistrar.RegisterObject(Id, this);
            implementation = new AnalysisImplementation();
            implementation.ServerContext = applicationServer.Context;
            MethodSignature signature;
            signature = new MethodSignature("SpectrumImageHistory_GET", new List<DataTypeDefinition>());
            methodRegistrar.RegisterMethod(signature, p => SpectrumImageHistory_GET(p));
            Eds = new _Analysis.Eds(applicationServer);
            Eels = new _Analysis.Eels(applicationServer);
        }

        internal _Analysis.Eds Eds { get; private set; }

        internal _Analysis.Eels Eels { get; private set; }

        CallResult SpectrumImageHistory_GET(CallParameters parameters)
        {
            var result = implementation.SpectrumImageHistory;
            var resultWrapper = new Libraries.TemMicroscope.ListAdornedSpectrumImageWrapper(result);
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "AdornedSpectrumImage")), resultWrapper);
            return callResult;
        }
    }
}
