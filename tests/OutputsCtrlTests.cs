/*
 * Tests the outputs panel through its child controls, found by the names cmbOutput1 and
 * cmbOutput2, and through a private ErrorProvider read by reflection. The assembly attribute makes
 * every test class in the assembly run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using Valmebex.Logger.PrimeMag.UI;
using Valmebex.Logger.PrimeProbe2;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Valmebex.Logger.PrimeMag.UI.Tests
{
    public class OutputsCtrlTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test starts with its own
        /// logger set to the defaults.
        /// </summary>
        private PrimeProbe2Logger m_Logger = new PrimeProbe2Logger("3.10");

        private static Outputs Output(Outputs.Functions funct)
        {
            // Matches on Funct because each GetOutputs call returns new objects. Returns null for
            // a function not in the list.
            return Outputs.GetOutputs().Find(o => o.Funct == funct);
        }

        /// <summary>
        /// This is internal so that ProfileFactorsTests can use it too. It finds only private
        /// instance fields declared on the runtime type. A wrong name makes GetField return null,
        /// and the GetValue call then throws.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void OpensOnTheLoggerFunctionsAndKeepsThem()
        {
            m_Logger.Properties.Output1 = Output(Outputs.Functions.ForwardPulse);
            m_Logger.Properties.Output2 = Output(Outputs.Functions.Alarm);

            OutputsCtrl panel = new OutputsCtrl(m_Logger);

            // The combo's SelectedValue is expected to be the Functions value, not the Outputs
            // item.
            Assert.Equal(Outputs.Functions.ForwardPulse, ((ComboBox)panel.Controls["cmbOutput1"]).SelectedValue);
            Assert.Equal(Outputs.Functions.Alarm, ((ComboBox)panel.Controls["cmbOutput2"]).SelectedValue);
            // Opening the panel must not overwrite the logger's settings with the first list item.
            Assert.Equal(Outputs.Functions.ForwardPulse, m_Logger.Properties.Output1.Funct);
            Assert.Equal(Outputs.Functions.Alarm, m_Logger.Properties.Output2.Funct);
        }

        [Fact]
        public void PickingAFunctionStoresTheListItem()
        {
            m_Logger.Properties.Output1 = Output(Outputs.Functions.ReversePulse);
            OutputsCtrl panel = new OutputsCtrl(m_Logger);
            ComboBox cmbOutput2 = (ComboBox)panel.Controls["cmbOutput2"];

            // Index 3 is Alarm in the GetOutputs order.
            cmbOutput2.SelectedIndex = 3;

            // Same, not Equal: the property must hold the combo's own item.
            Assert.Same(cmbOutput2.SelectedItem, m_Logger.Properties.Output2);
            Assert.Equal(Outputs.Functions.Alarm, m_Logger.Properties.Output2.Funct);
            // Changing one combo must leave the other output alone.
            Assert.Equal(Outputs.Functions.ReversePulse, m_Logger.Properties.Output1.Funct);
        }

        [Fact]
        public void UpdateMovesBothCombos()
        {
            OutputsCtrl panel = new OutputsCtrl(m_Logger);
            PrimeProbe2Logger other = new PrimeProbe2Logger("3.10");
            other.Properties.Output1 = Output(Outputs.Functions.Alarm);
            other.Properties.Output2 = Output(Outputs.Functions.ReversePulse);

            // Update is given a different logger than the one the panel was built with.
            panel.Update(other);

            Assert.Equal(Outputs.Functions.Alarm, ((ComboBox)panel.Controls["cmbOutput1"]).SelectedValue);
            Assert.Equal(Outputs.Functions.ReversePulse, ((ComboBox)panel.Controls["cmbOutput2"]).SelectedValue);
        }

        [Fact]
        public void ShowInfoMarksRejectedOutputsAndClearInfoEmptiesThem()
        {
            OutputsCtrl panel = new OutputsCtrl(m_Logger);
            ErrorProvider infoProvider = Field<ErrorProvider>(panel, "infoProvider");
            Control cmbOutput1 = panel.Controls["cmbOutput1"];
            Control cmbOutput2 = panel.Controls["cmbOutput2"];

            // No rejected commands means nothing belongs to the panel, so the result is true.
            Assert.True(panel.ShowInfo(new List<ChangeInfo>()));
            // Each command maps to its own combo, and the message shown is the one the command
            // carried.
            Assert.False(panel.ShowInfo(new List<ChangeInfo> {
                new ChangeInfo(PrimeProbe2Commands.Commands.SetPJOutputPJOut1, "rejected 1"),
                new ChangeInfo(PrimeProbe2Commands.Commands.SetPJOutputPJOut2, "rejected 2") }));
            Assert.Equal("rejected 1", infoProvider.GetError(cmbOutput1));
            Assert.Equal("rejected 2", infoProvider.GetError(cmbOutput2));

            panel.ClearInfo();

            // GetError returns "" once the error text on a control is cleared.
            Assert.Equal("", infoProvider.GetError(cmbOutput1));
            Assert.Equal("", infoProvider.GetError(cmbOutput2));
        }
    }
}
