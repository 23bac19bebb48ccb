/*
 * Forwards the microscope's automatic focus, stigmation, coma and corrector tuning routines to the
 * server. The constructor registers the object with the client's ObjectRegistrar. Each method
 * sends one CallRequest to that same object id, naming the routine in MethodName and passing
 * either one settings structure tagged with its type name or an empty parameter list. The result
 * value is then cast to the matching results type. For RunOptiStem, RunImageCorrectorAutoTuning
 * and RunProbeCorrectorAutoTuning, a parameterless overload and a settings overload share one
 * MethodName, so their requests differ only in whether the list holds zero entries or one.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients._TemMicroscope
{
    internal class AutoFunctions : ApplicationClientObjectBase, IStreamEngine, IAutoFunctions
    {
        internal AutoFunctions(TemMicroscopeClient applicationClient)
        {
            // Every ObjectId below repeats this text as a separate literal, so all of them and
            // this Id must change together for the calls to target the registered object.
            this.Id = "TemMicroscope.AutoFunctions";
            this.applicationClient = applicationClient;
            // Registration follows the Id assignment because it is keyed by Id.
            this.applicationClient.ObjectRegistrar.RegisterObject(this.Id, this);
        }
        /// <summary>
        /// Each settings method follows these steps: build the request, attach the settings as one
        /// structure parameter tagged with its type name, call, then cast. A result value of
        /// another type throws InvalidCastException at the cast.
        /// </summary>
        public RunBeamTiltAutoFocusResults RunBeamTiltAutoFocus(RunBeamTiltAutoFocusSettings settings)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.AutoFunctions";
            request.MethodName = "RunBeamTiltAutoFocus";
            CallParameters parameters = new CallParameters();
            parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "RunBeamTiltAutoFocusSettings"), settings);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (RunBeamTiltAutoFocusResults)response.Result.Value;
        }
        public RunStemAutoFocusResults RunStemAutoFocus(RunStemAutoFocusSettings settings)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.AutoFunctions";
            request.MethodName = "RunStemAutoFocus";
            CallParameters parameters = new CallParameters();
            parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "RunStemAutoFocusSettings"), settings);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (RunStemAutoFocusResults)response.Result.Value;
        }
        public RunObjectiveAutoStigmatorResults RunObjectiveAutoStigmator(RunObjectiveAutoStigmatorSettings settings)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.AutoFunctions";
            request.MethodName = "RunObjectiveAutoStigmator";
            CallParameters parameters = new CallParameters();
            parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "RunObjectiveAutoStigmatorSettings"), settings);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (RunObjectiveAutoStigmatorResults)response.Result.Value;
        }
        public RunAutoComaCorrectionResults RunAutoComaCorrection(RunAutoComaCorrectionSettings settings)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.AutoFunctions";
            request.MethodName = "RunAutoComaCorrection";
            CallParameters parameters = new CallParameters();
            parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "RunAutoComaCorrectionSettings"), settings);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (RunAutoComaCorrectionResults)response.Result.Value;
        }
        /// <summary>
        /// Declares no settings type, so it sends the same MethodName as the overload below with
        /// nothing else added.
        /// </summary>
        public RunOptiStemResults RunOptiStem()
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.AutoFunctions";
            request.MethodName = "RunOptiStem";
            // An empty CallParameters is still assigned rather than leaving Parameters unset, so
            // the request carries a list with zero entries.
            CallParameters parameters = new CallParameters();
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (RunOptiStemResults)response.Result.Value;
        }
        /// <summary>
        /// This request differs from the parameterless one only by the one RunOptiStemSettings
        /// structure.
        /// </summary>
        public RunOptiStemResults RunOptiStem(RunOptiStemSettings settings)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.AutoFunctions";
            request.MethodName = "RunOptiStem";
            CallParameters parameters = new CallParameters();
            parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "RunOptiStemSettings"), settings);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (RunOptiStemResults)response.Result.Value;
        }
        /// <summary>
        /// Parameterless twin of the overload below, sending the same method name with an empty
        /// parameter list.
        /// </summary>
        public RunImageCorrectorResults RunImageCorrectorAutoTuning()
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.AutoFunctions";
            request.MethodName = "RunImageCorrectorAutoTuning";
            CallParameters parameters = new CallParameters();
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (RunImageCorrectorResults)response.Result.Value;
        }
        public RunImageCorrectorResults RunImageCorrectorAutoTuning(RunImageCorrectorSettings settings)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.AutoFunctions";
            request.MethodName = "RunImageCorrectorAutoTuning";
            CallParameters parameters = new CallParameters();
            // Tagged as RunImageCorrectorSettings, while the call returns
            // RunImageCorrectorResults, the same results type as the parameterless overload.
            parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "RunImageCorrectorSettings"), settings);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (RunImageCorrectorResults)response.Result.Value;
        }
        /// <summary>
        /// Here the settings overload is declared before the parameterless one. Declaration order
        /// has no effect on which overload a caller's arguments select.
        /// </summary>
        public RunProbeCorrectorResults RunProbeCorrectorAutoTuning(RunProbeCorrectorSettings settings)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.AutoFunctions";
            request.MethodName = "RunProbeCorrectorAutoTuning";
            CallParameters parameters = new CallParameters();
            parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "RunProbeCorrectorSettings"), settings);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (RunProbeCorrectorResults)response.Result.Value;
        }
        public RunProbeCorrectorResults RunProbeCorrectorAutoTuning()
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.AutoFunctions";
            request.MethodName = "RunProbeCorrectorAutoTuning";
            CallParameters parameters = new CallParameters();
            // The empty list is what sets this request apart from the settings overload above,
            // since both use the same ObjectId and MethodName.
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (RunProbeCorrectorResults)response.Result.Value;
        }
    } // class AutoFunctions
} // namespace BrimeTor.Clients._TemMicroscope
