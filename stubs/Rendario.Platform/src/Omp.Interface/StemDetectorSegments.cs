// Stand-in for the vendor's OMP multi-segment STEM detector identity and segments,
// Rendario.Applications.Common.Omp.Interface (outside code, not here).
namespace Rendario.Applications.Common.Omp.Interface
{
	/// <summary>
	/// Kind of a multi-segment STEM detector.
	/// </summary>
	public enum Detector
	{
		BF = 0,
		DF = 1,
		CETA = 2,
		Falcon = 3
	}

	public partial interface IStemDetectorSegment
	{
		/// <summary>
		/// Hardware name of the segment, e.g. "SegmentInner1".
		/// </summary>
		string Name { get; }
	}
}
