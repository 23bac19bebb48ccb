/*
 * Stores one serialized spectrum image and its metadata in a group. Write replaces the Data bytes
 * and the single Metadata text. Read checks that the buffer holds the stored byte count, then
 * copies the bytes and parses the metadata. The bin count and end frame position are kept as group
 * attributes, which can be set and read independently of the data.
 */
using System;
using Rendario.Common.Metadata;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// The spectrum image group: Data holds the serialized spectrum image bytes and Metadata its JSON text, both
	/// replaced on each Write; the attributes BinCount (acquisition settings) and EndFramePosition.
	/// </summary>
	public partial class SpectrumImageProxyNet
	{
		private readonly EmdGroup group;

		internal SpectrumImageProxyNet(EmdGroup group)
		{
			this.group = group;
		}

		public virtual unsafe void Write(byte[] data, MetadataQuantified metadata)
		{
			fixed (byte* bytes = data)
			{
				// Each byte is one row starting at row 0, so GetSize afterwards equals
				// data.Length.
				this.group.Write("Data", H5.NativeUInt8, new ulong[0], 0, (ulong)data.Length, bytes, true);
			}
			this.group.WriteText("Metadata", MetadataConverter.ToJson(metadata), 0);
		}

		public virtual unsafe void Read(byte[] data, ref MetadataQuantified metadata)
		{
			// The size counts bytes. A larger buffer is accepted, and its bytes past size are left
			// untouched.
			uint size = this.GetSize();
			if (data.Length < size)
			{
				throw new ArgumentException("The buffer is smaller than the stored spectrum image.", "data");
			}
			fixed (byte* bytes = data)
			{
				this.group.Read("Data", H5.NativeUInt8, 0, size, bytes);
			}
			// This reads Metadata row 0, the row that Write replaces.
			metadata = MetadataConverter.FromJson(this.group.ReadText("Metadata", 0));
		}

		public virtual uint GetSize()
		{
			return (uint)this.group.Rows("Data");
		}

		public virtual void WriteSpectrumAcquisitionSettings(ISpectrumAcquisitionSettingsNet spectrumSettings)
		{
			this.group.SetAttribute("BinCount", spectrumSettings.BinCount);
		}

		public virtual ISpectrumAcquisitionSettingsNet ReadSpectrumAcquisitionSettings()
		{
			// An absent attribute gives null, which separates settings that were never written
			// from a bin count of zero.
			long? binCount = this.group.GetAttribute("BinCount");
			if (binCount == null)
			{
				throw new InvalidOperationException("No spectrum acquisition settings are written.");
			}
			return new SpectrumAcquisitionSettingsNet { BinCount = (int)binCount };
		}

		public virtual bool HasSpectrumAcquisitionSettings
		{
			get
			{
				return this.group.GetAttribute("BinCount").HasValue;
			}
		}

		public virtual ulong EndFramePosition
		{
			get
			{
				// This reads 0 when the position was never set; the value is stored as a signed
				// 64-bit attribute.
				return (ulong)this.group.GetAttribute("EndFramePosition").GetValueOrDefault();
			}
			set
			{
				this.group.SetAttribute("EndFramePosition", (long)value);
			}
		}
	}
}
