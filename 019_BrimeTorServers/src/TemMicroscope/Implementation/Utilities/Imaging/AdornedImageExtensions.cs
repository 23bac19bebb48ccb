/*
 * Converts a serialized AdornedImage (a flat byte array with width, height, bit depth and an
 * integer encoding) back into a Rendario RawImage by copying its bytes into the raw image's
 * writable buffer. ToRawImage builds the descriptor and hands off to CreateRawImage, which picks
 * the bytes per pixel from bit depth and encoding and rejects anything else.
 */
using System;
using System.Drawing;

using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Serialization.CSharp.Exceptions;
using BrimeTor.TemCommon.Imaging;

using Rendario.Imaging;

using AdornedImage = BrimeTor.Libraries.TemMicroscope.Structures.AdornedImage;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Imaging
{
  public static class AdornedImageExtensions
  {
    public static RawImage ToRawImage(this AdornedImage image)
    {
      // The integer encoding is cast straight to RawImage.Encoding, which undoes the (int) cast
      // that AdornedImageFactory applies when it builds the AdornedImage.
      RawImage.DescriptorData imageDescriptor = new RawImage.DescriptorData(
          image.Width, image.Height, image.BitDepth, (RawImage.Encoding)image.Encoding);

      return CreateRawImage(imageDescriptor, image.Data);
    }

    private static unsafe RawImage CreateRawImage(RawImage.DescriptorData imageDescriptor, byte[] data)
    {
      var image = new RawImage(imageDescriptor, RawImage.Access.ReadWrite);

      byte* dataPtr = null;
      int bytesPerPixel = 1;

      // Only 8-bit Mono, 16-bit Mono and 24-bit Rgb/Bgr are accepted; the typed write access
      // serves only to get a base pointer, and pixels are then copied as raw bytes.
      if (imageDescriptor.Bits == 8 && imageDescriptor.Encoding == RawImage.Encoding.Mono)
      {
        dataPtr = (byte*)image.GetWriteAccess<byte>().Ptr(0);
        bytesPerPixel = 1;
      }
      else if (imageDescriptor.Bits == 16 && imageDescriptor.Encoding == RawImage.Encoding.Mono)
      {
        dataPtr = (byte*)image.GetWriteAccess<UInt16>().Ptr(0);
        bytesPerPixel = 2;
      }
      else if (imageDescriptor.Bits == 24 && (imageDescriptor.Encoding == RawImage.Encoding.Rgb || imageDescriptor.Encoding == RawImage.Encoding.Bgr))
      {
        dataPtr = (byte*)image.GetWriteAccess<Color>().Ptr(0);
        bytesPerPixel = 3;
      }
      else
      {
        throw new ValueSerializationException("Image encoding error.");
      }

      // The source index row*Width*bpp + col*bpp + layer runs sequentially, so this is a straight
      // copy of Width*Height*bpp bytes, and data must hold at least that many. Example: width 4,
      // 16-bit, row 1, col 2, layer 1 gives 8 + 4 + 1 = 13.
      for (int row = 0; row < imageDescriptor.Height; ++row)
      {
        for (int col = 0; col < imageDescriptor.Width; ++col)
        {
          for (int layer = 0; layer < bytesPerPixel; ++layer)
          {
            var offset = row * imageDescriptor.Width * bytesPerPixel;
            *dataPtr++ = data[offset + col * bytesPerPixel + layer];
          }
        }
      }

      return image;
    }
  }
}
