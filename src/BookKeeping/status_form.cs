/*
 * Shows a small centered "Please Wait for Loading" window. Progress is tracked in a static field
 * shared by every instance: construction sets SETUP, and the closed handler sets DONE before
 * closing the form.
 */
using System;
using System.Windows.Forms;

namespace BookKeeping 
{
    public class status_form : Form
    {
        public static STATUS LoadFinished;

        public enum STATUS
        {
            ENTER,
            SETUP,
            DONE
        }
        private System.ComponentModel.IContainer components;
        private TextBox LoadingTBox;

        public status_form()
        {
            LoadFinished = STATUS.SETUP;

            InitializeComponent();
            // Overrides the designer's 933 by 450 client size after InitializeComponent has run.
            Width = 400;
            Height = 100;

            // Replaces the designer location (470, 110) with one offset from the form's Left and
            // Top by the textbox's own width and height.
            LoadingTBox.Left = (Left + LoadingTBox.Width);
            LoadingTBox.Top = (Top + LoadingTBox.Height);

            StartPosition = FormStartPosition.CenterScreen;

        }

        public void LoadingStatus_closed(object sender, EventArgs e)
        {
            LoadFinished = STATUS.DONE;
            this.Close();
        }        

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LoadingTBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // LoadingTBox
            // 
            this.LoadingTBox.BackColor = System.Drawing.SystemColors.Control;
            this.LoadingTBox.Location = new System.Drawing.Point(470, 110);
            this.LoadingTBox.Name = "LoadingTBox";
            this.LoadingTBox.Size = new System.Drawing.Size(221, 20);
            this.LoadingTBox.TabIndex = 1;
            this.LoadingTBox.Text = "Please Wait for Loading\r\n";
            // 
            // status_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 450);
            this.ControlBox = false;
            this.Controls.Add(this.LoadingTBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "status_form";
            this.Text = "Design By: Jane Doe@ExampleStudio";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
