/*
 * Forwards specimen stage commands and queries to the remote object TemMicroscope.Specimen.Stage
 * through the client's PerformCall. Each member packs its arguments into CallParameters in
 * signature order, with structures tagged by their type names and strings sent as plain strings.
 * It then either ignores the response or casts Result.Value to the return type. Position and
 * motion are never kept here, so each property read is a separate remote call.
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
	internal class Stage : ApplicationClientObjectBase, IStreamEngine, IStage
	{
		/// <summary>
		/// Sends the target as a StagePosition structure; AbsoluteMoveSafe below builds the same
		/// request under a different method name, so any difference between the two lies on the
		/// remote side.
		/// </summary>
		public void AbsoluteMove(StagePosition position)
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.Stage";
			request.MethodName = "AbsoluteMove";
			CallParameters parameters = new CallParameters();
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "StagePosition"), position);
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		public void AbsoluteMoveSafe(StagePosition position)
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.Stage";
			request.MethodName = "AbsoluteMoveSafe";
			CallParameters parameters = new CallParameters();
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "StagePosition"), position);
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		/// <summary>
		/// The relative pair mirrors the absolute pair: the requests are identical apart from the
		/// method name, RelativeMove or RelativeMoveSafe.
		/// </summary>
		public void RelativeMove(StagePosition relativePosition)
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.Stage";
			request.MethodName = "RelativeMove";
			CallParameters parameters = new CallParameters();
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "StagePosition"), relativePosition);
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		public void RelativeMoveSafe(StagePosition relativePosition)
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.Stage";
			request.MethodName = "RelativeMoveSafe";
			CallParameters parameters = new CallParameters();
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "StagePosition"), relativePosition);
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		/// <summary>
		/// Returns the holder type string as the remote call gives it; a null result stays null
		/// because a reference cast of null succeeds.
		/// </summary>
		public string GetHolderType()
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.Stage";
			request.MethodName = "GetHolderType";
			CallParameters parameters = new CallParameters();
			request.Parameters = parameters;

			CallResponse response = applicationClient.PerformCall(request);
			return (string)response.Result.Value;
		}

		/// <summary>
		/// The axis string goes to the remote side unchecked, and a result of any type other than
		/// Limits makes the cast throw InvalidCastException.
		/// </summary>
		public Limits GetAxisLimits(string axis)
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.Stage";
			request.MethodName = "GetAxisLimits";
			CallParameters parameters = new CallParameters();
			parameters.AddParameter(DataType.String, axis);
			request.Parameters = parameters;

			CallResponse response = applicationClient.PerformCall(request);
			return (Limits)response.Result.Value;
		}

		/// <summary>
		/// Jogging is started and ended by two separate calls: StartJogging with a velocity
		/// structure and StopJogging with no parameters.
		/// </summary>
		public void StartJogging(StageVelocity joggingVelocity)
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.Stage";
			request.MethodName = "StartJogging";
			CallParameters parameters = new CallParameters();
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "StageVelocity"), joggingVelocity);
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		public void StopJogging()
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.Stage";
			request.MethodName = "StopJogging";
			CallParameters parameters = new CallParameters();
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		/// <summary>
		/// Parameters are added as point, detector name, then settings, matching the signature; the
		/// image point is a Point structure and the detector is a plain string.
		/// </summary>
		public void MoveToPixel(Point imagePoint, string detector, MoveToPixelSettings settings)
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.Stage";
			request.MethodName = "MoveToPixel";
			CallParameters parameters = new CallParameters();
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), imagePoint);
			parameters.AddParameter(DataType.String, detector);
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "MoveToPixelSettings"), settings);
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		/// <summary>
		/// Shares the MoveToPixel method name with the overload above but omits the settings
		/// structure, so the request carries two parameters instead of three.
		/// </summary>
		public void MoveToPixel(Point imagePoint, string detector)
		{
			CallRequest request = new CallRequest();
			request.ObjectId = "TemMicroscope.Specimen.Stage";
			request.MethodName = "MoveToPixel";
			CallParameters parameters = new CallParameters();
			parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), imagePoint);
			parameters.AddParameter(DataType.String, detector);
			request.Parameters = parameters;

			applicationClient.PerformCall(request);
		}

		/// <summary>
		/// Unboxing Result.Value to bool throws NullReferenceException on a null result and
		/// InvalidCastException on a non-bool one.
		/// </summary>
		public bool IsEnabled
		{
			get
			{
				CallRequest request = new CallRequest();
				request.ObjectId = "TemMicroscope.Specimen.Stage";
				request.MethodName = "IsEnabled_GET";
				CallParameters parameters = new CallParameters();
				request.Parameters = parameters;

				CallResponse response = applicationClient.PerformCall(request);
				return (bool)response.Result.Value;
			}
		}

		/// <summary>
		/// Fetched anew on each read, so a caller that needs one consistent position during a move
		/// should read it once and keep the returned value.
		/// </summary>
		public StagePosition Position
		{
			get
			{
				CallRequest request = new CallRequest();
				request.ObjectId = "TemMicroscope.Specimen.Stage";
				request.MethodName = "Position_GET";
				CallParameters parameters = new CallParameters();
				request.Parameters = parameters;

				CallResponse response = applicationClient.PerformCall(request);
				return (StagePosition)response.Result.Value;
			}
		}

		/// <summary>
		/// Each read is one remote call, so polling this in a loop issues one request per
		/// iteration.
		/// </summary>
		public bool IsMoving
		{
			get
			{
				CallRequest request = new CallRequest();
				request.ObjectId = "TemMicroscope.Specimen.Stage";
				request.MethodName = "IsMoving_GET";
				CallParameters parameters = new CallParameters();
				request.Parameters = parameters;

				CallResponse response = applicationClient.PerformCall(request);
				return (bool)response.Result.Value;
			}
		}


		/// <summary>
		/// Registers under the same id string the members use as ObjectId; no child objects are
		/// created.
		/// </summary>
		internal Stage(TemMicroscopeClient applicationClient)
		{
			Id = "TemMicroscope.Specimen.Stage";
			this.applicationClient = applicationClient;
			this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);

		}
	}
}
