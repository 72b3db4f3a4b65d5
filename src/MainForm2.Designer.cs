namespace App
{
    partial class MainForm2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm2));
            this.clientConsole = new System.Windows.Forms.TextBox();
            this.toolbox = new System.Windows.Forms.ToolStrip();
            this.clear = new System.Windows.Forms.ToolStripButton();
            this.toolbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // clientConsole
            // 
            this.clientConsole.BackColor = System.Drawing.SystemColors.Control;
            this.clientConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientConsole.Font = new System.Drawing.Font(StringTable.GetString(24403), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clientConsole.ForeColor = System.Drawing.Color.Black;
            this.clientConsole.Location = new System.Drawing.Point(0, 0);
            this.clientConsole.Multiline = true;
            this.clientConsole.Name = StringTable.GetString(24426);
            this.clientConsole.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.clientConsole.Size = new System.Drawing.Size(661, 467);
            this.clientConsole.TabIndex = 0;
            this.clientConsole.TextChanged += new System.EventHandler(this.clientConsole_TextChanged);
            // 
            // toolbox
            // 
            this.toolbox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clear});
            this.toolbox.Location = new System.Drawing.Point(0, 0);
            this.toolbox.Name = StringTable.GetString(24439);
            this.toolbox.Size = new System.Drawing.Size(661, 25);
            this.toolbox.TabIndex = 1;
            this.toolbox.Text = StringTable.GetString(24439);
            // 
            // clear
            // 
            this.clear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.clear.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(24460))));
            this.clear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clear.Name = StringTable.GetString(24495);
            this.clear.Size = new System.Drawing.Size(72, 22);
            this.clear.Text = StringTable.GetString(24518);
            this.clear.Click += new System.EventHandler(this.clear_Click);
            // 
            // clientForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(661, 467);
            this.Controls.Add(this.toolbox);
            this.Controls.Add(this.clientConsole);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetString(4925))));
            this.Name = StringTable.GetString(24529);
            this.Text = StringTable.GetString(24542);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.clientForm_FormClosing);
            this.Load += new System.EventHandler(this.clientForm_Load);
            this.toolbox.ResumeLayout(false);
            this.toolbox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox clientConsole;
        private System.Windows.Forms.ToolStrip toolbox;
        private System.Windows.Forms.ToolStripButton clear;
    }
}
