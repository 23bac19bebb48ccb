namespace BrimeTor.Upc.Interface.Structures
{
    /// <summary>
    /// <para> ProbeCorrectorParameters class represents the parameters list for tuning of Probe corrector.</para>
    /// </summary>
    public class ProbeCorrectorParameters
    {

        /// <summary>Unit: mrad </summary>
        public double? ProbeSemiApertureAngle { get; set; }


        /// <summary>Unit: nA </summary>
        public double? ProbeCurrent { get; set; }
	
    }
}
