/*
 * Each item pairs a Functions value with the text to show for it. The constructor is private, so
 * items come only from GetOutputs. That method builds new objects on every call, so items from two
 * calls are never the same reference. Compare them by Funct.
 */
using System;
using System.Collections.Generic;

namespace Valmebex.Logger.PrimeProbe2
{
    /// <summary>
    /// One function that a logger output can have.
    /// </summary>
    public class Outputs
    {
        public enum Functions
        {
            /// <summary>
            /// Keep Disabled first: PrimeProbe2Properties takes item 0 of GetOutputs as the default
            /// for both outputs.
            /// </summary>
            Disabled,
            ForwardPulse,
            ReversePulse,
            Alarm
        }

        private Functions m_Funct;
        private string m_Description;

        private Outputs(Functions funct, string description)
        {
            m_Funct = funct;
            m_Description = description;
        }

        public Functions Funct
        {
            get { return m_Funct; }
        }

        public string Description
        {
            get { return m_Description; }
        }

        /// <summary>
        /// Returns a new list on every call, one item per function.
        /// </summary>
        public static List<Outputs> GetOutputs()
        {
            // The list follows the enum order, so index 3 is Alarm.
            List<Outputs> list = new List<Outputs>();
            list.Add(new Outputs(Functions.Disabled, "Disabled"));
            list.Add(new Outputs(Functions.ForwardPulse, "Forward pulse"));
            list.Add(new Outputs(Functions.ReversePulse, "Reverse pulse"));
            list.Add(new Outputs(Functions.Alarm, "Alarm"));
            return list;
        }
    }
}
