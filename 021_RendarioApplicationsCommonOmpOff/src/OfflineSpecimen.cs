using System;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// The simulated specimen under the offline scan: round particles on a thin support, which drifts
    /// by a fixed step for every frame scanned. Coordinates are relative to the scan field (0..1).
    /// </summary>
    internal static class OfflineSpecimen
    {
        /// <summary>
        /// Drift per scanned frame, in field units.
        /// </summary>
        public const double DriftStepX = 0.02;
        public const double DriftStepY = 0.01;

        private static readonly double[,] Particles =
        {
            // x, y, radius (sigma), relative strength
            { 0.30, 0.30, 0.06, 1.0 },
            { 0.65, 0.25, 0.04, 0.7 },
            { 0.45, 0.60, 0.08, 0.9 },
            { 0.75, 0.70, 0.05, 0.6 },
            { 0.20, 0.80, 0.03, 0.8 },
            { 0.55, 0.45, 0.02, 1.0 }
        };

        /// <summary>
        /// Mass thickness at a specimen position: 0 on the support, up to about 1 in a particle.
        /// </summary>
        public static double Thickness(double x, double y)
        {
            double thickness = 0;
            for (int i = 0; i < Particles.GetLength(0); i++)
            {
                double dx = x - Particles[i, 0], dy = y - Particles[i, 1], sigma = Particles[i, 2];
                thickness += Particles[i, 3] * Math.Exp(-(dx * dx + dy * dy) / (2 * sigma * sigma));
            }
            return thickness;
        }
    }
}
