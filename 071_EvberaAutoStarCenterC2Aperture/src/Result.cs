/*
 * Carries an outcome: an overall quality, per-aperture off-center distances, and a message.
 */
using System.Collections.Generic;

using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.CenterC2Aperture
{

    public class Result
    {
        public ResultQuality Quality { get; set; }

        public List<ApertureResult> ApertureOffCenterDistances { get; set; }
        public string Message { get; set; }
    }
}
