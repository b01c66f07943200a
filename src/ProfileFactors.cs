/*
 * Shows the logger's insertion and profiling factors in two text boxes, with a check box that
 * switches between automatic and hand-entered factors. Update copies the values from the logger's
 * Properties and subscribes to its pipe-diameter and sensor-insertion events. Each of those
 * events, and each toggle of the box, runs UpdateValues, which enables the text boxes only in
 * manual mode and in automatic mode refills them from Properties. Text typed into a box is parsed
 * and written to Properties as it changes, and CheckLimits checks both boxes against the logger's
 * limits through errMeasure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Reflection;

using Valmebex.Logger.PrimeProbe2;
using PrimeWorks.CommonLib;

namespace Valmebex.Logger.PrimeMag.UI
{
    public class ProfileFactors : UserControl,AdvInterface
    {
        private PrimeProbe2Logger m_PP2Logger;

        private int PipeDiameter;

        private IContainer components;
        private Label lblAutomatic;
        private CheckBox chkAutomatic;
        private Label lblInsertion;
        private Label lblProfiling;
        private ErrorProvider infoProvider;
        private TextBox txtProfilingFactor;
        private TextBox txtInsertionFactor;
        private ErrorProvider errMeasure;

        /// <summary>
        /// Static and used for the caption; inside InitializeComponent a local of the same name
        /// hides it.
        /// </summary>
        private static ResourceManager resources = new ResourceManager("Valmebex.Logger.PrimeMag.UI.Language", Assembly.GetExecutingAssembly());

        public ProfileFactors(PrimeProbe2Logger a_PP2Logger)
        {
            m_PP2Logger = a_PP2Logger;
            InitializeComponent();

            this.Text = resources.GetString("srProfileFactors");

            // Fills the boxes and subscribes to the property events as soon as the control is
            // built.
            Update(a_PP2Logger);
        }

        public void ClearResets()
        {
        }

        public bool ShowInfo(List<ChangeInfo> changeList)
        {
            return true;
        }

        public void ClearInfo()
        {
            infoProvider.SetError(chkAutomatic, "");
        }

        /// <summary>
        /// Comprueba el valor de los límites active que estén en el formulario.
        /// </summary>
        public bool CheckLimits()
        {
            // CheckLimit returns the message shown beside each box and can clear res through the
            // ref argument; when the version check fails, neither box is checked and true is
            // returned.
            bool res = true;

            if (m_PP2Logger.IsVersion3_10orGreater())
            {
                errMeasure.SetError(txtProfilingFactor, m_PP2Logger.Properties.limitProfilingFactor.CheckLimit(txtProfilingFactor.Text, ref res));
                errMeasure.SetError(txtInsertionFactor, m_PP2Logger.Properties.limitInsertionFactor.CheckLimit(txtInsertionFactor.Text, ref res));
            }

            return res;
        }

        /// <summary>
        /// Deja los valores de active a su estado original.
        /// </summary>
        public void ClearLimits()
        {
            // If the box was unchecked, this fires chkAutomatic_CheckedChanged, which restores the
            // automatic values.
            chkAutomatic.Checked = true;
            errMeasure.SetError(txtProfilingFactor, "");
            errMeasure.SetError(txtInsertionFactor, "");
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
                this.BeginInvoke(d, new object[] { a_PP2Logger });
            }
            else
            {
                m_PP2Logger = a_PP2Logger;

                //Nos subscribimos a los cambios en los factores de prefil.
                m_PP2Logger.Properties.PipeDiameterChanged += Properties_PipeDiameterChanged;
                m_PP2Logger.Properties.SensorInsertionChanged += Properties_SensorInsertionChanged;

                // A change here fires chkAutomatic_CheckedChanged, which writes AutomaticFactors
                // back and refreshes the boxes.
                chkAutomatic.Checked = m_PP2Logger.Properties.AutomaticFactors;

                PipeDiameter = m_PP2Logger.Properties.PipeDiameter;
                // Setting these texts fires the TextChanged handlers, so the property gets back
                // the value parsed from four decimals: 1.23456 is shown as "1.2346" and stored as
                // 1.2346.
                txtInsertionFactor.Text = m_PP2Logger.Properties.InsertionFactor.ToString("F4");
                txtProfilingFactor.Text = m_PP2Logger.Properties.ProfileFactor.ToString("F4");
                // CheckedChanged does not run when the box already matches, so the boxes are set here.
                UpdateValues();
            }
        }

        void Properties_SensorInsertionChanged(SensorInsertion sensorinsertion)
        {
            UpdateValues();
        }

        void Properties_PipeDiameterChanged(int newDiameter)
        {
            UpdateValues();
        }

        private void txtInsertionFactor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // When Validate returns true the key is marked handled and never reaches the box.
            e.Handled = PWKeyPress.Validate(txtInsertionFactor, e.KeyChar);
        }

        private void txtInsertionFactor_TextChanged(object sender, EventArgs e)
        {
            double val = 0.0;
            // Text that fails to parse, such as an empty box, leaves InsertionFactor unchanged;
            // parsing uses the current culture, as does the F4 formatting that fills the box.
            if (double.TryParse(txtInsertionFactor.Text, out val))
            {
                m_PP2Logger.Properties.InsertionFactor = val;
            }
        }

        private void txtProfilingFactor_TextChanged(object sender, EventArgs e)
        {
            double val = 0.0;
            if (double.TryParse(txtProfilingFactor.Text, out val))
            {
                m_PP2Logger.Properties.ProfileFactor = val;
            }
        }

        private void txtProfilingFactor_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = PWKeyPress.Validate(txtProfilingFactor, e.KeyChar);
        }

        private void chkAutomatic_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAutomatic.Checked) // Ponemos otra vez el valor automático.
            {
                // The self-assignment acts only through the property's setter, which runs again as
                // the way back to the automatic value, so it must not be removed as a no-op.
                m_PP2Logger.Properties.PipeDiameter = m_PP2Logger.Properties.PipeDiameter;
            }

                    m_PP2Logger.Properties.AutomaticFactors = chkAutomatic.Checked;

            UpdateValues();
        }

        delegate void UpdateValuesCallback();

        /// <summary>
        /// Also called from the property events, so it reposts itself with BeginInvoke when called
        /// off the UI thread.
        /// </summary>
        void UpdateValues()
        {
            if (this.InvokeRequired)
            {
                UpdateValuesCallback d = new UpdateValuesCallback(UpdateValues);
                BeginInvoke(d);
            }
            else
            {
                txtProfilingFactor.Enabled = !chkAutomatic.Checked;
                txtInsertionFactor.Enabled = !chkAutomatic.Checked;
                if (chkAutomatic.Checked)
                {
                    // Only automatic mode overwrites the boxes, so hand-entered text survives
                    // diameter or insertion changes in manual mode.
                    txtInsertionFactor.Text = m_PP2Logger.Properties.InsertionFactor.ToString("F4");
                    txtProfilingFactor.Text = m_PP2Logger.Properties.ProfileFactor.ToString("F4");
                }

            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds both error providers, so disposing it disposes them too.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileFactors));
            this.lblAutomatic = new System.Windows.Forms.Label();
            this.chkAutomatic = new System.Windows.Forms.CheckBox();
            this.lblInsertion = new System.Windows.Forms.Label();
            this.lblProfiling = new System.Windows.Forms.Label();
            this.infoProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtInsertionFactor = new System.Windows.Forms.TextBox();
            this.txtProfilingFactor = new System.Windows.Forms.TextBox();
            this.errMeasure = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errMeasure)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAutomatic
            // 
            this.lblAutomatic.AccessibleDescription = null;
            this.lblAutomatic.AccessibleName = null;
            resources.ApplyResources(this.lblAutomatic, "lblAutomatic");
            this.infoProvider.SetError(this.lblAutomatic, resources.GetString("lblAutomatic.Error"));
            this.errMeasure.SetError(this.lblAutomatic, resources.GetString("lblAutomatic.Error1"));
            this.lblAutomatic.Font = null;
            this.infoProvider.SetIconAlignment(this.lblAutomatic, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblAutomatic.IconAlignment"))));
            this.errMeasure.SetIconAlignment(this.lblAutomatic, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblAutomatic.IconAlignment1"))));
            this.errMeasure.SetIconPadding(this.lblAutomatic, ((int)(resources.GetObject("lblAutomatic.IconPadding"))));
            this.infoProvider.SetIconPadding(this.lblAutomatic, ((int)(resources.GetObject("lblAutomatic.IconPadding1"))));
            this.lblAutomatic.Name = "lblAutomatic";
            // 
            // chkAutomatic
            // 
            this.chkAutomatic.AccessibleDescription = null;
            this.chkAutomatic.AccessibleName = null;
            resources.ApplyResources(this.chkAutomatic, "chkAutomatic");
            this.chkAutomatic.BackgroundImage = null;
            this.chkAutomatic.Checked = true;
            this.chkAutomatic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.infoProvider.SetError(this.chkAutomatic, resources.GetString("chkAutomatic.Error"));
            this.errMeasure.SetError(this.chkAutomatic, resources.GetString("chkAutomatic.Error1"));
            this.chkAutomatic.Font = null;
            this.errMeasure.SetIconAlignment(this.chkAutomatic, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkAutomatic.IconAlignment"))));
            this.infoProvider.SetIconAlignment(this.chkAutomatic, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkAutomatic.IconAlignment1"))));
            this.infoProvider.SetIconPadding(this.chkAutomatic, ((int)(resources.GetObject("chkAutomatic.IconPadding"))));
            this.errMeasure.SetIconPadding(this.chkAutomatic, ((int)(resources.GetObject("chkAutomatic.IconPadding1"))));
            this.chkAutomatic.Name = "chkAutomatic";
            this.chkAutomatic.CheckedChanged += new System.EventHandler(this.chkAutomatic_CheckedChanged);
            // 
            // lblInsertion
            // 
            this.lblInsertion.AccessibleDescription = null;
            this.lblInsertion.AccessibleName = null;
            resources.ApplyResources(this.lblInsertion, "lblInsertion");
            this.infoProvider.SetError(this.lblInsertion, resources.GetString("lblInsertion.Error"));
            this.errMeasure.SetError(this.lblInsertion, resources.GetString("lblInsertion.Error1"));
            this.lblInsertion.Font = null;
            this.infoProvider.SetIconAlignment(this.lblInsertion, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblInsertion.IconAlignment"))));
            this.errMeasure.SetIconAlignment(this.lblInsertion, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblInsertion.IconAlignment1"))));
            this.errMeasure.SetIconPadding(this.lblInsertion, ((int)(resources.GetObject("lblInsertion.IconPadding"))));
            this.infoProvider.SetIconPadding(this.lblInsertion, ((int)(resources.GetObject("lblInsertion.IconPadding1"))));
            this.lblInsertion.Name = "lblInsertion";
            // 
            // lblProfiling
            // 
            this.lblProfiling.AccessibleDescription = null;
            this.lblProfiling.AccessibleName = null;
            resources.ApplyResources(this.lblProfiling, "lblProfiling");
            this.infoProvider.SetError(this.lblProfiling, resources.GetString("lblProfiling.Error"));
            this.errMeasure.SetError(this.lblProfiling, resources.GetString("lblProfiling.Error1"));
            this.lblProfiling.Font = null;
            this.infoProvider.SetIconAlignment(this.lblProfiling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblProfiling.IconAlignment"))));
            this.errMeasure.SetIconAlignment(this.lblProfiling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblProfiling.IconAlignment1"))));
            this.errMeasure.SetIconPadding(this.lblProfiling, ((int)(resources.GetObject("lblProfiling.IconPadding"))));
            this.infoProvider.SetIconPadding(this.lblProfiling, ((int)(resources.GetObject("lblProfiling.IconPadding1"))));
            this.lblProfiling.Name = "lblProfiling";
            // 
            // infoProvider
            // 
            this.infoProvider.ContainerControl = this;
            resources.ApplyResources(this.infoProvider, "infoProvider");
            // 
            // txtInsertionFactor
            // 
            this.txtInsertionFactor.AccessibleDescription = null;
            this.txtInsertionFactor.AccessibleName = null;
            resources.ApplyResources(this.txtInsertionFactor, "txtInsertionFactor");
            this.txtInsertionFactor.BackgroundImage = null;
            this.infoProvider.SetError(this.txtInsertionFactor, resources.GetString("txtInsertionFactor.Error"));
            this.errMeasure.SetError(this.txtInsertionFactor, resources.GetString("txtInsertionFactor.Error1"));
            this.txtInsertionFactor.Font = null;
            this.infoProvider.SetIconAlignment(this.txtInsertionFactor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtInsertionFactor.IconAlignment"))));
            this.errMeasure.SetIconAlignment(this.txtInsertionFactor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtInsertionFactor.IconAlignment1"))));
            this.errMeasure.SetIconPadding(this.txtInsertionFactor, ((int)(resources.GetObject("txtInsertionFactor.IconPadding"))));
            this.infoProvider.SetIconPadding(this.txtInsertionFactor, ((int)(resources.GetObject("txtInsertionFactor.IconPadding1"))));
            this.txtInsertionFactor.Name = "txtInsertionFactor";
            this.txtInsertionFactor.TextChanged += new System.EventHandler(this.txtInsertionFactor_TextChanged);
            this.txtInsertionFactor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInsertionFactor_KeyPress);
            // 
            // txtProfilingFactor
            // 
            this.txtProfilingFactor.AccessibleDescription = null;
            this.txtProfilingFactor.AccessibleName = null;
            resources.ApplyResources(this.txtProfilingFactor, "txtProfilingFactor");
            this.txtProfilingFactor.BackgroundImage = null;
            this.infoProvider.SetError(this.txtProfilingFactor, resources.GetString("txtProfilingFactor.Error"));
            this.errMeasure.SetError(this.txtProfilingFactor, resources.GetString("txtProfilingFactor.Error1"));
            this.txtProfilingFactor.Font = null;
            this.infoProvider.SetIconAlignment(this.txtProfilingFactor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtProfilingFactor.IconAlignment"))));
            this.errMeasure.SetIconAlignment(this.txtProfilingFactor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtProfilingFactor.IconAlignment1"))));
            this.errMeasure.SetIconPadding(this.txtProfilingFactor, ((int)(resources.GetObject("txtProfilingFactor.IconPadding"))));
            this.infoProvider.SetIconPadding(this.txtProfilingFactor, ((int)(resources.GetObject("txtProfilingFactor.IconPadding1"))));
            this.txtProfilingFactor.Name = "txtProfilingFactor";
            this.txtProfilingFactor.TextChanged += new System.EventHandler(this.txtProfilingFactor_TextChanged);
            this.txtProfilingFactor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProfilingFactor_KeyPress);
            // 
            // errMeasure
            // 
            this.errMeasure.ContainerControl = this;
            resources.ApplyResources(this.errMeasure, "errMeasure");
            // 
            // ProfileFactors
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.txtProfilingFactor);
            this.Controls.Add(this.txtInsertionFactor);
            this.Controls.Add(this.lblAutomatic);
            this.Controls.Add(this.chkAutomatic);
            this.Controls.Add(this.lblProfiling);
            this.Controls.Add(this.lblInsertion);
            this.infoProvider.SetError(this, resources.GetString("$this.Error"));
            this.errMeasure.SetError(this, resources.GetString("$this.Error1"));
            this.Font = null;
            this.infoProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errMeasure.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment1"))));
            this.infoProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.errMeasure.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding1"))));
            this.Name = "ProfileFactors";
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errMeasure)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
