/*
 * Exposes microscope image acquisition as named remote methods. The constructor registers the
 * object under a fixed id, creates an AcquisitionImplementation bound to the server context, and
 * registers nine method signatures, each routed by a delegate to one private wrapper. A wrapper
 * unpacks CallParameters by position and casts each value to the type its signature declares. It
 * then calls the matching implementation method and packs the return into a CallResult typed as a
 * single AdornedImage, a list of AdornedImage, or Void. A signature's parameter order and its
 * wrapper's GetValue indices must stay in step, because nothing else links them.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using System;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope
{
    /// <summary>
    /// Server-side object registered by Id. The applicationServer and methodRegistrar used in the
    /// constructor are not declared here and come from the base class.
    /// </summary>
    class Acquisition : BrimeTor.Servers.TemMicroscope.ApplicationServerObjectBase, BrimeTor.Orc.Interfaces.CSharp.IStreamEngine
    {
        /// <summary>
        /// Does the acquisition work, while the wrappers only translate parameters and results
        /// around it. It is assigned in the constructor before any method is registered.
        /// </summary>
        private readonly AcquisitionImplementation implementation;

        /// <summary>
        /// Constructor
        /// 
        /// Registers method signatures to the method registrar.
        /// </summary>
        /// <param name="applicationServer">the parent <see cref="TemMicroscopeServer"/></param>
        public Acquisition(TemMicroscopeServer applicationServer)
        {
            // The Id is set before RegisterObject, which receives it as the key the object is
            // registered under. Changing the text changes that key.
            this.Id = "TemMicroscope.Acquisition";
            this.applicationServer = applicationServer;
            this.applicationServer.ObjectRegistrar.RegisterObject(this.Id, this);
            
            // the actual implementation
            this.implementation = new AcquisitionImplementation();
            // The server context is handed over here, before any method is registered, so every
            // wrapper call reaches an implementation that already has its context.
            this.implementation.ServerContext = applicationServer.Context;

            MethodSignature signature;

            // Each signature pairs a method name with an ordered list of parameter types. The
            // wrapper reads GetValue(0), (1) and (2) in this order, here string, Int32 and Double.
            signature = new MethodSignature("AcquireStemImage", new List<DataTypeDefinition> {
            DataType.String,
            DataType.Int32,
            DataType.Double});
            this.methodRegistrar.RegisterMethod(signature, delegate(CallParameters p) { return this.AcquireStemImage_0(p); });
            // Parameter 0 is a list of strings. The wrapper receives it as an IListWrapper and
            // casts its items to List<string>.
            signature = new MethodSignature("AcquireStemImages", new List<DataTypeDefinition> {
            new DataTypeDefinition(DataType.ListPrimaryId, DataType.String),
            DataType.Int32,
            DataType.Double});
            this.methodRegistrar.RegisterMethod(signature, delegate(CallParameters p) { return this.AcquireStemImages_1(p); });
            // Parameter 0 is a list of dynamic object handles of kind DetectorSegment, which the
            // wrapper casts to List<DetectorSegmentHandle>.
            signature = new MethodSignature("AcquireStemSegmentImages", new List<DataTypeDefinition> {
            new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")),
            DataType.Int32,
            DataType.Double});
            this.methodRegistrar.RegisterMethod(signature, delegate(CallParameters p) { return this.AcquireStemSegmentImages_2(p); });
            // A single structure parameter replaces the separate values of the basic STEM
            // signature.
            signature = new MethodSignature("AcquireStemImagesAdvanced", new List<DataTypeDefinition> {
            new DataTypeDefinition(DataType.StructurePrimaryId, "StemAcquisitionSettings")});
            this.methodRegistrar.RegisterMethod(signature, delegate(CallParameters p) { return this.AcquireStemImagesAdvanced_3(p); });
            signature = new MethodSignature("AcquireCameraImage", new List<DataTypeDefinition> {
            DataType.String,
            DataType.Int32,
            DataType.Double});
            this.methodRegistrar.RegisterMethod(signature, delegate(CallParameters p) { return this.AcquireCameraImage_4(p); });
            signature = new MethodSignature("AcquireCameraImageAdvanced", new List<DataTypeDefinition> {
            new DataTypeDefinition(DataType.StructurePrimaryId, "CameraAcquisitionSettings")});
            this.methodRegistrar.RegisterMethod(signature, delegate(CallParameters p) { return this.AcquireCameraImageAdvanced_5(p); });
            // Same three leading types as AcquireCameraImage, plus a fourth Int32 that the wrapper
            // reads as GetValue(3).
            signature = new MethodSignature("AcquireCameraSeries", new List<DataTypeDefinition> {
            DataType.String,
            DataType.Int32,
            DataType.Double,
            DataType.Int32});
            this.methodRegistrar.RegisterMethod(signature, delegate(CallParameters p) { return this.AcquireCameraSeries_6(p); });
            signature = new MethodSignature("AcquireCameraSeriesAdvanced", new List<DataTypeDefinition> {
            new DataTypeDefinition(DataType.StructurePrimaryId, "CameraAcquisitionSettings"),
            DataType.Int32});
            this.methodRegistrar.RegisterMethod(signature, delegate(CallParameters p) { return this.AcquireCameraSeriesAdvanced_7(p); });
            signature = new MethodSignature("AcquireStemData", new List<DataTypeDefinition> {
            DataType.String,
            DataType.Int32,
            DataType.Double});
            this.methodRegistrar.RegisterMethod(signature, delegate(CallParameters p) { return this.AcquireStemData_8(p); });
        }

        private BrimeTor.Orc.Interfaces.CSharp.CallResult AcquireStemImage_0(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
        {
            object result = null;
            
            // (int) and (double) here unbox the object returned by GetValue, so the boxed value
            // must be exactly that type. A boxed long or float throws InvalidCastException instead
            // of converting.
            result = this.implementation.AcquireStemImage((string)parameters.GetValue(0), (int)parameters.GetValue(1), (double)parameters.GetValue(2));

            // A single-image result is declared as an AdornedImage structure and passed through
            // unwrapped, unlike list results, which are wrapped first.
            BrimeTor.Orc.Interfaces.CSharp.CallResult final_result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage"), result);
            return final_result;
        }
    
        private BrimeTor.Orc.Interfaces.CSharp.CallResult AcquireStemImages_1(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
        {
            object result = null;
            
            // The null-conditional call lets a null list parameter reach the implementation as
            // null instead of throwing here. A non-null wrapper whose items are not a List<string>
            // throws InvalidCastException.
            result = this.implementation.AcquireStemImages(
                    (List<string>)((BrimeTor.Serialization.CSharp.IListWrapper)parameters.GetValue(0))?.GetItems(), (int)parameters.GetValue(1), (double)parameters.GetValue(2));

            // List results are put in a ListAdornedImageWrapper before going into the CallResult,
            // whose type definition names a list of AdornedImage structures.
            BrimeTor.Libraries.TemMicroscope.ListAdornedImageWrapper entityContainer = new BrimeTor.Libraries.TemMicroscope.ListAdornedImageWrapper(result);
            BrimeTor.Orc.Interfaces.CSharp.CallResult final_result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage")), entityContainer);
            return final_result;
        }
    
        private BrimeTor.Orc.Interfaces.CSharp.CallResult AcquireStemSegmentImages_2(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
        {
            object result = null;
            
            // Same null handling as AcquireStemImages_1, but the items must be a
            // List<DetectorSegmentHandle>.
            result = this.implementation.AcquireStemSegmentImages(
                    (List<DetectorSegmentHandle>)((BrimeTor.Serialization.CSharp.IListWrapper)parameters.GetValue(0))?.GetItems(), (int)parameters.GetValue(1), (double)parameters.GetValue(2));

            BrimeTor.Libraries.TemMicroscope.ListAdornedImageWrapper entityContainer = new BrimeTor.Libraries.TemMicroscope.ListAdornedImageWrapper(result);
            BrimeTor.Orc.Interfaces.CSharp.CallResult final_result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage")), entityContainer);
            return final_result;
        }
    
        private BrimeTor.Orc.Interfaces.CSharp.CallResult AcquireStemImagesAdvanced_3(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
        {
            object result = null;
            
            // A reference cast, so a null parameter passes through as null, and an object of
            // another type throws InvalidCastException.
            result = this.implementation.AcquireStemImagesAdvanced((StemAcquisitionSettings)parameters.GetValue(0));

            BrimeTor.Libraries.TemMicroscope.ListAdornedImageWrapper entityContainer = new BrimeTor.Libraries.TemMicroscope.ListAdornedImageWrapper(result);
            BrimeTor.Orc.Interfaces.CSharp.CallResult final_result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage")), entityContainer);
            return final_result;
        }
    
        private BrimeTor.Orc.Interfaces.CSharp.CallResult AcquireCameraImage_4(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
        {
            object result = null;
            
            result = this.implementation.AcquireCameraImage((string)parameters.GetValue(0), (int)parameters.GetValue(1), (double)parameters.GetValue(2));

            BrimeTor.Orc.Interfaces.CSharp.CallResult final_result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage"), result);
            return final_result;
        }
    
        private BrimeTor.Orc.Interfaces.CSharp.CallResult AcquireCameraImageAdvanced_5(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
        {
            object result = null;
            
            result = this.implementation.AcquireCameraImageAdvanced((CameraAcquisitionSettings)parameters.GetValue(0));

            BrimeTor.Orc.Interfaces.CSharp.CallResult final_result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage"), result);
            return final_result;
        }
    
        private BrimeTor.Orc.Interfaces.CSharp.CallResult AcquireCameraSeries_6(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
        {
            object result = null;
            
            // Index 3 reads the extra Int32 that only the series signature declares. It must stay
            // fourth in the registered list.
            result = this.implementation.AcquireCameraSeries((string)parameters.GetValue(0), (int)parameters.GetValue(1), (double)parameters.GetValue(2), (int)parameters.GetValue(3));

            BrimeTor.Libraries.TemMicroscope.ListAdornedImageWrapper entityContainer = new BrimeTor.Libraries.TemMicroscope.ListAdornedImageWrapper(result);
            BrimeTor.Orc.Interfaces.CSharp.CallResult final_result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage")), entityContainer);
            return final_result;
        }
    
        private BrimeTor.Orc.Interfaces.CSharp.CallResult AcquireCameraSeriesAdvanced_7(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
        {
            object result = null;
            
            // The settings structure is at index 0 and the extra Int32 is at index 1, matching the
            // two-entry signature registered for AcquireCameraSeriesAdvanced.
            result = this.implementation.AcquireCameraSeriesAdvanced((CameraAcquisitionSettings)parameters.GetValue(0), (int)parameters.GetValue(1));

            BrimeTor.Libraries.TemMicroscope.ListAdornedImageWrapper entityContainer = new BrimeTor.Libraries.TemMicroscope.ListAdornedImageWrapper(result);
            BrimeTor.Orc.Interfaces.CSharp.CallResult final_result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage")), entityContainer);
            return final_result;
        }
    
        private BrimeTor.Orc.Interfaces.CSharp.CallResult AcquireStemData_8(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
        {
            object result = null;
            
            // No value comes back from the implementation, so result stays null and the CallResult
            // is typed Void.
            this.implementation.AcquireStemData((string)parameters.GetValue(0), (int)parameters.GetValue(1), (double)parameters.GetValue(2));

            BrimeTor.Orc.Interfaces.CSharp.CallResult final_result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(DataType.Void, result);
            return final_result;
        }
    
    }
}
