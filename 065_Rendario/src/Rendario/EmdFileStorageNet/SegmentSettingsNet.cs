/*
 * Immutable pair of a segment index and its polarity, both set once in the constructor.
 */
using System;

namespace Rendario.EmdFileStorageNet
{
	public class SegmentSettingsNet
	{
		private Int32 m_index;

		private SegmentPolarityNet m_polarity;

		public Int32 Index
		{
			get
			{
				return this.m_index;
			}
		}

		public SegmentPolarityNet Polarity
		{
			get
			{
				return this.m_polarity;
			}
		}

		public SegmentSettingsNet(Int32 index, SegmentPolarityNet polarity)
		{
			this.m_index = index;
			this.m_polarity = polarity;
		}
	}
}
