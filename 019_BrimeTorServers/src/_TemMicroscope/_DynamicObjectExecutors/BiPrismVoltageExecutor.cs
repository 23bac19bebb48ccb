/*
 * Makes bi-prism voltage readable and settable through named remote methods. The constructor
 * registers this object by Id, builds the implementation with the server's context, and maps the
 * Value_GET, Value_SET and Limits_GET signatures to private wrappers. Each wrapper casts
 * positional parameters, delegates to the implementation and wraps the outcome in a CallResult.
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
    class BiPrismVoltageExecutor	: TemMicroscope.ApplicationServerObjectBase
	{ 
		readonly BiPrismVoltageExecutorImplementation implementation;
		
		public BiPrismVoltageExecutor(TemMicroscopeServer applicationServer)
		{
			Id = "TemMicroscope.DynamicObjects.BiPrismVoltage";
			applicationServer.ObjectRegistrar.RegisterObject(Id, this);
			implementation=new BiPrismVoltageExecutorImplementation();
			implementation.ServerContext= applicationServer.Context;
			{ 
			// Every signature names the handle type BiPrismVoltage, which matches the cast to
			// BiPrismVoltageHandle in each wrapper.
			MethodSignature methodSignature= new MethodSignature("Value_GET",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"BiPrismVoltage")});
			methodRegistrar.RegisterMethod(methodSignature, p =>Value_GET(p));
			}
			
			{ 
			// Value_SET takes a second Double parameter after the handle, and the wrapper reads it
			// as index 1.
			MethodSignature methodSignature= new MethodSignature("Value_SET",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"BiPrismVoltage"),DataType.Double});
			methodRegistrar.RegisterMethod(methodSignature, p =>Value_SET(p));
			}
			
			{ 
			MethodSignature methodSignature= new MethodSignature("Limits_GET",new List<DataTypeDefinition>{new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId,"BiPrismVoltage")});
			methodRegistrar.RegisterMethod(methodSignature, p =>Limits_GET(p));
			}
			
		}
		
		CallResult Value_GET(CallParameters parameters)
		{
			var implResult = implementation.Value_GET((BiPrismVoltageHandle)parameters.GetValue(0));
			var result = new CallResult(DataType.Double, implResult);
			return result;
		}
		
		CallResult Value_SET(CallParameters parameters)
		{
			// A setter has no value to return, so the CallResult carries the Void type with a null
			// value.
			implementation.Value_SET((BiPrismVoltageHandle)parameters.GetValue(0),(Double)parameters.GetValue(1));
			var result = new CallResult(DataType.Void, null);
			return result;
		}
		
		CallResult Limits_GET(CallParameters parameters)
		{
			var implResult = implementation.Limits_GET((BiPrismVoltageHandle)parameters.GetValue(0));
			var result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId,"Limits"), implResult);
			return result;
		}
	}
}
