// Stand-in for PWKeyPress of the PrimeWorks common library, which is not part of this code:
// only the member that the panels call.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace PrimeWorks.CommonLib
{
    public static class PWKeyPress
    {
        /// <summary>
        /// Returns true when the typed key must be dropped from a box that takes a number.
        /// </summary>
        public static bool Validate(TextBox box, char key)
        {
            if (char.IsDigit(key) || char.IsControl(key))
            {
                return false;
            }
            string separator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            if (key.ToString() == separator)
            {
                return box.Text.Contains(separator);
            }
            if (key == '-')
            {
                return box.SelectionStart != 0;
            }
            return true;
        }
    }
}
