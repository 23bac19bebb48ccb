/*
 * Creates drift compensators for a detector context and resolution, handing each one the filter
 * factory and drift calculator given here. Each compensator builds its own shift measure filter,
 * so every compensator must be disposed by its caller.
 */
using System.Drawing;
using BrimeTor.Libraries.Spectroscopy.Pipeline;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation
{
    public class DriftCompensatorFactory : IDriftCompensatorFactory
    {
        private readonly IFilterFactory filterFactory;
        private readonly IDriftCalculator driftCalculator;

        public DriftCompensatorFactory(IFilterFactory filterFactory, IDriftCalculator driftCalculator)
        {
            this.filterFactory = filterFactory;
            this.driftCalculator = driftCalculator;
        }
        
        public IDriftCompensator CreateDriftCompensator(IStemDetectorContext stemDetectorContext, Size resolution)
        {
            return new DriftCompensator(
                stemDetectorContext, resolution, filterFactory, driftCalculator);
        }
    }
}
