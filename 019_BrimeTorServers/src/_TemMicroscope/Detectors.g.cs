using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Servers._TemMicroscope
{
    class Detectors : ApplicationServerObjectBase, IStreamEngine
    {
        readonly DetectorsImplementation implementation;

        public Detectors(TemMicroscopeServer applicationServer)
        {
            Id = "TemMicroscope.Detectors";
            this.applicationServer = applicationServer;
            applicationServer.ObjectRegistrar.RegisterObject(Id, this);
            implementation = new DetectorsImplementation();
            implementation.ServerContext = applicationServer.Context;
            MethodSignature signature;
            signature = new MethodSignature("GetScanningDetector", new List<DataTypeDefinition>() { DataType.String });
            methodRegistrar.RegisterMethod(signature, p => GetScanningDetector_0(p));
            signature = new MethodSignature("GetCameraDetector", new List<DataTypeDefinition>() { DataType.String });
            methodRegistrar.RegisterMethod(signature, p => GetCameraDetector_1(p));
            signature = new MethodSignature("GetEdsDetector", new List<DataTypeDefinition>() { DataType.String });
            methodRegistrar.RegisterMethod(signature, p => GetEdsDetector_2(p));
            signature = new MethodSignature("ScanningDetectors_GET", new List<DataTypeDefinition>());
            methodRegistrar.RegisterMethod(signature, p => ScanningDetectors_GET(p));
            signature = new MethodSignature("CameraDetectors_GET", new List<DataTypeDefinition>());
            methodRegistrar.RegisterMethod(signature, p => CameraDetectors_GET(p));
            signature = new MethodSignature("EdsDetectors_GET", new List<DataTypeDefinition>());
            methodRegistrar.RegisterMethod(signature, p => EdsDetectors_GET(p));
            Screen = new _Detectors.Screen(applicationServer);
        }

        internal _Detectors.Screen Screen { get; private set; }

        CallResult GetScanningDetector_0(CallParameters parameters)
        {
            object result = null;
            result = implementation.GetScanningDetector((string)parameters.GetValue(0));
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "ScanningDetector"), result);
            return callResult;
        }

        CallResult GetCameraDetector_1(CallParameters parameters)
        {
            object result = null;
            result = implementation.GetCameraDetector((string)parameters.GetValue(0));
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "CameraDetector"), result);
            return callResult;
        }

        CallResult GetEdsDetector_2(CallParameters parameters)
        {
            object result = null;
            result = implementation.GetEdsDetector((string)parameters.GetValue(0));
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetector"), result);
            return callResult;
        }

        CallResult ScanningDetectors_GET(CallParameters parameters)
        {
            var result = implementation.ScanningDetectors;
            var resultWrapper = new Libraries.TemMicroscope.ListStringWrapper(result);
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), resultWrapper);
            return callResult;
        }

        CallResult CameraDetectors_GET(CallParameters parameters)
        {
            var result = implementation.CameraDetectors;
            var resultWrapper = new Libraries.TemMicroscope.ListStringWrapper(result);
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), resultWrapper);
            return callResult;
        }

        CallResult EdsDetectors_GET(CallParameters parameters)
        {
            var result = implementation.EdsDetectors;
            var resultWrapper = new Libraries.TemMicroscope.ListStringWrapper(result);
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), resultWrapper);
            return callResult;
        }
    }
}
