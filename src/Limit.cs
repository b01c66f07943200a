using System;

namespace Valmebex.Logger.PrimeProbe2
{
    /// <summary>
    /// Range that a typed value must be in.
    /// </summary>
    public class Limit
    {
        private double m_Min;
        private double m_Max;

        public Limit(double min, double max)
        {
            m_Min = min;
            m_Max = max;
        }

        public double Min
        {
            get { return m_Min; }
        }

        public double Max
        {
            get { return m_Max; }
        }

        /// <summary>
        /// Returns "" when the text is a number within the range. Otherwise returns a message and
        /// sets ok to false; ok is never set back to true, so several calls can share it.
        /// </summary>
        public string CheckLimit(string text, ref bool ok)
        {
            double val;
            if (double.TryParse(text, out val) && val >= m_Min && val <= m_Max)
            {
                return "";
            }
            ok = false;
            return string.Format("The value must be a number from {0} to {1}.", m_Min, m_Max);
        }
    }
}
