namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// Provides access to collecting changing of appertures, including the (future) BeamMask.
    /// </summary>
    public interface IApertures
    {
        /// <summary>
        /// Check this before calling RetractBeamMask, since the mask may be absent.
        /// </summary>
        bool IsBeamMaskAvailable { get; }
        /// <summary>
        /// <para>Sends a command to move the <b>STEM_SPK_MaskInTemMode</b> Toggle object from the "In" position to the "Out" position.</para>
        /// </summary>
        void RetractBeamMask();
    }
}
