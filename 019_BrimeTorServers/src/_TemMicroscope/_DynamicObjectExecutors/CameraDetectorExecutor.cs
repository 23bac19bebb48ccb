/*
 * Routes remote calls on a camera detector to its implementation object. The constructor registers
 * this object under a fixed Id, creates the implementation with the server's context, and
 * registers ten signatures. Each signature takes only a detector handle and is mapped by a lambda
 * to a private wrapper. The Insert and Retract wrappers return a Void result, while the getters
 * cast the handle from index 0, call the implementation and tag its return value with a string,
 * bool or structure data type.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    class CameraDetectorExecutor	: TemMicroscope.ApplicationServerObjectBase
	{ 
		/// <summary>
		/// Assigned once in the constructor and given the server's context before any method
		/// signature is registered.
		/// </summary>
		readonly CameraDetectorExecutorImplementation implementation;
		
		public CameraDetectorExecutor(TemMicroscopeServer applicationServer)
		{
			Id = "TemMicroscope.DynamicObjects.CameraDetector";
			applicationServer.ObjectRegistrar.RegisterObject(Id, this);
			implementation=new CameraDetectorExecutorImplementation();
			implementation.ServerContext= applicationServer.Context;
			{ 
			// Insert and Retract are registered under plain names, unlike the property-style names
			// ending in _GET. Their signatures carry only the handle, so their wrappers read just
			// index 0.
			MethodSignature methodSignature= new MethodSignature("Insert",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"CameraDetector")});
			methodRegistrar.RegisterMethod(methodSignature, p =>Insert_0(p));
			}
			
			{ 
			MethodSignature methodSignature= new MethodSignature("Retract",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"CameraDetector")});
			methodRegistrar.RegisterMethod(methodSignature, p =>Retract_1(p));
			}
			
			{ 
			MethodSignature methodSignature= new MethodSignature("Name_GET",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"CameraDetector")});
			methodRegistrar.RegisterMethod(methodSignature, p =>Name_GET(p));
			}
			
			{ 
			MethodSignature methodSignature= new MethodSignature("DisplayName_GET",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"CameraDetector")});
			methodRegistrar.RegisterMethod(methodSignature, p =>DisplayName_GET(p));
			}
			
			{ 
			MethodSignature methodSignature= new MethodSignature("InsertionState_GET",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"CameraDetector")});
			methodRegistrar.RegisterMethod(methodSignature, p =>InsertionState_GET(p));
			}
			
			{ 
			MethodSignature methodSignature= new MethodSignature("IsInsertable_GET",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"CameraDetector")});
			methodRegistrar.RegisterMethod(methodSignature, p =>IsInsertable_GET(p));
			}
			
			{ 
			MethodSignature methodSignature= new MethodSignature("IsDoseSensitive_GET",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"CameraDetector")});
			methodRegistrar.RegisterMethod(methodSignature, p =>IsDoseSensitive_GET(p));
			}
			
			{ 
			MethodSignature methodSignature= new MethodSignature("IsOperational_GET",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"CameraDetector")});
			methodRegistrar.RegisterMethod(methodSignature, p =>IsOperational_GET(p));
			}
			
			{ 
			MethodSignature methodSignature= new MethodSignature("PixelSize_GET",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"CameraDetector")});
			methodRegistrar.RegisterMethod(methodSignature, p =>PixelSize_GET(p));
			}
			
			{ 
			MethodSignature methodSignature= new MethodSignature("ExposureTimeLimits_GET",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"CameraDetector")});
			methodRegistrar.RegisterMethod(methodSignature, p =>ExposureTimeLimits_GET(p));
			}
			
		}
		
		CallResult Insert_0(CallParameters parameters)
		{
			// resultValue stays null because the implementation call returns nothing to pass back,
			// and the Void type tells the caller that no value follows.
			object resultValue = null;
			implementation.Insert((CameraDetectorHandle)parameters.GetValue(0));
			var result = new CallResult(DataType.Void, resultValue);
			return result;
		}
		
		CallResult Retract_1(CallParameters parameters)
		{
			object resultValue = null;
			// An exception thrown inside Retract propagates out of this wrapper, because nothing
			// here catches it and no CallResult is built in that case.
			implementation.Retract((CameraDetectorHandle)parameters.GetValue(0));
			var result = new CallResult(DataType.Void, resultValue);
			return result;
		}
		
		CallResult Name_GET(CallParameters parameters)
		{
			var implResult = implementation.Name_GET((CameraDetectorHandle)parameters.GetValue(0));
			// Name and DisplayName are both tagged as String but come from separate implementation
			// calls, so their values can differ.
			var result = new CallResult(DataType.String, implResult);
			return result;
		}
		
		CallResult DisplayName_GET(CallParameters parameters)
		{
			var implResult = implementation.DisplayName_GET((CameraDetectorHandle)parameters.GetValue(0));
			var result = new CallResult(DataType.String, implResult);
			return result;
		}
		
		CallResult InsertionState_GET(CallParameters parameters)
		{
			var implResult = implementation.InsertionState_GET((CameraDetectorHandle)parameters.GetValue(0));
			// The insertion state is tagged with the String data type, so callers must treat it as
			// text.
			var result = new CallResult(DataType.String, implResult);
			return result;
		}
		
		CallResult IsInsertable_GET(CallParameters parameters)
		{
			var implResult = implementation.IsInsertable_GET((CameraDetectorHandle)parameters.GetValue(0));
			// The three Is..._GET wrappers follow this same pattern and tag their results as Bool.
			var result = new CallResult(DataType.Bool, implResult);
			return result;
		}
		
		CallResult IsDoseSensitive_GET(CallParameters parameters)
		{
			var implResult = implementation.IsDoseSensitive_GET((CameraDetectorHandle)parameters.GetValue(0));
			var result = new CallResult(DataType.Bool, implResult);
			return result;
		}
		
		CallResult IsOperational_GET(CallParameters parameters)
		{
			var implResult = implementation.IsOperational_GET((CameraDetectorHandle)parameters.GetValue(0));
			var result = new CallResult(DataType.Bool, implResult);
			return result;
		}
		
		CallResult PixelSize_GET(CallParameters parameters)
		{
			var implResult = implementation.PixelSize_GET((CameraDetectorHandle)parameters.GetValue(0));
			// Pixel size is tagged with the structure type named Point, so it travels as a
			// structure rather than as a single number.
			var result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId,"Point"), implResult);
			return result;
		}
		
		CallResult ExposureTimeLimits_GET(CallParameters parameters)
		{
			var implResult = implementation.ExposureTimeLimits_GET((CameraDetectorHandle)parameters.GetValue(0));
			// Exposure time limits use the same Limits structure type that the bi-prism executors
			// return for their limits.
			var result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId,"Limits"), implResult);
			return result;
		}
	}
}
