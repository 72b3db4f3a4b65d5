/*
 * Builds a fixed-size dialog with a picture above a text box, taking the image location, control
 * names and title from string-table keys.
 */
using App;
using System.Windows.Forms;
using System.Drawing;
namespace App
{
    public sealed class MessageDialog : Form
    {
        private PictureBox pictureBox;
        private TextBox textBox;
        private System.ComponentModel.IContainer components = null;

        public MessageDialog()
        {
            // Until this returns, pictureBox and textBox are null.
            InitializeComponent();
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are freed only when disposing is true, not on the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in both cases so the form's own resources are always released.
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            pictureBox = new PictureBox();
            textBox = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).BeginInit();
            SuspendLayout();
            // 
            // pictureBox
            // 
            pictureBox.ImageLocation = StringTable.GetString(7147);
            pictureBox.Location = new Point(12, 12);
            pictureBox.Name = StringTable.GetString(7268);
            pictureBox.Size = new Size(188, 54);
            pictureBox.TabIndex = 0;
            pictureBox.TabStop = false;
            // 
            // textBox
            // 
            textBox.Location = new Point(12, 72);
            textBox.Name = StringTable.GetString(7291);
            textBox.Size = new Size(188, 19);
            textBox.TabIndex = 1;
            // 
            // MessageDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(213, 102);
            Controls.Add(textBox);
            Controls.Add(pictureBox);
            Name = StringTable.GetString(7308);
            Text = StringTable.GetString(7308);
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
