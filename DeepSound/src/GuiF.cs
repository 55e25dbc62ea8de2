using System;
using System.ComponentModel;
using System.Windows.Forms;
using DeepSound.Logic;

namespace DeepSound
{
    /// <summary>
    /// Main window. It holds the coder that the settings dialog reads and writes.
    /// </summary>
    public class GuiF : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Button btnCarrier;
        private Button btnSettings;
        private Label lblOutputCaption;
        private Label lblOutputFile;
        private OpenFileDialog openCarrierDialog;

        public WawCoder coder = new WawCoder();

        public GuiF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(GuiF));
            btnCarrier = new Button();
            btnSettings = new Button();
            lblOutputCaption = new Label();
            lblOutputFile = new Label();
            openCarrierDialog = new OpenFileDialog();
            SuspendLayout();
            // 
            // btnCarrier
            // 
            resources.ApplyResources(btnCarrier, "btnCarrier");
            btnCarrier.Name = "btnCarrier";
            btnCarrier.UseVisualStyleBackColor = true;
            btnCarrier.Click += btnCarrier_Click;
            // 
            // btnSettings
            // 
            resources.ApplyResources(btnSettings, "btnSettings");
            btnSettings.Name = "btnSettings";
            btnSettings.UseVisualStyleBackColor = true;
            btnSettings.Click += btnSettings_Click;
            // 
            // lblOutputCaption
            // 
            resources.ApplyResources(lblOutputCaption, "lblOutputCaption");
            lblOutputCaption.Name = "lblOutputCaption";
            // 
            // lblOutputFile
            // 
            resources.ApplyResources(lblOutputFile, "lblOutputFile");
            lblOutputFile.Name = "lblOutputFile";
            // 
            // openCarrierDialog
            // 
            resources.ApplyResources(openCarrierDialog, "openCarrierDialog");
            // 
            // GuiF
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btnCarrier);
            Controls.Add(btnSettings);
            Controls.Add(lblOutputCaption);
            Controls.Add(lblOutputFile);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "GuiF";
            ResumeLayout(false);
        }

        private void btnCarrier_Click(object sender, EventArgs e)
        {
            if (openCarrierDialog.ShowDialog(this) == DialogResult.OK)
            {
                coder.BaseFile = new AudioFile(openCarrierDialog.FileName);
            }
        }

        /// <summary>
        /// The dialog reaches the coder through its Owner, so it is shown with this window as owner.
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            using (var settings = new SettingsForm())
            {
                settings.ShowDialog(this);
            }
            lblOutputFile.Text = coder.EncoderOutputFilePath;
        }
    }
}
