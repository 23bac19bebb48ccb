/*
 * Turns a captured MicroscopeImage into a serializable AdornedImage. It copies the pixel bytes out
 * of the capture's RawImage and records its size, encoding number and bit depth. It builds the
 * metadata through IMetadataFactory, which first completes the capture's own metadata object in
 * place and then serializes it. In offline mode the finished image is handed to
 * IAdornedImageOverrider, and the overrider's result is returned instead. Start and end of
 * conversion are written through the performance logger.
 */
using System;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Serialization.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Offline;
using BrimeTor.Servers.Implementation.Metadata;
using Rendario.SharedObjects;
using BrimeTor.Servers.Implementation.Imaging.Offline;
using BrimeTor.Servers.Implementation.Logging;
using RawImage = Rendario.Imaging.RawImage;




namespace BrimeTor.Servers.Implementation.Imaging
{
    public class AdornedImageFactory : IAdornedImageFactory
    {
        /// <summary>
        /// The offline provider is read on every call, so switching offline mode affects the next
        /// conversion.
        /// </summary>
        private readonly IOfflineProvider offlineProvider;
        private readonly IMetadataFactory metadataFactory;
        private readonly IAdornedImageOverrider adornedImageOverrider;
        private readonly IPerformanceLogger performanceLogger;

        public AdornedImageFactory(
            IOfflineProvider offlineProvider,
            IMetadataFactory metadataFactory,
            IAdornedImageOverrider adornedImageOverrider, 
            IPerformanceLogger performanceLogger)
        {
            this.offlineProvider = offlineProvider;
            this.metadataFactory = metadataFactory;
            this.adornedImageOverrider = adornedImageOverrider;
            this.performanceLogger = performanceLogger;
        }

        private void LogImageConversionStarted()
        {
            performanceLogger.LogTime("Image conversion started");
        }
        private void LogImageConversionEnded()
        {
            performanceLogger.LogTime("Image conversion ended");
        }

        public AdornedImage CreateAdornedImage(MicroscopeImage microscopeImage, MetadataInjectorOptions metadataInjectorOptions = null)
        {
            // The cast throws if the capture is not a Rendario.Imaging.AdornedImage, which is needed to
            // reach its metadata.
            var adornedImage = (Rendario.Imaging.AdornedImage)microscopeImage;
            
            LogImageConversionStarted();
            // Pixel bytes are copied before the metadata is built. An exception from metadata
            // completion, such as a stage in select-holder state, therefore discards an already
            // finished byte copy. The capture's metadata object is changed by the injector even
            // though the original capture is not otherwise altered here.
            var image = new AdornedImage(GenerateRawDataFromRawImage(microscopeImage.RawImage), microscopeImage.RawImage.Size.Width, 
                microscopeImage.RawImage.Size.Height, (int) microscopeImage.RawImage.Descriptor.Encoding, 
                microscopeImage.RawImage.Descriptor.Bits, metadataFactory.CreateMetadata(adornedImage.Metadata, metadataInjectorOptions));


            // In offline mode the method returns here, so only the start entry is logged for this
            // conversion.
            if (offlineProvider.InOfflineMode) return adornedImageOverrider.OverrideImage(image);
            LogImageConversionEnded();
            return image;
        }

        /// <summary>
        /// Byte count is Height*Width times the bytes per pixel (1, 2 or 3). For example, a 512 by
        /// 512 16-bit Mono image gives 512*512*2 = 524,288 bytes. The accepted bit-depth and
        /// encoding pairs match those that ToRawImage accepts. Here, though, a rejected pair throws
        /// ValueSerializationException.
        /// </summary>
        private static byte[] GenerateRawDataFromRawImage(RawImage image)
        {
            var bytesBuilder = new BytesBuilder();            
            var descriptor = image.Descriptor;                       
            // The accessor is disposed when this block ends, before the builder is closed, so the
            // image's data is no longer reached once the bytes have been copied.
            using(var dataAccessor = new SafeImageDataAccessor(image))
            {
                switch (descriptor.Bits)
                {
                    case 8:
                        if(descriptor.Encoding != RawImage.Encoding.Mono) throw new ValueSerializationException("Image encoding error.");
                        TransferDataIntoBytesBuilder(dataAccessor.DataPointer, descriptor.Height * descriptor.Width, bytesBuilder);
                        break;
                    case 16:
                        if(descriptor.Encoding != RawImage.Encoding.Mono) throw new ValueSerializationException("Image encoding error.");
                        TransferDataIntoBytesBuilder(dataAccessor.DataPointer, descriptor.Height * descriptor.Width * 2, bytesBuilder);
                        break;
                    case 24:
                        if(descriptor.Encoding != RawImage.Encoding.Emi && descriptor.Encoding != RawImage.Encoding.ColorRgb) throw new ValueSerializationException("Image encoding error."); 
                        TransferDataIntoBytesBuilder(dataAccessor.DataPointer, descriptor.Height * descriptor.Width * 3, bytesBuilder);
                        break;
                    default:
                        throw new ValueSerializationException("Image encoding error.");
                }
            }
            return bytesBuilder.CloseAndGetBytes();
        }

        /// <summary>
        /// Reads exactly inputDataLength bytes, one at a time, from the unmanaged pixel pointer
        /// into a managed array, and then writes that array to the builder in a single call. The
        /// caller is responsible for the length matching the image's buffer.
        /// </summary>
        private static unsafe void TransferDataIntoBytesBuilder(IntPtr inputPointer, int inputDataLength, BytesBuilder bytesBuilder)
        {
            // We first read the data into a byte array for more speedy output. This is quite slow otherwise.
            byte* sourcePointer = (byte*)(IntPtr)inputPointer;
            var data = new byte[inputDataLength];
            for (int i = 0; i < inputDataLength; ++i)
                data[i] = *sourcePointer++;

            bytesBuilder.Write(data);
        }
    }
}
