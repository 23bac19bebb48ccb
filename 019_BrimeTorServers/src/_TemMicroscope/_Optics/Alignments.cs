/*
 * Publishes optics alignment parameters under a fixed id with five remote methods: read one value
 * or a list of values for a parameter, write one Variant or a list of Variants, and list the
 * available parameters. Each handler casts the untyped CallParameters to the argument types
 * declared in its signature, calls AlignmentsImplementation, and wraps the outcome in a
 * CallResult. List results go through wrapper types so they match the declared list types. The
 * list argument of WriteParameterList is unwrapped from IListWrapper before use. Both write
 * methods return Void with a null payload.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class Alignments : ApplicationServerObjectBase, IStreamEngine
    {
        private readonly AlignmentsImplementation implementation;

        public Alignments(TemMicroscopeServer applicationServer)
        {
            Id = "TemMicroscope.Optics.Alignments";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);

            implementation = new AlignmentsImplementation();
            implementation.ServerContext = applicationServer.Context;

            // ReadParameter and ReadParameterList take the same single OpticsAlignmentParameter
            // argument; their handlers differ only in returning one Variant or a list of Variants.
            var methodSignature = new Presentation.CSharp.MethodSignature("ReadParameter",
                new List<DataTypeDefinition> { new DataTypeDefinition(DataType.StructurePrimaryId, "OpticsAlignmentParameter") });
            methodRegistrar.RegisterMethod(methodSignature, p => ReadParameter_0(p));

            methodSignature = new Presentation.CSharp.MethodSignature("ReadParameterList", new List<DataTypeDefinition>
                {
                    new DataTypeDefinition(DataType.StructurePrimaryId, "OpticsAlignmentParameter")
                });
            methodRegistrar.RegisterMethod(methodSignature, p => ReadParameterList_1(p));

            methodSignature = new Presentation.CSharp.MethodSignature("WriteParameter", new List<DataTypeDefinition>
                {
                    new DataTypeDefinition(DataType.StructurePrimaryId, "OpticsAlignmentParameter"), new DataTypeDefinition(DataType.StructurePrimaryId, "Variant")
                });
            methodRegistrar.RegisterMethod(methodSignature, p => WriteParameter_2(p));

            // The second argument is declared as a list of Variant structures, and
            // WriteParameterList_3 casts its items to List<Variant>.
            methodSignature = new Presentation.CSharp.MethodSignature("WriteParameterList", new List<DataTypeDefinition>
                {
                    new DataTypeDefinition(DataType.StructurePrimaryId, "OpticsAlignmentParameter"), new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "Variant"))
                });
            methodRegistrar.RegisterMethod(methodSignature, p => WriteParameterList_3(p));

            methodSignature = new Presentation.CSharp.MethodSignature("GetAvailableParameters", new List<DataTypeDefinition> {});
            methodRegistrar.RegisterMethod(methodSignature, p => GetAvailableParameters_4(p));
        }

        /// <summary>
        /// The numeric suffixes only tell the handlers apart; callers use the plain names given in
        /// the signatures.
        /// </summary>
        private CallResult ReadParameter_0(CallParameters parameters)
        {
            object result1 = null;
            // If the argument at index 0 is not an OpticsAlignmentParameter, the cast throws
            // InvalidCastException, and that exception leaves the handler.
            result1 = implementation.ReadParameter((OpticsAlignmentParameter)parameters.GetValue(0));
            var returnResult = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Variant"), result1);
            
            return returnResult;
        }

        private CallResult ReadParameterList_1(CallParameters parameters)
        {
            object result1 = null;
            result1 = implementation.ReadParameterList((OpticsAlignmentParameter)parameters.GetValue(0));

            // The raw result is wrapped so it can be returned under the declared list-of-Variant
            // type.
            var resultData = new ListVariantWrapper(result1);
            var returnResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "Variant")), resultData);

            return returnResult;
        }

        private CallResult WriteParameter_2(CallParameters parameters)
        {
            object resultData = null;
            implementation.WriteParameter((OpticsAlignmentParameter)parameters.GetValue(0), (Variant)parameters.GetValue(1));
            var returnResult = new CallResult(DataType.Void, resultData);
            
            return returnResult;
        }

        private CallResult WriteParameterList_3(CallParameters parameters)
        {
            object resultData = null;
            // If the argument at index 1 is null, the ?. operator yields null, and the
            // implementation receives a null list. If its items are not a List<Variant>, the cast
            // throws.
            implementation.WriteParameterList((OpticsAlignmentParameter)parameters.GetValue(0), (((List<Variant>)((IListWrapper)parameters.GetValue(1))?.GetItems())));
            var returnResult = new CallResult(DataType.Void, resultData);
            
            return returnResult;
        }

        private CallResult GetAvailableParameters_4(CallParameters parameters)
        {
            object result1 = null;
            result1 = implementation.GetAvailableParameters();

            // The available parameters are wrapped the same way, and their declared element type
            // is the OpticsAlignmentParameter structure.
            var resultData = new ListOpticsAlignmentParameterWrapper(result1);
            var returnResult = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "OpticsAlignmentParameter")), resultData);

            return returnResult;
        }
    }
}
