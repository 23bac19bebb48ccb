/*
 * Names a detector and holds its segment settings.
 */
using System.Collections.Generic;
using Rendario.Common;

namespace Rendario.EmdFileStorageNet
{
	public class SegmentedStemDetectorNet
	{
		private StemDetectorNet m_name;

		private List<SegmentSettingsNet> m_segments;

		public StemDetectorNet Name
		{
			get
			{
				return this.m_name;
			}
		}

		public IEnumerable<SegmentSettingsNet> Segments
		{
			get
			{
				// Returns the stored list itself, and the first constructor keeps the caller's
				// list, so changes made through either show here.
				return this.m_segments;
			}
		}

		public SegmentedStemDetectorNet(StemDetectorNet name, List<SegmentSettingsNet> segments)
		{
			this.m_name = name;
			this.m_segments = segments;
		}

		public SegmentedStemDetectorNet(StemDetectorNet name)
		{
			this.m_name = name;
			// The name-only constructor starts with an empty list, so Segments is not null on this
			// path.
			this.m_segments = new List<SegmentSettingsNet>();
		}
	}
}
