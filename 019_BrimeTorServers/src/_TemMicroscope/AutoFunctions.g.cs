using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Servers._TemMicroscope
{
    class AutoFunctions : ApplicationServerObjectBase, IStreamEngine
    {
        readonly AutoFunctionsImplementation implementation;

        public AutoFunctions(TemMicroscopeServer applicationServer)
        {
            Id = "TemMicroscope.AutoFunctions";
            this.applicationServer = applicationServer;
            applicationServer.ObjectRegistrar.RegisterObject(Id, this);
            implementation = new AutoFunctionsImplementation();
            implementation.ServerContext = applicationServer.Context;
            MethodSignature signature;
            signature = new MethodSignature("RunBeamTiltAutoFocus", new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "RunBeamTiltAutoFocusSettings") });
            methodRegistrar.RegisterMethod(signature, p => RunBeamTiltAutoFocus_0(p));
            signature = new MethodSignature("RunStemAutoFocus", new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "RunStemAutoFocusSettings") });
            methodRegistrar.RegisterMethod(signature, p => RunStemAutoFocus_1(p));
            signature = new MethodSignature("RunObjectiveAutoStigmator", new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "RunObjectiveAutoStigmatorSettings") });
            methodRegistrar.RegisterMethod(signature, p => RunObjectiveAutoStigmator_2(p));
            signature = new MethodSignature("RunAutoComaCorrection", new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "RunAutoComaCorrectionSettings") });
            methodRegistrar.RegisterMethod(signature, p => RunAutoComaCorrection_3(p));
            signature = new MethodSignature("RunOptiStem", new List<DataTypeDefinition>() { });
            methodRegistrar.RegisterMethod(signature, p => RunOptiStem_4(p));
            signature = new MethodSignature("RunOptiStem", new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "RunOptiStemSettings") });
            methodRegistrar.RegisterMethod(signature, p => RunOptiStem_5(p));
            signature = new MethodSignature("RunImageCorrectorAutoTuning", new List<DataTypeDefinition>() { });
            methodRegistrar.RegisterMethod(signature, p => RunImageCorrectorAutoTuning_6(p));
            signature = new MethodSignature("RunImageCorrectorAutoTuning", new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "RunImageCorrectorSettings") });
            methodRegistrar.RegisterMethod(signature, p => RunImageCorrectorAutoTuning_7(p));
            signature = new MethodSignature("RunProbeCorrectorAutoTuning", new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "RunProbeCorrectorSettings") });
            methodRegistrar.RegisterMethod(signature, p => RunProbeCorrectorAutoTuning_8(p));
            signature = new MethodSignature("RunProbeCorrectorAutoTuning", new List<DataTypeDefinition>() { });
            methodRegistrar.RegisterMethod(signature, p => RunProbeCorrectorAutoTuning_9(p));
            signature = new MethodSignature("RunBeamCentering", new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "RunBeamCenteringSettings") });
            methodRegistrar.RegisterMethod(signature, p => RunBeamCentering_10(p));
            signature = new MethodSignature("RunBeamCentering", new List<DataTypeDefinition>() { });
            methodRegistrar.RegisterMethod(signature, p => RunBeamCentering_11(p));
            signature = new MethodSignature("RunApertureCentering", new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "RunApertureCenteringSettings") });
            methodRegistrar.RegisterMethod(signature, p => RunApertureCentering_12(p));
        }

        CallResult RunBeamTiltAutoFocus_0(CallParameters parameters)
        {
            object result = null;
            result = implementation.RunBeamTiltAutoFocus((Libraries.TemMicroscope.Structures.RunBeamTiltAutoFocusSettings)parameters.GetValue(0));
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "RunBeamTiltAutoFocusResults"), result);
            return callResult;
        }

        CallResult RunStemAutoFocus_1(CallParameters parameters)
        {
            object result = null;
            result = implementation.RunStemAutoFocus((Libraries.TemMicroscope.Structures.RunStemAutoFocusSettings)parameters.GetValue(0));
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "RunStemAutoFocusResults"), result);
            return callResult;
        }

        CallResult RunObjectiveAutoStigmator_2(CallParameters parameters)
        {
            object result = null;
            result = implementation.RunObjectiveAutoStigmator((Libraries.TemMicroscope.Structures.RunObjectiveAutoStigmatorSettings)parameters.GetValue(0));
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "RunObjectiveAutoStigmatorResults"), result);
            return callResult;
        }

        CallResult RunAutoComaCorrection_3(CallParameters parameters)
        {
            object result = null;
            result = implementation.RunAutoComaCorrection((Libraries.TemMicroscope.Structures.RunAutoComaCorrectionSettings)parameters.GetValue(0));
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "RunAutoComaCorrectionResults"), result);
            return callResult;
        }

        CallResult RunOptiStem_4(CallParameters parameters)
        {
            object result = null;
            result = implementation.RunOptiStem();
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "RunOptiStemResults"), result);
            return callResult;
        }

        CallResult RunOptiStem_5(CallParameters parameters)
        {
            object result = null;
            result = implementation.RunOptiStem((Libraries.TemMicroscope.Structures.RunOptiStemSettings)parameters.GetValue(0));
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "RunOptiStemResults"), result);
            return callResult;
        }

        CallResult RunImageCorrectorAutoTuning_6(CallParameters parameters)
        {
            object result = null;
            result = implementation.RunImageCorrectorAutoTuning();
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "RunImageCorrectorResults"), result);
            return callResult;
        }

        CallResult RunImageCorrectorAutoTuning_7(CallParameters parameters)
        {
            object result = null;
            result = implementation.RunImageCorrectorAutoTuning((Libraries.TemMicroscope.Structures.RunImageCorrectorSettings)parameters.GetValue(0));
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "RunImageCorrectorResults"), result);
            return callResult;
        }

        CallResult RunProbeCorrectorAutoTuning_8(CallParameters parameters)
        {
            object result = null;
            result = implementation.RunProbeCorrectorAutoTuning((Libraries.TemMicroscope.Structures.RunProbeCorrectorSettings)parameters.GetValue(0));
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "RunProbeCorrectorResults"), result);
            return callResult;
        }

        CallResult RunProbeCorrectorAutoTuning_9(CallParameters parameters)
        {
            object result = null;
            result = implementation.RunProbeCorrectorAutoTuning();
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "RunProbeCorrectorResults"), result);
            return callResult;
        }

        CallResult RunBeamCentering_10(CallParameters parameters)
        {
            object result = null;
            result = implementation.RunBeamCentering((Libraries.TemMicroscope.Structures.RunBeamCenteringSettings)parameters.GetValue(0));
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "RunBeamCenteringResults"), result);
            return callResult;
        }

        CallResult RunBeamCentering_11(CallParameters parameters)
        {
            object result = null;
            result = implementation.RunBeamCentering();
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "RunBeamCenteringResults"), result);
            return callResult;
        }

        CallResult RunApertureCentering_12(CallParameters parameters)
        {
            object result = null;
            result = implementation.RunApertureCentering((Libraries.TemMicroscope.Structures.RunApertureCenteringSettings)parameters.GetValue(0));
            CallResult callResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "RunApertureCenteringResults"), result);
            return callResult;
        }
    }
}
