/*
 * Exposes bi-prism rotation to remote callers. The constructor registers this object under a fixed
 * Id, creates the implementation and gives it the server context. It then registers one named
 * signature per operation, each with a lambda that forwards to a private wrapper. Each wrapper
 * unpacks positional parameters, calls the matching implementation method and wraps the outcome in
 * a CallResult tagged with the declared data type.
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
    class BiPrismRotationExecutor	: TemMicroscope.ApplicationServerObjectBase
	{ 
		/// <summary>
		/// Every wrapper below forwards to this object; it is created once in the constructor and
		/// takes its ServerContext from the server passed in.
		/// </summary>
		readonly BiPrismRotationExecutorImplementation implementation;
		
		public BiPrismRotationExecutor(TemMicroscopeServer applicationServer)
		{
			Id = "TemMicroscope.DynamicObjects.BiPrismRotation";
			applicationServer.ObjectRegistrar.RegisterObject(Id, this);
			implementation=new BiPrismRotationExecutorImplementation();
			implementation.ServerContext= applicationServer.Context;
			{ 
			// Each registration sits in its own braces so the local name methodSignature can be
			// reused. The order of the parameter list fixes the indexes the wrapper reads: the
			// handle is index 0 and the double is index 1.
			MethodSignature methodSignature= new MethodSignature("Rotate",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"BiPrismRotation"),DataType.Double});
			methodRegistrar.RegisterMethod(methodSignature, p =>Rotate_0(p));
			}
			
			{ 
			MethodSignature methodSignature= new MethodSignature("IsAvailable_GET",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"BiPrismRotation")});
			methodRegistrar.RegisterMethod(methodSignature, p =>IsAvailable_GET(p));
			}
			
			{ 
			MethodSignature methodSignature= new MethodSignature("Value_GET",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"BiPrismRotation")});
			methodRegistrar.RegisterMethod(methodSignature, p =>Value_GET(p));
			}
			
			{ 
			MethodSignature methodSignature= new MethodSignature("Limits_GET",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"BiPrismRotation")});
			methodRegistrar.RegisterMethod(methodSignature, p =>Limits_GET(p));
			}
			
		}
		
		CallResult Rotate_0(CallParameters parameters)
		{
			object resultValue = null;
			// Both casts are unboxing conversions, so a value at index 1 that is not a boxed
			// double throws InvalidCastException before the implementation runs.
			implementation.Rotate((BiPrismRotationHandle)parameters.GetValue(0),(Double)parameters.GetValue(1));
			var result = new CallResult(DataType.Void, resultValue);
			return result;
		}
		
		CallResult IsAvailable_GET(CallParameters parameters)
		{
			var implResult = implementation.IsAvailable_GET((BiPrismRotationHandle)parameters.GetValue(0));
			var result = new CallResult(DataType.Bool, implResult);
			return result;
		}
		
		CallResult Value_GET(CallParameters parameters)
		{
			var implResult = implementation.Value_GET((BiPrismRotationHandle)parameters.GetValue(0));
			var result = new CallResult(DataType.Double, implResult);
			return result;
		}
		
		CallResult Limits_GET(CallParameters parameters)
		{
			var implResult = implementation.Limits_GET((BiPrismRotationHandle)parameters.GetValue(0));
			// The implementation's value goes back under the structure type named Limits rather
			// than under a primitive type.
			var result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId,"Limits"), implResult);
			return result;
		}
	}
}
