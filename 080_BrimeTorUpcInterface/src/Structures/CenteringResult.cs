namespace BrimeTor.Upc.Interface.Structures
{
    /// <summary>
    /// Off-centre distance of one named aperture.
    /// </summary>
    public class CenteringResult
    {
        public CenteringResult(string name, double offCenterDistance)
        {
            Name = name;
            OffCenterDistance = offCenterDistance;
        }

        public string Name { get; }
        public double OffCenterDistance { get; }
    }
}
