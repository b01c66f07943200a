/*
 * Tests the profile-factor panel through child controls found by name, a private ErrorProvider,
 * and key presses replayed by reflection. The expected texts are the automatic factors from
 * PrimeProbe2Properties at four decimals. They assume the current culture uses '.' as the decimal
 * separator.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using Valmebex.Logger.PrimeMag.UI;
using Valmebex.Logger.PrimeProbe2;

namespace Valmebex.Logger.PrimeMag.UI.Tests
{
    public class ProfileFactorsTests
    {
        private PrimeProbe2Logger m_Logger = new PrimeProbe2Logger("3.10");

        private static bool KeyDropped(TextBox box, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            // OnKeyPress is protected on Control, so reflection raises the box's KeyPress
            // handlers. Handled set to true means the key was dropped.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e });
            return e.Handled;
        }

        [Fact]
        public void OpensDisabledWithTheAutomaticFactors()
        {
            ProfileFactors panel = new ProfileFactors(m_Logger);

            Assert.False(panel.Controls["txtProfilingFactor"].Enabled);
            Assert.False(panel.Controls["txtInsertionFactor"].Enabled);
            // With the sensor at the centre, y=d/2, so 2y/d=1 and the profile factor is
            // 98/120=0.81667. The insertion factor is 1-25·50/(π·100²/4)=1-0.15915=0.84085.
            Assert.Equal("0.8167", panel.Controls["txtProfilingFactor"].Text);
            Assert.Equal("0.8408", panel.Controls["txtInsertionFactor"].Text);
        }

        [Fact]
        public void BoxesFollowDiameterAndInsertion()
        {
            ProfileFactors panel = new ProfileFactors(m_Logger);

            m_Logger.Properties.PipeDiameter = 200;
            Assert.Equal("0.8167", panel.Controls["txtProfilingFactor"].Text);
            // With d=200 and y=100, the insertion factor is 1-2500/31415.9=0.92042. The profile
            // factor does not depend on the diameter.
            Assert.Equal("0.9204", panel.Controls["txtInsertionFactor"].Text);

            m_Logger.Properties.PipeDiameter = 100;
            m_Logger.Properties.SensorInsertion = SensorInsertion.OneEighth;
            // At one eighth, 2y/d=0.25 and 0.25^(1/7)=0.82034, so 0.81667/0.82034=0.99552. The
            // insertion factor is 1-312.5/7853.98=0.96021.
            Assert.Equal("0.9955", panel.Controls["txtProfilingFactor"].Text);
            Assert.Equal("0.9602", panel.Controls["txtInsertionFactor"].Text);
        }

        [Fact]
        public void ManualModeTakesTypedFactors()
        {
            ProfileFactors panel = new ProfileFactors(m_Logger);
            TextBox txtProfilingFactor = (TextBox)panel.Controls["txtProfilingFactor"];

            ((CheckBox)panel.Controls["chkAutomatic"]).Checked = false;
            Assert.True(txtProfilingFactor.Enabled);
            Assert.True(panel.Controls["txtInsertionFactor"].Enabled);
            Assert.False(m_Logger.Properties.AutomaticFactors);

            txtProfilingFactor.Text = "0.9";
            Assert.Equal(0.9, m_Logger.Properties.ProfileFactor);
            // "-" does not parse as a number, so the last good value 0.9 stays.
            txtProfilingFactor.Text = "-";
            Assert.Equal(0.9, m_Logger.Properties.ProfileFactor);

            // A letter is dropped and a digit is let through.
            Assert.True(KeyDropped(txtProfilingFactor, 'a'));
            Assert.False(KeyDropped(txtProfilingFactor, '7'));
        }

        [Fact]
        public void AutomaticAgainPutsTheComputedFactorsBack()
        {
            ProfileFactors panel = new ProfileFactors(m_Logger);
            CheckBox chkAutomatic = (CheckBox)panel.Controls["chkAutomatic"];
            chkAutomatic.Checked = false;
            panel.Controls["txtProfilingFactor"].Text = "1.2";
            panel.Controls["txtInsertionFactor"].Text = "0.7";

            chkAutomatic.Checked = true;

            // Compares to four decimal places, since the stored factor carries full precision.
            Assert.Equal(0.8167, m_Logger.Properties.ProfileFactor, 4);
            Assert.Equal(0.8408, m_Logger.Properties.InsertionFactor, 4);
            Assert.Equal("0.8167", panel.Controls["txtProfilingFactor"].Text);
            Assert.Equal("0.8408", panel.Controls["txtInsertionFactor"].Text);
            Assert.False(panel.Controls["txtProfilingFactor"].Enabled);
            Assert.True(m_Logger.Properties.AutomaticFactors);
        }

        [Fact]
        public void CheckLimitsMarksOutOfRangeBoxesFrom3_10()
        {
            ProfileFactors panel = new ProfileFactors(m_Logger);
            ErrorProvider errMeasure = OutputsCtrlTests.Field<ErrorProvider>(panel, "errMeasure");
            Control txtProfilingFactor = panel.Controls["txtProfilingFactor"];
            ((CheckBox)panel.Controls["chkAutomatic"]).Checked = false;

            panel.Controls["txtInsertionFactor"].Text = "0.45";
            // The profiling box still holds the automatic 0.8167, which lies in 0.5 to 1.5, and
            // 0.45 lies in 0 to 1.
            Assert.True(panel.CheckLimits());
            txtProfilingFactor.Text = "2";
            // 2 is above the profiling maximum of 1.5.
            Assert.False(panel.CheckLimits());
            Assert.NotEqual("", errMeasure.GetError(txtProfilingFactor));
            // Only the box that failed is marked.
            Assert.Equal("", errMeasure.GetError(panel.Controls["txtInsertionFactor"]));

            panel.ClearLimits();
            // ClearLimits is expected to switch back to automatic factors as well as clearing the
            // marks.
            Assert.True(((CheckBox)panel.Controls["chkAutomatic"]).Checked);
            Assert.Equal("", errMeasure.GetError(txtProfilingFactor));

            ProfileFactors oldPanel = new ProfileFactors(new PrimeProbe2Logger("3.9"));
            oldPanel.Controls["txtProfilingFactor"].Text = "2";
            // Before version 3.10 the limits are not checked, so 2 passes.
            Assert.True(oldPanel.CheckLimits());
        }
    }
}
