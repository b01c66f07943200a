using System;

namespace Valmebex.Logger.PrimeProbe2
{
    /// <summary>
    /// Settings of a logger.
    /// </summary>
    public class PrimeProbe2Properties
    {
        // Width of the probe stem in mm.
        private const double StemWidth = 25.0;

        private Outputs m_Output1;
        private Outputs m_Output2;
        private int m_PipeDiameter;
        private SensorInsertion m_SensorInsertion;
        private bool m_AutomaticFactors = true;
        private double m_ProfileFactor;
        private double m_InsertionFactor;

        public Limit limitProfilingFactor = new Limit(0.5, 1.5);
        // The insertion factor is the share of the pipe's section left free, so at most 1.
        public Limit limitInsertionFactor = new Limit(0.0, 1.0);

        public event Action<int> PipeDiameterChanged;
        public event Action<SensorInsertion> SensorInsertionChanged;

        public PrimeProbe2Properties()
        {
            m_Output1 = Outputs.GetOutputs()[0];
            m_Output2 = Outputs.GetOutputs()[0];
            m_SensorInsertion = SensorInsertion.Centre;
            PipeDiameter = 100;
        }

        public Outputs Output1
        {
            get { return m_Output1; }
            set { m_Output1 = value; }
        }

        public Outputs Output2
        {
            get { return m_Output2; }
            set { m_Output2 = value; }
        }

        /// <summary>
        /// Pipe diameter in mm. Setting it works out the automatic factors again.
        /// </summary>
        public int PipeDiameter
        {
            get { return m_PipeDiameter; }
            set
            {
                m_PipeDiameter = value;
                CalculateFactors();
                if (PipeDiameterChanged != null)
                {
                    PipeDiameterChanged(value);
                }
            }
        }

        /// <summary>
        /// Setting it works out the automatic factors again.
        /// </summary>
        public SensorInsertion SensorInsertion
        {
            get { return m_SensorInsertion; }
            set
            {
                m_SensorInsertion = value;
                CalculateFactors();
                if (SensorInsertionChanged != null)
                {
                    SensorInsertionChanged(value);
                }
            }
        }

        public bool AutomaticFactors
        {
            get { return m_AutomaticFactors; }
            set { m_AutomaticFactors = value; }
        }

        public double ProfileFactor
        {
            get { return m_ProfileFactor; }
            set { m_ProfileFactor = value; }
        }

        public double InsertionFactor
        {
            get { return m_InsertionFactor; }
            set { m_InsertionFactor = value; }
        }

        private void CalculateFactors()
        {
            double d = m_PipeDiameter;
            // Depth of the sensor from the wall.
            double y = (m_SensorInsertion == SensorInsertion.Centre) ? d / 2 : d / 8;

            // Mean over sensor velocity for the 1/7 power-law turbulent profile.
            m_ProfileFactor = (98.0 / 120.0) / Math.Pow(2 * y / d, 1.0 / 7.0);
            // Share of the pipe section left free by the probe stem.
            m_InsertionFactor = 1 - StemWidth * y / (Math.PI * d * d / 4);
        }
    }
}
