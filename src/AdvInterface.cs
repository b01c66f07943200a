using System;
using System.Collections.Generic;

using Valmebex.Logger.PrimeProbe2;

namespace Valmebex.Logger.PrimeMag.UI
{
    /// <summary>
    /// What the host program calls on each settings panel.
    /// </summary>
    public interface AdvInterface
    {
        void ClearResets();

        /// <summary>
        /// Marks the commands that the logger rejected and returns false if any belong to the panel.
        /// </summary>
        bool ShowInfo(List<ChangeInfo> changeList);

        void ClearInfo();

        /// <summary>
        /// Shows the values of the given logger.
        /// </summary>
        void Update(PrimeProbe2Logger a_PP2Logger);

        bool CheckLimits();

        void ClearLimits();
    }
}
