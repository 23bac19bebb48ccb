using System;
using Rendario.Common.Metadata;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// A STEM image series group: Data [frame][height][width] in the pixel type, FrameNumbers [frame] and Metadata
	/// [frame] (JSON text); the attributes Width, Height and PixelFormat (Rendario.EmdFileStorage.ImagePixelFormat)
	/// are set by the first frame, which every later frame must match.
	/// </summary>
	public partial class ImageSeriesProxyNet
	{
		private readonly EmdGroup group;

		internal ImageSeriesProxyNet(EmdGroup group)
		{
			this.group = group;
		}

		public virtual int Width
		{
			get
			{
				return (int)this.group.GetAttribute("Width").GetValueOrDefault();
			}
		}

		public virtual int Height
		{
			get
			{
				return (int)this.group.GetAttribute("Height").GetValueOrDefault();
			}
		}

		public virtual ImagePixelFormatNet PixelFormat
		{
			get
			{
				return Module1.ToManagedPixelFormat((ImagePixelFormat)this.group.GetAttribute("PixelFormat").GetValueOrDefault());
			}
		}

		public virtual uint FrameCount
		{
			get
			{
				return (uint)this.group.Rows("Data");
			}
		}

		public virtual bool HasData
		{
			get
			{
				return this.FrameCount > 0;
			}
		}

		/// <summary>
		/// Appends the frame numbered one past the last frame, or 0 as the first.
		/// </summary>
		public virtual unsafe void AppendFrame(ImageWrapperNet image, MetadataQuantified metadata)
		{
			uint frameNumber = 0;
			uint count = this.FrameCount;
			if (count > 0)
			{
				this.group.Read("FrameNumbers", H5.NativeUInt32, count - 1, 1, &frameNumber);
				frameNumber++;
			}
			this.AppendFrame(frameNumber, image, metadata);
		}

		public virtual unsafe void AppendFrame(uint frameNumber, ImageWrapperNet image, MetadataQuantified metadata)
		{
			if (!this.HasData)
			{
				this.group.SetAttribute("Width", image.Width);
				this.group.SetAttribute("Height", image.Height);
				this.group.SetAttribute("PixelFormat", (long)Module1.ToNativePixelFormat(image.PixelFormat));
			}
			else if (image.Width != this.Width || image.Height != this.Height || image.PixelFormat != this.PixelFormat)
			{
				throw new ArgumentException("The frame differs in size or pixel format from the series.", "image");
			}
			this.group.Write("Data", GetPixelType(image.PixelFormat), new[] { (ulong)image.Height, (ulong)image.Width }, null, 1, Module1.GetImageData(image.NativeWrapperPtr));
			this.group.Write("FrameNumbers", H5.NativeUInt32, new ulong[0], null, 1, &frameNumber);
			this.group.WriteText("Metadata", MetadataConverter.ToJson(metadata));
		}

		/// <summary>
		/// Reads the frame into the image's pixels, converted to the image's pixel format; the size must match.
		/// </summary>
		public virtual unsafe void ReadFrame(ImageWrapperNet image, ref MetadataQuantified metadata, uint frameIndex)
		{
			if (image.Width != this.Width || image.Height != this.Height)
			{
				throw new ArgumentException("The image differs in size from the series.", "image");
			}
			this.group.Read("Data", GetPixelType(image.PixelFormat), frameIndex, 1, Module1.GetImageData(image.NativeWrapperPtr));
			metadata = MetadataConverter.FromJson(this.group.ReadText("Metadata", frameIndex));
		}

		/// <summary>
		/// Reads the frame whose number is closest to frameNumber, the first of equally close ones.
		/// </summary>
		public virtual unsafe uint ReadNearestFrame(ImageWrapperNet image, ref MetadataQuantified metadata, uint frameNumber)
		{
			uint count = this.FrameCount;
			if (count == 0)
			{
				throw new InvalidOperationException("The image series has no frames.");
			}
			uint[] numbers = new uint[count];
			fixed (uint* buffer = numbers)
			{
				this.group.Read("FrameNumbers", H5.NativeUInt32, 0, count, buffer);
			}
			uint nearest = 0;
			for (uint index = 1; index < count; index++)
			{
				if (Math.Abs((long)numbers[index] - frameNumber) < Math.Abs((long)numbers[nearest] - frameNumber))
				{
					nearest = index;
				}
			}
			this.ReadFrame(image, ref metadata, nearest);
			return numbers[nearest];
		}

		private static long GetPixelType(ImagePixelFormatNet pixelFormat)
		{
			switch (Module1.ToNativePixelFormat(pixelFormat))
			{
			case ImagePixelFormat.UInt16:
				return H5.NativeUInt16;
			case ImagePixelFormat.Int16:
				return H5.NativeInt16;
			case ImagePixelFormat.Int32:
				return H5.NativeInt32;
			case ImagePixelFormat.UInt32:
				return H5.NativeUInt32;
			default:
				return H5.NativeFloat;
			}
		}
	}
}
