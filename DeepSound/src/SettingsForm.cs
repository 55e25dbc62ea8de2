/*
 * Runs a settings dialog that loads saved user settings into its controls and, on OK, checks the
 * input and writes the choices both to the owner's coder object and to Settings.Default. Load
 * binds the language and output-format lists and selects their stored entries, and Shown then
 * fills in the output folder and the quality radio buttons. When the OK handler finds bad input it
 * warns the user and sets dontClose, which the FormClosing handler uses up to keep the dialog
 * open. The form expects a GuiF as its Owner, because every coder access goes through ParrentForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DeepSound.Logic;
using DeepSound.Properties;
using Raltanex.Utils;
using Raltanex.WinFormsUtils;
using Resources = DeepSound.Properties.Resources;

namespace DeepSound
{
    /// <summary>
    /// InitializeComponent sets btnOk as AcceptButton and btnCancel as CancelButton, so Enter runs
    /// the OK validation and Esc closes with DialogResult.Cancel.
    /// </summary>
    public class SettingsForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label lblPass;
        private TextBox txbPass;
        private CheckBox chBPass;
        private TextBox txbOutput;
        private Button btnOutput;
        private Label lblOutput;
        private Button btnCancel;
        private Button btnOk;
        private RadioButton rdBtnQualityLow;
        private RadioButton rdBtnQualityNormal;
        private RadioButton rdBtnQualityHigh;
        private FolderBrowserDialog folderDialog;
        private ComboBox cbLanguage;
        public GroupBox gbModyKvality;
        private GroupBox gbEncrypting;
        private GroupBox gbMain;
        private Label label1;
        private ComboBox cbOutputFormat;
        /// <summary>
        /// Set when OK fails validation. Because btnOk carries DialogResult.OK, the form starts
        /// closing after the click handler returns. Settings_FormClosing cancels that one close and
        /// clears the flag.
        /// </summary>
        private bool dontClose;

        /// <summary>
        /// The dialog must be shown with a GuiF as its Owner. Otherwise the cast throws, or with no
        /// owner every coder access fails.
        /// </summary>
        public GuiF ParrentForm
        {
            get { return (GuiF)Owner; }
        }

        public SettingsForm()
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
            Label currentLanguageLabel;
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            lblPass = new Label();
            txbPass = new TextBox();
            chBPass = new CheckBox();
            txbOutput = new TextBox();
            btnOutput = new Button();
            lblOutput = new Label();
            btnCancel = new Button();
            btnOk = new Button();
            rdBtnQualityLow = new RadioButton();
            rdBtnQualityNormal = new RadioButton();
            rdBtnQualityHigh = new RadioButton();
            folderDialog = new FolderBrowserDialog();
            cbLanguage = new ComboBox();
            gbModyKvality = new GroupBox();
            gbEncrypting = new GroupBox();
            gbMain = new GroupBox();
            label1 = new Label();
            cbOutputFormat = new ComboBox();
            currentLanguageLabel = new Label();
            gbModyKvality.SuspendLayout();
            gbEncrypting.SuspendLayout();
            gbMain.SuspendLayout();
            SuspendLayout();
            // 
            // currentLanguageLabel
            // 
            resources.ApplyResources(currentLanguageLabel, "currentLanguageLabel");
            currentLanguageLabel.Name = "currentLanguageLabel";
            // 
            // lblPass
            // 
            resources.ApplyResources(lblPass, "lblPass");
            lblPass.Name = "lblPass";
            // 
            // txbPass
            // 
            resources.ApplyResources(txbPass, "txbPass");
            txbPass.Name = "txbPass";
            txbPass.UseSystemPasswordChar = true;
            // 
            // chBPass
            // 
            resources.ApplyResources(chBPass, "chBPass");
            chBPass.Name = "chBPass";
            chBPass.UseVisualStyleBackColor = true;
            chBPass.CheckedChanged += chBPass_CheckedChanged;
            // 
            // txbOutput
            // 
            resources.ApplyResources(txbOutput, "txbOutput");
            txbOutput.Name = "txbOutput";
            // 
            // btnOutput
            // 
            resources.ApplyResources(btnOutput, "btnOutput");
            btnOutput.Name = "btnOutput";
            btnOutput.UseVisualStyleBackColor = true;
            btnOutput.Click += btnOutput_Click;
            // 
            // lblOutput
            // 
            resources.ApplyResources(lblOutput, "lblOutput");
            lblOutput.Name = "lblOutput";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // rdBtnQualityLow
            // 
            resources.ApplyResources(rdBtnQualityLow, "rdBtnQualityLow");
            rdBtnQualityLow.Name = "rdBtnQualityLow";
            rdBtnQualityLow.UseVisualStyleBackColor = true;
            // 
            // rdBtnQualityNormal
            // 
            resources.ApplyResources(rdBtnQualityNormal, "rdBtnQualityNormal");
            rdBtnQualityNormal.Checked = true;
            rdBtnQualityNormal.Name = "rdBtnQualityNormal";
            rdBtnQualityNormal.TabStop = true;
            rdBtnQualityNormal.UseVisualStyleBackColor = true;
            // 
            // rdBtnQualityHigh
            // 
            resources.ApplyResources(rdBtnQualityHigh, "rdBtnQualityHigh");
            rdBtnQualityHigh.Name = "rdBtnQualityHigh";
            rdBtnQualityHigh.UseVisualStyleBackColor = true;
            // 
            // cbLanguage
            // 
            cbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(cbLanguage, "cbLanguage");
            cbLanguage.FormattingEnabled = true;
            cbLanguage.Name = "cbLanguage";
            // 
            // gbModyKvality
            // 
            gbModyKvality.Controls.Add(rdBtnQualityHigh);
            gbModyKvality.Controls.Add(rdBtnQualityLow);
            gbModyKvality.Controls.Add(rdBtnQualityNormal);
            resources.ApplyResources(gbModyKvality, "gbModyKvality");
            gbModyKvality.Name = "gbModyKvality";
            gbModyKvality.TabStop = false;
            // 
            // gbEncrypting
            // 
            gbEncrypting.Controls.Add(txbPass);
            gbEncrypting.Controls.Add(lblPass);
            gbEncrypting.Controls.Add(chBPass);
            resources.ApplyResources(gbEncrypting, "gbEncrypting");
            gbEncrypting.Name = "gbEncrypting";
            gbEncrypting.TabStop = false;
            // 
            // gbMain
            // 
            gbMain.Controls.Add(cbOutputFormat);
            gbMain.Controls.Add(label1);
            gbMain.Controls.Add(currentLanguageLabel);
            gbMain.Controls.Add(txbOutput);
            gbMain.Controls.Add(btnOutput);
            gbMain.Controls.Add(cbLanguage);
            gbMain.Controls.Add(lblOutput);
            resources.ApplyResources(gbMain, "gbMain");
            gbMain.Name = "gbMain";
            gbMain.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // cbOutputFormat
            // 
            cbOutputFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(cbOutputFormat, "cbOutputFormat");
            cbOutputFormat.FormattingEnabled = true;
            cbOutputFormat.Name = "cbOutputFormat";
            // 
            // SettingsForm
            // 
            AcceptButton = btnOk;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(gbMain);
            Controls.Add(gbEncrypting);
            Controls.Add(gbModyKvality);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SettingsForm";
            FormClosing += Settings_FormClosing;
            Load += SettingsForm_Load;
            Shown += Settings_Shown;
            gbModyKvality.ResumeLayout(false);
            gbModyKvality.PerformLayout();
            gbEncrypting.ResumeLayout(false);
            gbEncrypting.PerformLayout();
            gbMain.ResumeLayout(false);
            gbMain.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Binds a fixed two-item list whose display text comes from resources and whose values are
        /// culture names. DisplayMember and ValueMember name ComboItem properties, so SelectedValue
        /// returns a culture string such as "en-US". It is public and takes the combo as a
        /// parameter, so any ComboBox can be filled this way.
        /// </summary>
        public void SetLanguagesComboBox(ComboBox cbLanguage)
        {
            var items = new List<ComboItem> {
                new ComboItem(Resources.T021, "sk-SK"),
                new ComboItem(Resources.T020, "en-US")
            };

            cbLanguage.DataSource = items;
            cbLanguage.DisplayMember = "Text";
            cbLanguage.ValueMember = "Value";
        }

        private void SettingsForm_Load(object sender, EventArgs e)
        {
            // The data sources must be bound before SelectedValue and SelectedIndex are set below.
            SetLanguagesComboBox(cbLanguage);
            // The format list shows SecondObject and uses FirstObject as its value. btnOk_Click
            // later uses that value as the output file extension.
            cbOutputFormat.DataSource = TempWavFactory.Instance.SupportedOutputFormats;
            cbOutputFormat.DisplayMember = "SecondObject";
            cbOutputFormat.ValueMember = "FirstObject";

            cbLanguage.SelectedValue = Settings.Default.CurrentLanguage;
            // The stored index must lie within SupportedOutputFormats. Setting SelectedIndex
            // outside the list throws.
            cbOutputFormat.SelectedIndex = Settings.Default.CurrentOutputFileTypeIndex;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Encryption is only validated when its box is checked.
            if (chBPass.Checked)
            {
                if (txbPass.Text.Length == 0)
                {
                    MessageBoxUtils.WarningOk(Resources.T007);
                    dontClose = true;
                    return;
                }
                else
                {
                    // Key is set before the folder check below runs, so it is already on the coder
                    // even if that check fails. When encryption is unchecked, this method leaves
                    // Key unchanged.
                    ParrentForm.coder.Key = txbPass.Text;
                }
            }
            // The folder must be non-empty and must exist at the moment OK is clicked.
            if (string.IsNullOrEmpty(txbOutput.Text) || !Directory.Exists(txbOutput.Text))
            {
                MessageBoxUtils.WarningOk(Resources.T025);
                dontClose = true;
                return;
            }
            ParrentForm.coder.Encrypt = chBPass.Checked;
            ParrentForm.coder.EncoderOutputFilePath = txbOutput.Text;

            // The setting is saved before a file name is appended further down, so it holds only
            // the folder.
            Settings.Default.OutputPath = ParrentForm.coder.EncoderOutputFilePath;

            // The three radio buttons share one group box, so exactly one branch applies, and
            // anything that is neither Low nor Normal counts as High.
            if (rdBtnQualityLow.Checked)
            {
                ParrentForm.coder.EncodeQualityMode = WawCoder.EncodeModes.LowQuality;
            }
            else if (rdBtnQualityNormal.Checked)
            {
                ParrentForm.coder.EncodeQualityMode = WawCoder.EncodeModes.NormalQuality;
            }
            else
            {
                ParrentForm.coder.EncodeQualityMode = WawCoder.EncodeModes.HiQuality;
            }

            // Stored as an int. Settings_Shown casts it back to EncodeModes.
            Settings.Default.EncodeQuality = (int)ParrentForm.coder.EncodeQualityMode;
            // Stores the culture string from the bound language list.
            Settings.Default.CurrentLanguage = cbLanguage.SelectedValue.ToString();
            // Stores the position, not the value, so the saved setting depends on the order of
            // SupportedOutputFormats.
            Settings.Default.CurrentOutputFileTypeIndex = cbOutputFormat.SelectedIndex;
            // Writes every change made above to persistent storage in one call.
            Settings.Default.Save();

            // For example, folder "C:\out", base file "song.mp3" and format value "wav" give
            // "C:\out\song.wav".
            if (ParrentForm.coder.BaseFile != null)
            {
                // Runs only when a base file is loaded. Otherwise EncoderOutputFilePath stays as
                // the bare folder.
                ParrentForm.coder.EncoderOutputFilePath = Path.Combine(ParrentForm.coder.EncoderOutputFilePath, Path.ChangeExtension(ParrentForm.coder.BaseFile.FileName, cbOutputFormat.SelectedValue.ToString()));
            }
            // dontClose is false on this path, so FormClosing lets the close go ahead.
            DialogResult = DialogResult.OK;
        }

        private void chBPass_CheckedChanged(object sender, EventArgs e)
        {
            // Shows or hides the password label and box together with the checkbox.
            lblPass.Visible = txbPass.Visible = chBPass.Checked;
        }

        private void Settings_Shown(object sender, EventArgs e)
        {
            // Runs after Load, so the lists are already bound by the time these controls are
            // filled.
            txbOutput.Text = Settings.Default.OutputPath;

            // Any stored value outside the three modes keeps the designer default, Normal.
            switch ((WawCoder.EncodeModes)Settings.Default.EncodeQuality)
            {
                case WawCoder.EncodeModes.LowQuality:
                    rdBtnQualityLow.Checked = true;
                    break;
                case WawCoder.EncodeModes.NormalQuality:
                    rdBtnQualityNormal.Checked = true;
                    break;
                case WawCoder.EncodeModes.HiQuality:
                    rdBtnQualityHigh.Checked = true;
                    break;
            }
            // Clears a flag left over from an earlier showing of this form.
            dontClose = false;
        }

        private void btnOutput_Click(object sender, EventArgs e)
        {
            // The browser starts at the saved folder, not at the text box contents.
            folderDialog.SelectedPath = Settings.Default.OutputPath;
            // On Cancel the text box keeps whatever it already holds.
            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                txbOutput.Text = folderDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Cancels only the close that follows a failed validation. Cancel and the window's close
        /// button still close normally.
        /// </summary>
        private void Settings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dontClose)
            {
                e.Cancel = true;
                dontClose = false;
            }
        }
    }
}
