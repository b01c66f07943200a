using System;

namespace Valmebex.Logger.PrimeProbe2
{
    /// <summary>
    /// In-memory model of a logger.
    /// </summary>
    public class PrimeProbe2Logger
    {
        private string m_Version;
        private PrimeProbe2Properties m_Properties;

        /// <param name="version">Firmware version that the logger reports, as "major.minor".</param>
        public PrimeProbe2Logger(string version)
        {
            m_Version = version;
            m_Properties = new PrimeProbe2Properties();
        }

        public PrimeProbe2Properties Properties
        {
            get { return m_Properties; }
        }

        /// <summary>
        /// Major and minor are compared as numbers, so "3.9" is lower than "3.10".
        /// </summary>
        public bool IsVersion3_10orGreater()
        {
            string[] parts = m_Version.Split('.');
            int major = int.Parse(parts[0]);
            int minor = int.Parse(parts[1]);
            return major > 3 || (major == 3 && minor >= 10);
        }
    }
}
