/*
 * Lets the user choose the function of each of two logger outputs from two drop-down lists and
 * writes each choice straight into the logger's Properties. Both lists are bound to
 * Outputs.GetOutputs() with Funct as the value member, so the current choice is found by its
 * Funct. Each list's SelectedIndexChanged handler stores the selected Outputs item back. Update
 * re-reads both outputs from a logger, moving to the UI thread with BeginInvoke when needed.
 * ShowInfo flags a list when a change entry names its output command, and ClearInfo removes those
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

using Valmebex.Logger.PrimeProbe2;
using Valmebex.Utilities;

namespace Valmebex.Logger.PrimeMag.UI
{
    public class OutputsCtrl : UserControl,AdvInterface
    {
        private Label label2;
        /// <summary>
        /// Shared by all instances and used here only for the control's caption.
        /// </summary>
        private static ResourceManagerEx resourceManager = new ResourceManagerEx("Valmebex.Logger.PrimeMag.UI.Language", Assembly.GetExecutingAssembly()); 
        private Label label1;
        private ComboBox cmbOutput1;
        private ComboBox cmbOutput2;
        private PrimeProbe2Logger m_PP2Logger;
        private ErrorProvider infoProvider;
        private IContainer components;
        public OutputsCtrl(PrimeProbe2Logger a_PP2Logger)
        {
            m_PP2Logger = a_PP2Logger;
            this.InitializeComponent();


            this.Text = resourceManager.GetString("srOutputs");

            m_PP2Logger = a_PP2Logger;
            // Binding a combo selects its first item and stores it, so the logger's own functions
            // are read first.
            Outputs output1 = m_PP2Logger.Properties.Output1;
            Outputs output2 = m_PP2Logger.Properties.Output2;

            cmbOutput1.DataSource = Outputs.GetOutputs();
            cmbOutput1.DisplayMember = "Description";
            cmbOutput1.ValueMember = "Funct";
            // Selecting by Funct matches the stored output against a fresh list item; if the index
            // moves, SelectedIndexChanged then stores that list item.
            cmbOutput1.SelectedValue = output1.Funct;

            cmbOutput2.DataSource = Outputs.GetOutputs();
            cmbOutput2.DisplayMember = "Description";
            cmbOutput2.ValueMember = "Funct";
            cmbOutput2.SelectedValue = output2.Funct;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputsCtrl));
            this.cmbOutput1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbOutput2 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.infoProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbOutput1
            // 
            this.cmbOutput1.AccessibleDescription = null;
            this.cmbOutput1.AccessibleName = null;
            resources.ApplyResources(this.cmbOutput1, "cmbOutput1");
            this.cmbOutput1.BackgroundImage = null;
            this.cmbOutput1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.infoProvider.SetError(this.cmbOutput1, resources.GetString("cmbOutput1.Error"));
            this.cmbOutput1.Font = null;
            this.infoProvider.SetIconAlignment(this.cmbOutput1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbOutput1.IconAlignment"))));
            this.infoProvider.SetIconPadding(this.cmbOutput1, ((int)(resources.GetObject("cmbOutput1.IconPadding"))));
            this.cmbOutput1.Name = "cmbOutput1";
            this.cmbOutput1.SelectedIndexChanged += new System.EventHandler(this.cmbOutput1_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.infoProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.label2.Font = null;
            this.infoProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.infoProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            // 
            // cmbOutput2
            // 
            this.cmbOutput2.AccessibleDescription = null;
            this.cmbOutput2.AccessibleName = null;
            resources.ApplyResources(this.cmbOutput2, "cmbOutput2");
            this.cmbOutput2.BackgroundImage = null;
            this.cmbOutput2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.infoProvider.SetError(this.cmbOutput2, resources.GetString("cmbOutput2.Error"));
            this.cmbOutput2.Font = null;
            this.infoProvider.SetIconAlignment(this.cmbOutput2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbOutput2.IconAlignment"))));
            this.infoProvider.SetIconPadding(this.cmbOutput2, ((int)(resources.GetObject("cmbOutput2.IconPadding"))));
            this.cmbOutput2.Name = "cmbOutput2";
            this.cmbOutput2.SelectedIndexChanged += new System.EventHandler(this.cmbOutput2_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.infoProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.label1.Font = null;
            this.infoProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.infoProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            // 
            // infoProvider
            // 
            this.infoProvider.ContainerControl = this;
            resources.ApplyResources(this.infoProvider, "infoProvider");
            // 
            // OutputsCtrl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbOutput2);
            this.Controls.Add(this.cmbOutput1);
            this.Controls.Add(this.label2);
            this.infoProvider.SetError(this, resources.GetString("$this.Error"));
            this.Font = null;
            this.infoProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.infoProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "OutputsCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private void cmbOutput1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast holds because the list items come from Outputs.GetOutputs(); the whole item
            // is stored, not just its Funct.
            m_PP2Logger.Properties.Output1 = (Outputs)cmbOutput1.SelectedItem;
        }

        private void cmbOutput2_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_PP2Logger.Properties.Output2 = (Outputs)cmbOutput2.SelectedItem;
        }

        public void ClearResets()
        {
        }

        /// <summary>
        /// Returns false when at least one entry concerns either output, and true for an empty list
        /// or one with only other commands; a later message for the same list replaces an earlier
        /// one.
        /// </summary>
        public bool ShowInfo(List<ChangeInfo> changeList)
        {
            bool ok = true;
            foreach (ChangeInfo cl in changeList)
            {
                switch (cl.Command)
                {

                    case PrimeProbe2Commands.Commands.SetPJOutputPJOut1:
                        infoProvider.SetError(cmbOutput1, cl.Message);
                        ok = false;
                        break;
                    case PrimeProbe2Commands.Commands.SetPJOutputPJOut2:
                        infoProvider.SetError(cmbOutput2, cl.Message);
                        ok = false;
                        break;
                }
            }

            return ok;
        }

        public void ClearInfo()
        {
            // An empty message removes the error icon from the list.
            infoProvider.SetError(cmbOutput1, "");
            infoProvider.SetError(cmbOutput2, "");
        }

        private delegate void SetUI(PrimeProbe2Logger a_PP2Logger);

        public void Update(PrimeProbe2Logger a_PP2Logger)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                SetUI d = new SetUI(Update);
                // Queues the same call on the UI thread and returns at once, so the lists change
                // only after this method has returned.
                this.BeginInvoke(d, new object[] { a_PP2Logger });
            }
            else
            {
                m_PP2Logger = a_PP2Logger;
                // As in the constructor, a moved selection fires SelectedIndexChanged, which
                // writes the matching list item back into Properties.
                cmbOutput1.SelectedValue = m_PP2Logger.Properties.Output1.Funct;
                cmbOutput2.SelectedValue = m_PP2Logger.Properties.Output2.Funct;
            }
        }

        /// <summary>
        /// Comprueba el valor de los límites active que estén en el formulario.
        /// </summary>
        public bool CheckLimits()
        {
            return true;
        }

        /// <summary>
        /// Deja los valores de active a su estado original.
        /// </summary>
        public void ClearLimits()
        {
        }
    }
}
