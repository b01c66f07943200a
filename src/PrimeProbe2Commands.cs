using System;

namespace Valmebex.Logger.PrimeProbe2
{
    public class PrimeProbe2Commands
    {
        /// <summary>
        /// Commands that change the logger settings.
        /// </summary>
        public enum Commands
        {
            SetPJOutputPJOut1,
            SetPJOutputPJOut2
        }
    }
}
