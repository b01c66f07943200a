/*
 * Builds a window with one tab for each of two settings panels, both built on the same logger
 * model. A Check button runs CheckLimits on every panel and shows the combined result in the title
 * bar. The firmware version comes from the first argument, or "3.10" when none is given.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Valmebex.Logger.PrimeMag.UI;
using Valmebex.Logger.PrimeProbe2;

namespace Example
{
    /// <summary>
    /// Host window for the two panels, for a logger with the firmware version given as first argument.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            PrimeProbe2Logger logger = new PrimeProbe2Logger(args.Length > 0 ? args[0] : "3.10");

            Form form = new Form();
            form.Text = "Logger settings";
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            List<AdvInterface> panels = new List<AdvInterface>();
            // The panel's own Text becomes the tab caption, so each panel should set Text before
            // this point.
            foreach (UserControl panel in new UserControl[] { new OutputsCtrl(logger), new ProfileFactors(logger) })
            {
                TabPage page = new TabPage(panel.Text);
                page.Controls.Add(panel);
                tabs.TabPages.Add(page);
                // The cast throws InvalidCastException for any panel that does not implement
                // AdvInterface.
                panels.Add((AdvInterface)panel);
            }

            Button check = new Button();
            check.Text = "Check";
            check.Dock = DockStyle.Bottom;
            check.Click += delegate
            {
                bool ok = true;
                foreach (AdvInterface panel in panels)
                {
                    // Every panel is checked, so each one marks its own errors.
                    ok = panel.CheckLimits() && ok;
                }
                form.Text = ok ? "Logger settings: all passed" : "Logger settings: check failed";
            };

            form.Controls.Add(tabs);
            form.Controls.Add(check);
            // Blocks until the window closes.
            Application.Run(form);
        }
    }
}
