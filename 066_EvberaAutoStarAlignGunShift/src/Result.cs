/*
 * Holds an outcome: a ResultQuality, a misalignment distance and a message, each freely settable.
 */
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.AlignGunShift {
    public class Result {
        public ResultQuality Quality { get; set;  }
        public double        MisalignmentDistance { get; set;  }
        public string        Message { get; set;  }

    }
}
