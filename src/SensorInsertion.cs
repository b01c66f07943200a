using System;

namespace Valmebex.Logger.PrimeProbe2
{
    /// <summary>
    /// Where the probe's sensor sits in the pipe.
    /// </summary>
    public enum SensorInsertion
    {
        /// <summary>On the pipe axis.</summary>
        Centre,
        /// <summary>One eighth of the diameter in from the wall.</summary>
        OneEighth
    }
}
