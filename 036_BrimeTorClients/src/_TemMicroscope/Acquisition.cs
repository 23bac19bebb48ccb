/*
 * Exposes the microscope's image and data acquisition operations on the client side by turning
 * each method into a remote call. The constructor registers the object with the client's
 * ObjectRegistrar under its Id. Every method builds a CallRequest addressed to that same object id
 * and fills a CallParameters list with typed values. It hands the request to PerformCall on the
 * shared client and then casts the returned result value. Single-image methods cast the value
 * directly, list-returning methods unwrap it through IListWrapper, and AcquireStemData ignores the
 * response entirely.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients._TemMicroscope
{
    /// <summary>
    /// Holds no state beyond what the constructor sets, and all real acquisition work happens
    /// behind PerformCall.
    /// </summary>
    internal class Acquisition : ApplicationClientObjectBase, IStreamEngine, IAcquisition
    {
        /// <summary>
        /// The client must be non-null with its ObjectRegistrar in place, since both are used at
        /// once and a null in either throws NullReferenceException here.
        /// </summary>
        internal Acquisition(TemMicroscopeClient applicationClient)
        {
            this.Id = "TemMicroscope.Acquisition";
            this.applicationClient = applicationClient;
            // Id is assigned before this call because registration is keyed by it. Each request
            // below repeats the same text as a separate literal, so the registered id and the call
            // target only stay together if all of them are changed at once.
            this.applicationClient.ObjectRegistrar.RegisterObject(this.Id, this);
        }
        public AdornedImage AcquireStemImage(string scanningDetector, Int32 size, Double dwellTime)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.Acquisition";
            request.MethodName = "AcquireStemImage";
            CallParameters parameters = new CallParameters();
            // Parameters carry a type tag and a value but no name, so their order is what lines
            // them up: detector, then size, then dwell time.
            parameters.AddParameter(DataType.String, scanningDetector);
            parameters.AddParameter(DataType.Int32, size);
            parameters.AddParameter(DataType.Double, dwellTime);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            // The cast has no type test in front of it, so a result value of any other type throws
            // InvalidCastException here.
            return (AdornedImage)response.Result.Value;
        }
        public List<AdornedImage> AcquireStemImages(List<string> scanningDetectors, Int32 size, Double dwellTime)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.Acquisition";
            request.MethodName = "AcquireStemImages";
            CallParameters parameters = new CallParameters();
            // The whole list travels as one parameter, declared as a list whose element type is
            // String. For example, three detector names become a single wrapped parameter, not
            // three.
            ListStringWrapper detectorsWrapper = new ListStringWrapper(scanningDetectors);
            parameters.AddParameter(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), detectorsWrapper);
            parameters.AddParameter(DataType.Int32, size);
            parameters.AddParameter(DataType.Double, dwellTime);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            // The result is read as an IListWrapper and the GetItems output is cast to a list. The
            // ?. turns a null result value into a null return instead of a throw, while a non-null
            // value that is not a wrapper throws at the cast.
            return (List<AdornedImage>)((IListWrapper)response.Result.Value)?.GetItems();
        }
        public List<AdornedImage> AcquireStemSegmentImages(List<DetectorSegment> detectorSegments, Int32 size, Double dwellTime)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.Acquisition";
            request.MethodName = "AcquireStemSegmentImages";
            CallParameters parameters = new CallParameters();
            ListDetectorSegmentWrapper segmentsWrapper = new ListDetectorSegmentWrapper(detectorSegments);
            // Each segment is typed as a dynamic object handle named DetectorSegment, nested
            // inside the list type, rather than as a string like the detector names above.
            parameters.AddParameter(new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")), segmentsWrapper);
            parameters.AddParameter(DataType.Int32, size);
            parameters.AddParameter(DataType.Double, dwellTime);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (List<AdornedImage>)((IListWrapper)response.Result.Value)?.GetItems();
        }
        public List<AdornedImage> AcquireStemImagesAdvanced(StemAcquisitionSettings settings)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.Acquisition";
            request.MethodName = "AcquireStemImagesAdvanced";
            CallParameters parameters = new CallParameters();
            // The settings object goes as a single structure parameter tagged with its type name
            // as text, the same name as the settings class.
            parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "StemAcquisitionSettings"), settings);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (List<AdornedImage>)((IListWrapper)response.Result.Value)?.GetItems();
        }
        public AdornedImage AcquireCameraImage(string cameraDetector, Int32 size, Double exposureTime)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.Acquisition";
            request.MethodName = "AcquireCameraImage";
            CallParameters parameters = new CallParameters();
            parameters.AddParameter(DataType.String, cameraDetector);
            parameters.AddParameter(DataType.Int32, size);
            parameters.AddParameter(DataType.Double, exposureTime);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (AdornedImage)response.Result.Value;
        }
        public AdornedImage AcquireCameraImageAdvanced(CameraAcquisitionSettings settings)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.Acquisition";
            request.MethodName = "AcquireCameraImageAdvanced";
            CallParameters parameters = new CallParameters();
            parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "CameraAcquisitionSettings"), settings);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (AdornedImage)response.Result.Value;
        }
        public List<AdornedImage> AcquireCameraSeries(string cameraDetector, Int32 size, Double exposureTime, Int32 length)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.Acquisition";
            request.MethodName = "AcquireCameraSeries";
            CallParameters parameters = new CallParameters();
            parameters.AddParameter(DataType.String, cameraDetector);
            parameters.AddParameter(DataType.Int32, size);
            parameters.AddParameter(DataType.Double, exposureTime);
            // Length is added last, after the same three values AcquireCameraImage sends. The two
            // requests differ only in method name and this trailing Int32.
            parameters.AddParameter(DataType.Int32, length);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (List<AdornedImage>)((IListWrapper)response.Result.Value)?.GetItems();
        }
        public List<AdornedImage> AcquireCameraSeriesAdvanced(CameraAcquisitionSettings settings, Int32 length)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.Acquisition";
            request.MethodName = "AcquireCameraSeriesAdvanced";
            CallParameters parameters = new CallParameters();
            // Settings come first and length second, mirroring the argument order, because order
            // is the only thing pairing values with their meaning.
            parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "CameraAcquisitionSettings"), settings);
            parameters.AddParameter(DataType.Int32, length);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            return (List<AdornedImage>)((IListWrapper)response.Result.Value)?.GetItems();
        }
        public void AcquireStemData(string cameraDetector, Int32 size, Double dwellTime)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.Acquisition";
            request.MethodName = "AcquireStemData";
            CallParameters parameters = new CallParameters();
            parameters.AddParameter(DataType.String, cameraDetector);
            parameters.AddParameter(DataType.Int32, size);
            parameters.AddParameter(DataType.Double, dwellTime);
            request.Parameters = parameters;
            // The response from PerformCall is not kept, so nothing the server returns reaches the
            // caller.
            this.applicationClient.PerformCall(request);
        }
    } // class Acquisition
} // namespace BrimeTor.Clients._TemMicroscope
