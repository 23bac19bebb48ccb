using System;
using Rendario.Common.Metadata;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// The event stream of one EDS detector, its own output. Data holds the stream bytes as appended: 16-bit words
	/// in machine byte order, where a word with every bit set is a gate pulse closing one pixel. Metadata holds one
	/// JSON text per appended metadata. CreateFrameLookupTable starts FrameLookupTable: for each frame the stream
	/// reaches, the byte offset of its first word, a frame being height x width pixels. Attributes: BinCount,
	/// PixelsPerFrame and GatePulses (pulses counted so far).
	/// </summary>
	internal class SpectrumStreamProxyNet : ISpectrumStreamOutputNet, ISpectrumStreamProxyNet
	{
		private const ushort GatePulse = 0xFFFF;

		private readonly EmdGroup group;

		public SpectrumStreamProxyNet(EmdGroup group)
		{
			this.group = group;
		}

		public virtual ISpectrumStreamProxyNet SpectrumStreamProxy
		{
			get
			{
				return this;
			}
		}

		public virtual unsafe void AppendData(byte[] data)
		{
			ulong start = this.GetStreamSize();
			fixed (byte* bytes = data)
			{
				this.group.Write("Data", H5.NativeUInt8, new ulong[0], null, (ulong)data.Length, bytes);
			}
			long? pixelsPerFrame = this.group.GetAttribute("PixelsPerFrame");
			if (pixelsPerFrame == null)
			{
				return;
			}
			long pulses = this.group.GetAttribute("GatePulses").Value;
			ulong frames = this.group.Rows("FrameLookupTable");
			// A trailing odd byte is not read as a word.
			for (int index = 0; index + 1 < data.Length; index += 2)
			{
				if ((ulong)(pulses / pixelsPerFrame.Value) >= frames)
				{
					ulong offset = start + (ulong)index;
					this.group.Write("FrameLookupTable", H5.NativeUInt64, new ulong[0], null, 1, &offset);
					frames++;
				}
				if (BitConverter.ToUInt16(data, index) == GatePulse)
				{
					pulses++;
				}
			}
			this.group.SetAttribute("GatePulses", pulses);
		}

		public virtual void AppendMetadata(MetadataQuantified metadata)
		{
			this.group.WriteText("Metadata", MetadataConverter.ToJson(metadata));
		}

		public virtual void AppendDataAndMetadata(byte[] data, MetadataQuantified metadata)
		{
			this.AppendData(data);
			this.AppendMetadata(metadata);
		}

		public virtual ulong GetStreamSize()
		{
			return this.group.Rows("Data");
		}

		public virtual unsafe void ReadFullData(byte[] data)
		{
			ulong size = this.GetStreamSize();
			if ((ulong)data.Length < size)
			{
				throw new ArgumentException("The buffer is smaller than the stream.", "data");
			}
			fixed (byte* bytes = data)
			{
				this.group.Read("Data", H5.NativeUInt8, 0, size, bytes);
			}
		}

		public virtual void WriteSpectrumAcquisitionSettings(ISpectrumAcquisitionSettingsNet spectrumAcquisitionSettings)
		{
			this.group.SetAttribute("BinCount", spectrumAcquisitionSettings.BinCount);
		}

		public virtual ISpectrumAcquisitionSettingsNet ReadSpectrumAcquisitionSettings()
		{
			long? binCount = this.group.GetAttribute("BinCount");
			if (binCount == null)
			{
				throw new InvalidOperationException("No spectrum acquisition settings are written.");
			}
			return new SpectrumAcquisitionSettingsNet { BinCount = (int)binCount };
		}

		/// <summary>
		/// Starts an empty lookup table for frames of height x width pixels, counting gate pulses from here.
		/// </summary>
		public virtual unsafe void CreateFrameLookupTable(int height, int width)
		{
			if (height <= 0 || width <= 0)
			{
				throw new ArgumentOutOfRangeException("height", "A frame needs at least one pixel.");
			}
			this.group.SetAttribute("PixelsPerFrame", (long)height * width);
			this.group.SetAttribute("GatePulses", 0);
			this.group.Write("FrameLookupTable", H5.NativeUInt64, new ulong[0], 0, 0, null, true);
		}

		public virtual bool HasFrameLookupTable()
		{
			return this.group.Exists("FrameLookupTable");
		}

		public virtual unsafe ulong[] ReadFrameLookupTable()
		{
			ulong[] table = new ulong[this.group.Rows("FrameLookupTable")];
			fixed (ulong* buffer = table)
			{
				this.group.Read("FrameLookupTable", H5.NativeUInt64, 0, (ulong)table.Length, buffer);
			}
			return table;
		}
	}
}
