using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App {
    public sealed class SettingsForm2 : Form {
        private CheckBox primaryCheckBox;
        private Label primaryLabel;
        private GroupBox primaryGroupBox;
        private GroupBox secondaryGroupBox;
        private GroupBox extraGroupBox;
        private Label extraLabel;
        private TextBox extraTextBox;
        private Label secondaryLabel;
        private CheckBox secondaryCheckBox;
        private GroupBox tertiaryGroupBox;
        private CheckBox tertiaryCheckBox;
        private Label tertiaryLabel;
        private IContainer components = null;

        public SettingsForm2() {
            InitializeComponent();
            primaryCheckBox.Checked = AppBootstrap.GetTimer().PrimaryOption;
            secondaryCheckBox.Checked = AppBootstrap.GetTimer().SecondaryOption;
            tertiaryCheckBox.Checked = AppBootstrap.GetTimer().TertiaryOption;
        }

        private void primaryCheckBox_CheckedChanged(object sender, EventArgs e) {
            AppBootstrap.GetTimer().PrimaryOption = primaryCheckBox.Checked;
        }

        private void SettingsForm2_FormClosing(object sender, FormClosingEventArgs e) {
            e.Cancel = true;
            Visible = false;
        }

        private void secondaryCheckBox_CheckedChanged(object sender, EventArgs e) {
            AppBootstrap.GetTimer().SecondaryOption = secondaryCheckBox.Checked;
        }

        private void SettingsForm2_Load(object sender, EventArgs e) {
        }

        private void tertiaryCheckBox_CheckedChanged(object sender, EventArgs e) {
            AppBootstrap.GetTimer().TertiaryOption = tertiaryCheckBox.Checked;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager
                resources = new System.ComponentModel.ComponentResourceManager(typeof (SettingsForm2));
            primaryCheckBox = new CheckBox();
            primaryLabel = new Label();
            primaryGroupBox = new GroupBox();
            secondaryGroupBox = new GroupBox();
            secondaryLabel = new Label();
            secondaryCheckBox = new CheckBox();
            extraGroupBox = new GroupBox();
            extraLabel = new Label();
            extraTextBox = new TextBox();
            tertiaryGroupBox = new GroupBox();
            tertiaryCheckBox = new CheckBox();
            tertiaryLabel = new Label();
            primaryGroupBox.SuspendLayout();
            secondaryGroupBox.SuspendLayout();
            extraGroupBox.SuspendLayout();
            tertiaryGroupBox.SuspendLayout();
            SuspendLayout();
            primaryCheckBox.AutoSize = true;
            primaryCheckBox.Location = new System.Drawing.Point(34, 63);
            primaryCheckBox.Name = StringTable.GetString(35679);
            primaryCheckBox.Size = new System.Drawing.Size(257, 16);
            primaryCheckBox.TabIndex = 0;
            primaryCheckBox.Text = StringTable.GetString(35724);
            primaryCheckBox.UseVisualStyleBackColor = true;
            primaryCheckBox.CheckedChanged += new EventHandler(primaryCheckBox_CheckedChanged);
            primaryLabel.AutoSize = true;
            primaryLabel.Location = new System.Drawing.Point(32, 26);
            primaryLabel.Name = StringTable.GetString(4853);
            primaryLabel.Size = new System.Drawing.Size(281, 24);
            primaryLabel.TabIndex = 1;
            primaryLabel.Text = StringTable.GetString(35775);
            primaryGroupBox.Controls.Add(primaryLabel);
            primaryGroupBox.Controls.Add(primaryCheckBox);
            primaryGroupBox.Location = new System.Drawing.Point(12, 12);
            primaryGroupBox.Name = StringTable.GetString(31812);
            primaryGroupBox.Size = new System.Drawing.Size(437, 96);
            primaryGroupBox.TabIndex = 2;
            primaryGroupBox.TabStop = false;
            primaryGroupBox.Text = StringTable.GetString(35876);
            secondaryGroupBox.Controls.Add(secondaryLabel);
            secondaryGroupBox.Controls.Add(secondaryCheckBox);
            secondaryGroupBox.Location = new System.Drawing.Point(12, 210);
            secondaryGroupBox.Name = StringTable.GetString(31844);
            secondaryGroupBox.Size = new System.Drawing.Size(437, 79);
            secondaryGroupBox.TabIndex = 3;
            secondaryGroupBox.TabStop = false;
            secondaryGroupBox.Text = StringTable.GetString(35891);
            secondaryLabel.AutoSize = true;
            secondaryLabel.Location = new System.Drawing.Point(32, 25);
            secondaryLabel.Name = StringTable.GetString(7003);
            secondaryLabel.Size = new System.Drawing.Size(170, 12);
            secondaryLabel.TabIndex = 1;
            secondaryLabel.Text = StringTable.GetString(35896);
            secondaryCheckBox.AutoSize = true;
            secondaryCheckBox.Location = new System.Drawing.Point(34, 47);
            secondaryCheckBox.Name = StringTable.GetString(35929);
            secondaryCheckBox.Size = new System.Drawing.Size(85, 16);
            secondaryCheckBox.TabIndex = 0;
            secondaryCheckBox.Text = StringTable.GetString(35958);
            secondaryCheckBox.UseVisualStyleBackColor = true;
            secondaryCheckBox.CheckedChanged += new EventHandler(secondaryCheckBox_CheckedChanged);
            extraGroupBox.Controls.Add(extraLabel);
            extraGroupBox.Controls.Add(extraTextBox);
            extraGroupBox.Location = new System.Drawing.Point(15, 309);
            extraGroupBox.Name = StringTable.GetString(35973);
            extraGroupBox.Size = new System.Drawing.Size(437, 92);
            extraGroupBox.TabIndex = 4;
            extraGroupBox.TabStop = false;
            extraGroupBox.Text = StringTable.GetString(35992);
            extraGroupBox.Visible = false;
            extraLabel.AutoSize = true;
            extraLabel.Location = new System.Drawing.Point(30, 42);
            extraLabel.Name = StringTable.GetString(4651);
            extraLabel.Size = new System.Drawing.Size(84, 12);
            extraLabel.TabIndex = 1;
            extraLabel.Text = StringTable.GetString(36005);
            extraTextBox.Location = new System.Drawing.Point(120, 39);
            extraTextBox.Name = StringTable.GetString(7291);
            extraTextBox.Size = new System.Drawing.Size(100, 19);
            extraTextBox.TabIndex = 0;
            tertiaryGroupBox.Controls.Add(tertiaryCheckBox);
            tertiaryGroupBox.Controls.Add(tertiaryLabel);
            tertiaryGroupBox.Location = new System.Drawing.Point(12, 116);
            tertiaryGroupBox.Name = StringTable.GetString(36024);
            tertiaryGroupBox.Size = new System.Drawing.Size(446, 88);
            tertiaryGroupBox.TabIndex = 6;
            tertiaryGroupBox.TabStop = false;
            tertiaryGroupBox.Text = StringTable.GetString(36043);
            tertiaryCheckBox.AutoSize = true;
            tertiaryCheckBox.Location = new System.Drawing.Point(34, 53);
            tertiaryCheckBox.Name = StringTable.GetString(36056);
            tertiaryCheckBox.Size = new System.Drawing.Size(143, 16);
            tertiaryCheckBox.TabIndex = 1;
            tertiaryCheckBox.Text = StringTable.GetString(36077);
            tertiaryCheckBox.UseVisualStyleBackColor = true;
            tertiaryCheckBox.CheckedChanged += new System.EventHandler(tertiaryCheckBox_CheckedChanged);
            tertiaryLabel.AutoSize = true;
            tertiaryLabel.Location = new System.Drawing.Point(32, 29);
            tertiaryLabel.Name = StringTable.GetString(36122);
            tertiaryLabel.Size = new System.Drawing.Size(260, 12);
            tertiaryLabel.TabIndex = 0;
            tertiaryLabel.Text = StringTable.GetString(36135);
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(464, 296);
            Controls.Add(tertiaryGroupBox);
            Controls.Add(extraGroupBox);
            Controls.Add(secondaryGroupBox);
            Controls.Add(primaryGroupBox);
            Icon = (System.Drawing.Icon) resources.GetObject(StringTable.GetString(4925));
            Name = StringTable.GetString(36190);
            Text = StringTable.GetString(30319);
            FormClosing += new FormClosingEventHandler(SettingsForm2_FormClosing);
            Load += new EventHandler(SettingsForm2_Load);
            primaryGroupBox.ResumeLayout(false);
            primaryGroupBox.PerformLayout();
            secondaryGroupBox.ResumeLayout(false);
            secondaryGroupBox.PerformLayout();
            extraGroupBox.ResumeLayout(false);
            extraGroupBox.PerformLayout();
            tertiaryGroupBox.ResumeLayout(false);
            tertiaryGroupBox.PerformLayout();
            ResumeLayout(false);
        }
    }
}
