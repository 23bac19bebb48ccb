namespace BrimeTor.Upc.Interfaces
{
    /// <summary>
    /// <para>FirstOrderAberrationsParameters class represents the parameters list for correction of first order aberrations.</para>
    /// <para>There are 2 different ways of specifying the frequency limit, defines by a boolean switch SpecifyCutoffFrequencyInPixels. 
    /// When true, the frequency limit is determined using CutoffFrequencyInPixels; otherwise it is determined
    /// using CutoffFrequencyInMeters.</para>
    /// </summary>
    public class FirstOrderAberrationsParameters
    {
        /// <summary>
        /// When false, first-order correction is run without A1; the other fields still apply.
        /// </summary>
        public bool EnableA1 { get; set; }

        /// <summary>
        /// <para>Dwell time for making poor man's elliptical image.</para>
        /// </summary>
        public double DwellTime { get; set; }

        /// <summary>
        /// <para>Frequency limit expressed in image pixels. The angle mask is drawn without roll-off. Should be a value from 1 to 512.</para>
        /// </summary>
	    public int CutoffFrequencyInPixels { get; set; }

	    /// <summary>
        /// <para>Frequency limit expressed in reciprocal meters. The angle mask is drawn without roll-off. Should be a value from 2.0 E8 to 4.0E8. 3.36871E8 m^-1 correspond to 0.21 unit. </para>
	    /// </summary>
	    public double CutoffFrequencyInMeters { get; set; }

        /// <summary>
        /// <para>Specifies the method of determining the frequency limits.
        /// When true, the frequency limit is determined using CutoffFrequencyInPixels; otherwise it is determined
        /// using CutoffFrequencyInMeters.</para>
        /// </summary>
	    public bool SpecifyCutoffFrequencyInPixels { get; set; }
    }
}
