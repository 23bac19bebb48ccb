/*
 * Publishes the specimen stage as a remotely callable object with Id TemMicroscope.Specimen.Stage.
 * The constructor first registers the object under its Id and creates a StageImplementation bound
 * to the server context. It then registers one delegate per remote operation: moves, jogging, the
 * holder and axis queries, two pixel moves and three property readers. Each delegate unpacks
 * positional arguments from the incoming ApiValueCollection, casts them to the expected types,
 * forwards them to the implementation and wraps any result in a CallResult tagged with its
 * declared return type. The parameter list declared in each signature must match that delegate's
 * casts, position by position.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._Specimen
{
    /// <summary>
    /// Holds no stage logic of its own; every registered delegate forwards to the implementation
    /// field.
    /// </summary>
    internal class Stage : ApplicationServerObjectBase, IStreamEngine
    {
        /// <summary>
        /// Created once in the constructor and captured by every delegate registered there, so all
        /// remote calls on this object share one StageImplementation instance.
        /// </summary>
        private readonly StageImplementation implementation;

        public Stage(TemMicroscopeServer applicationServer)
        {
            // Id is assigned first because it is the key passed to RegisterObject two lines below.
            Id = "TemMicroscope.Specimen.Stage";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);

            implementation = new StageImplementation();
            // The context is handed over before any delegate is registered, so no remote call can
            // reach an implementation whose ServerContext was not yet set.
            implementation.ServerContext = applicationServer.Context;

            // Reused for every registration below; each new MethodSignature replaces the previous
            // one only after that one has been handed to RegisterMethod.
            MethodSignature methodSignature;

            //--------------------------------------------------------------
            // Void AbsoluteMove(StagePosition StagePosition)
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "AbsoluteMove", 
                new List<DataTypeDefinition>	
			    { 
                    new DataTypeDefinition(DataType.StructurePrimaryId, "StagePosition") 
			    }
            );
            // Pairs the name AbsoluteMove and its single StagePosition parameter with a delegate.
            // The argument object p is cast to ApiValueCollection, so any other argument object
            // type would throw InvalidCastException.
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    object retVal = null;
                    // Argument 0 is cast to StagePosition, matching the StructurePrimaryId type
                    // named StagePosition in the signature above.
                    implementation.AbsoluteMove(
                        (StagePosition)((ApiValueCollection)p).GetValue(0));
                    // Void operations still return a CallResult, tagged DataType.Void and carrying
                    // the null retVal.
                    CallResult callResult = 
                        new CallResult(DataType.Void, retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // Void AbsoluteMoveSafe(StagePosition StagePosition)
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "AbsoluteMoveSafe", 
                new List<DataTypeDefinition>	
			    { 
                    new DataTypeDefinition(
                        DataType.StructurePrimaryId, "StagePosition") 
			    }
            );
            // Same shape as AbsoluteMove with the same single StagePosition parameter; only the
            // registered name and the implementation method called differ.
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    object retVal = null;
                    implementation.AbsoluteMoveSafe(
                        (StagePosition)((ApiValueCollection)p).GetValue(0));
                    CallResult callResult = 
                        new CallResult(DataType.Void, retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // Void RelativeMove(StagePosition StagePosition)
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "RelativeMove", 
                new List<DataTypeDefinition>	
			    { 
                    new DataTypeDefinition(
                        DataType.StructurePrimaryId, "StagePosition") 
			    }
            );
            // Takes the same single StagePosition argument as the absolute moves and forwards it
            // unchanged to RelativeMove.
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    object retVal = null;
                    implementation.RelativeMove(
                        (StagePosition)((ApiValueCollection)p).GetValue(0));
                    CallResult callResult = 
                        new CallResult(DataType.Void, retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // Void RelativeMoveSafe(StagePosition StagePosition)
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "RelativeMoveSafe", 
                new List<DataTypeDefinition>	
			    { 
                    new DataTypeDefinition(
                        DataType.StructurePrimaryId, "StagePosition") 
			    }
            );
            // Mirrors RelativeMove in signature and delegate, calling RelativeMoveSafe instead.
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    object retVal = null;
                    implementation.RelativeMoveSafe(
                        (StagePosition)((ApiValueCollection)p).GetValue(0));
                    CallResult callResult = 
                        new CallResult(DataType.Void, retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // String GetHolderType()
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "GetHolderType", 
                new List<DataTypeDefinition>	
			    { 
			    }
            );
            // An empty parameter list registers a call that takes no arguments, so this delegate
            // never reads p.
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    object retVal = null;
                    // The string from GetHolderType is returned as-is, tagged DataType.String.
                    retVal = implementation.GetHolderType();
                    CallResult callResult = 
                        new CallResult(DataType.String, retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // Limits GetAxisLimits(String)
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "GetAxisLimits", 
                new List<DataTypeDefinition>	
			    { 
                    DataType.String 
			    }
            );
            // Unlike the move calls, GetAxisLimits takes a plain DataType.String rather than a
            // structure; the string at position 0 goes straight to the implementation.
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    object retVal = null;
                    retVal = implementation.GetAxisLimits(
                        (string)((ApiValueCollection)p).GetValue(0));
                    // The returned object is wrapped without checks and labelled with the Limits
                    // structure type, so the implementation's return value is what callers receive
                    // as Limits.
                    CallResult callResult = 
                        new CallResult(new DataTypeDefinition(
                            DataType.StructurePrimaryId, "Limits"), 
                            retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // Void StartJogging(StageVelocity StageVelocity)
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "StartJogging", 
                new List<DataTypeDefinition>	
			    { 
                    new DataTypeDefinition(DataType.StructurePrimaryId, "StageVelocity") 
			    }
            );
            // StartJogging and StopJogging are separate registrations, and no delegate keeps state
            // between calls, so any pairing of start and stop is left to the implementation.
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    object retVal = null;
                    implementation.StartJogging(
                        (StageVelocity)((ApiValueCollection)p).GetValue(0));
                    CallResult callResult = 
                        new CallResult(DataType.Void, retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // Void StopJogging()
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "StopJogging", 
                new List<DataTypeDefinition>	
			    { 
			    }
            );
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    object retVal = null;
                    implementation.StopJogging();
                    CallResult callResult = 
                        new CallResult(DataType.Void, retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // Void MoveToPixel(Point Point, String, MoveToPixelSettings MoveToPixelSettings)
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "MoveToPixel", 
                new List<DataTypeDefinition>	
			    { 
                    new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), 
                    DataType.String, 
                    new DataTypeDefinition(
                        DataType.StructurePrimaryId, "MoveToPixelSettings") 
			    }
            );
            // First of two MoveToPixel registrations: it takes three arguments, a Point, a String
            // and a MoveToPixelSettings, read from positions 0, 1 and 2.
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    object retVal = null;
                    implementation.MoveToPixel(
                        (Point)((ApiValueCollection)p).GetValue(0), 
                        (string)((ApiValueCollection)p).GetValue(1), 
                        (MoveToPixelSettings)((ApiValueCollection)p).GetValue(2));
                    CallResult callResult = 
                        new CallResult(DataType.Void, retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // Void MoveToPixel(Point Point, String)
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "MoveToPixel", 
                new List<DataTypeDefinition>	
			    { 
                    new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), 
                    DataType.String 
			    }
            );
            // Second MoveToPixel registration under the same name but with only the Point and the
            // String; the two entries differ only in their parameter lists.
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    object retVal = null;
                    implementation.MoveToPixel(
                        (Point)((ApiValueCollection)p).GetValue(0), 
                        (string)((ApiValueCollection)p).GetValue(1));
                    CallResult callResult = 
                        new CallResult(DataType.Void, retVal);
                    return callResult;
                }
            );
        #region Property Accessors

            //--------------------------------------------------------------
            // Boolean IsEnabled
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "IsEnabled_GET", 
                new List<DataTypeDefinition>()
            );
            // Property reads are exposed as methods named with a _GET suffix and an empty
            // parameter list. No setters are registered, so IsEnabled, Position and IsMoving can
            // only be read through this object.
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    // The value is read from the implementation on every call; nothing is cached
                    // in this class.
                    bool retVal = implementation.IsEnabled;
                    CallResult callResult = 
                        new CallResult(DataType.Bool, retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // StagePosition Position
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "Position_GET", 
                new List<DataTypeDefinition>()
            );
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    // The local is typed StagePosition, so the implementation's Position must have
                    // that type at compile time, matching the StagePosition structure tag below.
                    StagePosition retVal = implementation.Position;
                    CallResult callResult = 
                        new CallResult(new DataTypeDefinition(
                            DataType.StructurePrimaryId, "StagePosition"), 
                            retVal);
                    return callResult;
                }
            );

            //--------------------------------------------------------------
            // Boolean IsMoving
            //--------------------------------------------------------------
            methodSignature = new MethodSignature
            (
                "IsMoving_GET", 
                new List<DataTypeDefinition>()
            );
            methodRegistrar.RegisterMethod
            (
                methodSignature, 
                p =>
                {
                    // IsMoving is sampled once per call and returned as DataType.Bool.
                    bool retVal = implementation.IsMoving;
                    CallResult callResult = 
                        new CallResult(DataType.Bool, retVal);
                    return callResult;
                }
            );

        #endregion
        }
    }
}
