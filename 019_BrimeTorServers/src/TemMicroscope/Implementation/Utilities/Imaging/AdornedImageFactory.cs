/*
 * Builds the serializable AdornedImage from a Rendario MicroscopeImage. It copies the pixel bytes
 * out of the image's RawImage, reads its size, encoding and bit depth, and uses IMetadataFactory
 * to turn the image's quantified metadata into XML. In offline mode the result goes through
 * IAdornedImageOverrider, which may swap in the pixels of a saved image. Start and end of the
 * conversion are timestamped through the performance logger. The accepted pixel formats match
 * those in AdornedImageExtensions.CreateRawImage, so an image can be converted in both directions.
 */
using System;

using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Imaging.Offline;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Offline;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.PerformanceLogging;
using BrimeTor.TemCommon.Imaging;

using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging;
using Rendario.Types;

using AdornedImage = BrimeTor.Libraries.TemMicroscope.Structures.AdornedImage;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Imaging
{
  public class AdornedImageFactory : IAdornedImageFactory
  {
    private readonly IOfflineProvider offlineProvider;
    private readonly IMetadataFactory metadataFactory;
    private readonly IAdornedImageOverrider adornedImageOverrider;
    private readonly IPerformanceLogger performanceLogger;

    public AdornedImageFactory(IOfflineProvider offlineProvider, IMetadataFactory metadataFactory, IAdornedImageOverrider adornedImageOverrider, IPerformanceLogger performanceLogger)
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

    public AdornedImage CreateAdornedImage(Rendario.SharedObjects.MicroscopeImage microscopeImage, MetadataInjectorOptions metadataInjectorOptions = null)
    {
      // This direct cast throws InvalidCastException if the image is not a
      // Rendario.Imaging.AdornedImage; the cast is needed to reach its Metadata.
      var img = (Rendario.Imaging.AdornedImage)microscopeImage;
      LogImageConversionStarted();
      // The metadata call runs the metadata injector and can throw, for example while the stage is
      // in select holder state. It yields null metadata when the image has none.
      var adornedImage = new AdornedImage(
          GenerateRawDataFromRawImage(microscopeImage.RawImage),
          microscopeImage.RawImage.Size.Width,
          microscopeImage.RawImage.Size.Height,
          (int)microscopeImage.RawImage.Descriptor.Encoding,
          microscopeImage.RawImage.Descriptor.Bits,
          metadataFactory.CreateMetadata(img.Metadata, metadataInjectorOptions));

      // The offline path returns before LogImageConversionEnded, so no end time is logged in that
      // mode.
      if (offlineProvider.InOfflineMode)
      {
        return adornedImageOverrider.OverrideImage(adornedImage);
      }

      LogImageConversionEnded();

      return adornedImage;
    }

    private byte[] GenerateRawDataFromRawImage(RawImage image)
    {
      BytesBuilder data = new BytesBuilder();
      RawImage.DescriptorData imageDescriptor = image.Descriptor;
      // The data pointer is valid only inside this using block; the accessor is disposed once the
      // bytes have been copied.
      using (SafeImageDataAccessor disposableImageData = new SafeImageDataAccessor(image))
      {
        // The byte count is Width*Height times 1, 2 or 3 for 8, 16 or 24 bits, which assumes
        // tightly packed rows. For example, 640x480 at 16 bits gives 614,400 bytes. Any other bit
        // depth, or an encoding that does not match the depth, throws.
        switch (imageDescriptor.Bits)
        {
          case 8:
            if (imageDescriptor.Encoding != RawImage.Encoding.Mono)
              throw new Serialization.CSharp.Exceptions.ValueSerializationException("Image encoding error.");
            TransferDataIntoBytesBuilder(disposableImageData.DataPointer, imageDescriptor.Height * imageDescriptor.Width, data);
            break;

          case 16:
            if (imageDescriptor.Encoding != RawImage.Encoding.Mono)
              throw new Serialization.CSharp.Exceptions.ValueSerializationException("Image encoding error.");
            TransferDataIntoBytesBuilder(disposableImageData.DataPointer, imageDescriptor.Height * imageDescriptor.Width * 2, data);
            break;

          case 24:
            if (imageDescriptor.Encoding != RawImage.Encoding.Bgr && imageDescriptor.Encoding != RawImage.Encoding.Rgb)
              throw new Serialization.CSharp.Exceptions.ValueSerializationException("Image encoding error.");
            TransferDataIntoBytesBuilder(disposableImageData.DataPointer, imageDescriptor.Height * imageDescriptor.Width * 3, data);
            break;

          default:
            throw new Serialization.CSharp.Exceptions.ValueSerializationException("Image encoding error.");
        }
      }

      return data.CloseAndGetBytes();
    }

    /// <summary>
    /// Copies byte by byte into a new array of exactly inputDataLength bytes and writes that array
    /// to the builder in one call. A length of zero writes an empty array.
    /// </summary>
    private unsafe void TransferDataIntoBytesBuilder(IntPtr inputPointer, int inputDataLength, BytesBuilder bytesBuilder)
    {
      byte* inputAddress = (byte*)inputPointer;
      byte[] inputData = new byte[inputDataLength];

      for (int i = 0; i < inputDataLength; ++i)
        inputData[i] = *inputAddress++;

      bytesBuilder.Write(inputData);
    }
  }
}
