using Rendario.Common.Metadata;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// The spectrum of one EDS detector, its own output: Data holds the encoded bytes and Metadata their JSON text,
	/// both replaced on each Write; the attributes Encoding (SpectrumEncodingNet value) and BinCount.
	/// </summary>
	internal class SpectrumProxyNet : ISpectrumOutputNet, ISpectrumProxyNet
	{
		private readonly EmdGroup group;

		public SpectrumProxyNet(EmdGroup group)
		{
			this.group = group;
		}

		public virtual ISpectrumProxyNet SpectrumProxy
		{
			get
			{
				return this;
			}
		}

		public virtual unsafe void Write(SpectrumWrapperNet spectrum, MetadataQuantified metadata)
		{
			byte[] data = spectrum.GetData();
			fixed (byte* bytes = data)
			{
				this.group.Write("Data", H5.NativeUInt8, new ulong[0], 0, (ulong)data.Length, bytes, true);
			}
			this.group.SetAttribute("Encoding", (long)spectrum.GetSpectrumEncoding());
			this.group.SetAttribute("BinCount", spectrum.GetBinCount());
			this.group.WriteText("Metadata", MetadataConverter.ToJson(metadata), 0);
		}

		public virtual unsafe SpectrumWrapperNet Read()
		{
			byte[] data = new byte[this.group.Rows("Data")];
			fixed (byte* bytes = data)
			{
				this.group.Read("Data", H5.NativeUInt8, 0, (ulong)data.Length, bytes);
			}
			return new SpectrumWrapperNet((SpectrumEncodingNet)this.group.GetAttribute("Encoding").Value, (int)this.group.GetAttribute("BinCount").Value, data);
		}

		public virtual MetadataQuantified ReadMetadata()
		{
			return MetadataConverter.FromJson(this.group.ReadText("Metadata", 0));
		}
	}
}
