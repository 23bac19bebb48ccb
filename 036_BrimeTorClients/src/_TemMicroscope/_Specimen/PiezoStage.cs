/*
 * Forwards piezo stage commands and queries to the remote object
 * TemMicroscope.Specimen.PiezoStage. Every member builds a CallRequest with that object id and a
 * method name, adds any arguments in signature order with their type descriptors, and passes it to
 * the client's PerformCall. Commands ignore the response, while queries and getters cast
 * Result.Value to the expected type, so each read is a fresh remote call and nothing is cached
 * here.
 */
using BrimeTor.Clients._TemMicroscope._Specimen;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;
using System;
namespace BrimeTor.Clients._TemMicroscope._Specimen
{
	internal class PiezoStage : ApplicationClientObjectBase, IStreamEngine, IPiezoStage
	{
		/// <summary>
		/// An empty CallParameters is still attached, as in every no-argument call in this class.
		/// </summary>
		public void Enable()
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.PiezoStage";
			request.MethodName = "Enable";
			CallParameters parameters = new CallParameters();
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		public void Disable()
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.PiezoStage";
			request.MethodName = "Disable";
			CallParameters parameters = new CallParameters();
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		/// <summary>
		/// The velocity is sent as a structure parameter whose descriptor carries the type name
		/// StageVelocity.
		/// </summary>
		public void StartJogging(StageVelocity joggingVelocity)
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.PiezoStage";
			request.MethodName = "StartJogging";
			CallParameters parameters = new CallParameters();
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "StageVelocity"), joggingVelocity);
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		public void Stop()
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.PiezoStage";
			request.MethodName = "Stop";
			CallParameters parameters = new CallParameters();
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		/// <summary>
		/// The offset is added first and the velocity cap second; the remote method name is the
		/// same as in the one-argument overload.
		/// </summary>
		public void RelativeMove(StagePosition relativePosition, StageVelocity maxVelocity)
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.PiezoStage";
			request.MethodName = "RelativeMove";
			CallParameters parameters = new CallParameters();
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "StagePosition"), relativePosition);
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "StageVelocity"), maxVelocity);
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		/// <summary>
		/// Uses the same RelativeMove method name as the overload above but adds only the position,
		/// so the request carries one parameter instead of two.
		/// </summary>
		public void RelativeMove(StagePosition relativePosition)
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.PiezoStage";
			request.MethodName = "RelativeMove";
			CallParameters parameters = new CallParameters();
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "StagePosition"), relativePosition);
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		/// <summary>
		/// The three ResetPosition overloads share one remote method name and send two, one or no
		/// parameters, always position before velocity.
		/// </summary>
		public void ResetPosition(StagePosition resetPosition, StageVelocity maxVelocity)
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.PiezoStage";
			request.MethodName = "ResetPosition";
			CallParameters parameters = new CallParameters();
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "StagePosition"), resetPosition);
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "StageVelocity"), maxVelocity);
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		public void ResetPosition(StagePosition resetPosition)
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.PiezoStage";
			request.MethodName = "ResetPosition";
			CallParameters parameters = new CallParameters();
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "StagePosition"), resetPosition);
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		/// <summary>
		/// The bare form sends an empty parameter list under the same method name.
		/// </summary>
		public void ResetPosition()
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.PiezoStage";
			request.MethodName = "ResetPosition";
			CallParameters parameters = new CallParameters();
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		/// <summary>
		/// The axis name is sent as a plain string with no check here, and the result is cast to
		/// Limits, which throws InvalidCastException if another type comes back.
		/// </summary>
		public Limits GetAxisLimits(string axis)
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.PiezoStage";
			request.MethodName = "GetAxisLimits";
			CallParameters parameters = new CallParameters();
			parameters.AddParameter(DataType.String, axis);
			request.Parameters = parameters;

			CallResponse response = applicationClient.PerformCall(request);
			return (Limits)response.Result.Value;
		}

		/// <summary>
		/// Casting Result.Value to bool unboxes it, so a null result throws NullReferenceException
		/// rather than reading as false.
		/// </summary>
		public bool IsEnabled
		{
			get
			{
				CallRequest request = new CallRequest();
				request.ObjectId = "TemMicroscope.Specimen.PiezoStage";
				request.MethodName = "IsEnabled_GET";
				CallParameters parameters = new CallParameters();
				request.Parameters = parameters;

				CallResponse response = applicationClient.PerformCall(request);
				return (bool)response.Result.Value;
			}
		}

		/// <summary>
		/// Each read asks the remote object again, so two reads during a move can return different
		/// positions.
		/// </summary>
		public StagePosition Position
		{
			get
			{
				CallRequest request = new CallRequest();
				request.ObjectId = "TemMicroscope.Specimen.PiezoStage";
				request.MethodName = "Position_GET";
				CallParameters parameters = new CallParameters();
				request.Parameters = parameters;

				CallResponse response = applicationClient.PerformCall(request);
				return (StagePosition)response.Result.Value;
			}
		}

		/// <summary>
		/// Reads the velocity back from the remote object; the value last passed to StartJogging is
		/// not kept locally.
		/// </summary>
		public StageVelocity JoggingVelocity
		{
			get
			{
				CallRequest request = new CallRequest();
				request.ObjectId = "TemMicroscope.Specimen.PiezoStage";
				request.MethodName = "JoggingVelocity_GET";
				CallParameters parameters = new CallParameters();
				request.Parameters = parameters;

				CallResponse response = applicationClient.PerformCall(request);
				return (StageVelocity)response.Result.Value;
			}
		}

		/// <summary>
		/// Polling this getter costs one remote call per read.
		/// </summary>
		public bool IsMoving
		{
			get
			{
				CallRequest request = new CallRequest();
				request.ObjectId = "TemMicroscope.Specimen.PiezoStage";
				request.MethodName = "IsMoving_GET";
				CallParameters parameters = new CallParameters();
				request.Parameters = parameters;

				CallResponse response = applicationClient.PerformCall(request);
				return (bool)response.Result.Value;
			}
		}


		/// <summary>
		/// The Id set here is the same string every member uses as ObjectId; the object registers
		/// itself under it and has no children to build.
		/// </summary>
		internal PiezoStage(TemMicroscopeClient applicationClient)
		{
			Id = "TemMicroscope.Specimen.PiezoStage";
			this.applicationClient = applicationClient;
			this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);

		}
	}
}
