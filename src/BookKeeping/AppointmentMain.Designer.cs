namespace BookKeeping
{
    partial class AppointmentMain
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppointmentMain));
            this.dataGridViewAppointment = new System.Windows.Forms.DataGridView();
            this.AppointmentGroupBox = new System.Windows.Forms.GroupBox();
            this.bigBtn = new System.Windows.Forms.Button();
            this.AppointmentDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.MenuPanel = new System.Windows.Forms.Panel();
            this.HrLbl = new System.Windows.Forms.Label();
            this.AppointmentTimeCBx = new System.Windows.Forms.ComboBox();
            this.AppointmentDateLabel = new System.Windows.Forms.Label();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.changeMenu = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.Refresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.backToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.CurrentTimeLine = new System.Windows.Forms.Label();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAppointment)).BeginInit();
            this.AppointmentGroupBox.SuspendLayout();
            this.MenuPanel.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewAppointment
            // 
            this.dataGridViewAppointment.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAppointment.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewAppointment.Location = new System.Drawing.Point(747, 125);
            this.dataGridViewAppointment.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.dataGridViewAppointment.Name = "dataGridViewAppointment";
            this.dataGridViewAppointment.RowHeadersWidth = 25;
            this.dataGridViewAppointment.Size = new System.Drawing.Size(640, 358);
            this.dataGridViewAppointment.TabIndex = 1;
            this.dataGridViewAppointment.Visible = false;
            // 
            // AppointmentGroupBox
            // 
            this.AppointmentGroupBox.Controls.Add(this.bigBtn);
            this.AppointmentGroupBox.Controls.Add(this.AppointmentDateTimePicker);
            this.AppointmentGroupBox.Controls.Add(this.MenuPanel);
            this.AppointmentGroupBox.Font = new System.Drawing.Font("Tahoma", 8.1F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AppointmentGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.AppointmentGroupBox.Location = new System.Drawing.Point(32, 67);
            this.AppointmentGroupBox.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.AppointmentGroupBox.Name = "AppointmentGroupBox";
            this.AppointmentGroupBox.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.AppointmentGroupBox.Size = new System.Drawing.Size(668, 1490);
            this.AppointmentGroupBox.TabIndex = 3;
            this.AppointmentGroupBox.TabStop = false;
            this.AppointmentGroupBox.Text = "Appointment";
            // 
            // bigBtn
            // 
            this.bigBtn.BackColor = System.Drawing.Color.Blue;
            this.bigBtn.ForeColor = System.Drawing.Color.White;
            this.bigBtn.Location = new System.Drawing.Point(497, 96);
            this.bigBtn.Name = "bigBtn";
            this.bigBtn.Size = new System.Drawing.Size(136, 63);
            this.bigBtn.TabIndex = 12;
            this.bigBtn.Text = "Bigger";
            this.bigBtn.UseVisualStyleBackColor = false;
            this.bigBtn.Click += new System.EventHandler(this.bigBtn_Click);
            // 
            // AppointmentDateTimePicker
            // 
            this.AppointmentDateTimePicker.AllowDrop = true;
            this.AppointmentDateTimePicker.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 16.25F, System.Drawing.FontStyle.Bold);
            this.AppointmentDateTimePicker.CalendarForeColor = System.Drawing.Color.Black;
            this.AppointmentDateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.AppointmentDateTimePicker.Location = new System.Drawing.Point(16, 45);
            this.AppointmentDateTimePicker.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.AppointmentDateTimePicker.Name = "AppointmentDateTimePicker";
            this.AppointmentDateTimePicker.Size = new System.Drawing.Size(600, 39);
            this.AppointmentDateTimePicker.TabIndex = 7;
            // 
            // MenuPanel
            // 
            this.MenuPanel.AutoScroll = true;
            this.MenuPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.MenuPanel.Controls.Add(this.HrLbl);
            this.MenuPanel.Controls.Add(this.AppointmentTimeCBx);
            this.MenuPanel.Location = new System.Drawing.Point(16, 104);
            this.MenuPanel.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.MenuPanel.Name = "MenuPanel";
            this.MenuPanel.Size = new System.Drawing.Size(621, 1302);
            this.MenuPanel.TabIndex = 7;
            // 
            // HrLbl
            // 
            this.HrLbl.AutoSize = true;
            this.HrLbl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.HrLbl.Font = new System.Drawing.Font("Tahoma", 8.1F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HrLbl.ForeColor = System.Drawing.Color.Blue;
            this.HrLbl.Location = new System.Drawing.Point(329, 21);
            this.HrLbl.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.HrLbl.Name = "HrLbl";
            this.HrLbl.Size = new System.Drawing.Size(75, 34);
            this.HrLbl.TabIndex = 7;
            this.HrLbl.Text = "Hour";
            // 
            // AppointmentTimeCBx
            // 
            this.AppointmentTimeCBx.Font = new System.Drawing.Font("Tahoma", 9.900001F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AppointmentTimeCBx.FormattingEnabled = true;
            this.AppointmentTimeCBx.IntegralHeight = false;
            this.AppointmentTimeCBx.Location = new System.Drawing.Point(335, 62);
            this.AppointmentTimeCBx.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.AppointmentTimeCBx.MaxDropDownItems = 47;
            this.AppointmentTimeCBx.Name = "AppointmentTimeCBx";
            this.AppointmentTimeCBx.Size = new System.Drawing.Size(222, 48);
            this.AppointmentTimeCBx.TabIndex = 7;
            this.AppointmentTimeCBx.Text = "9:00";
            // 
            // AppointmentDateLabel
            // 
            this.AppointmentDateLabel.AutoSize = true;
            this.AppointmentDateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AppointmentDateLabel.Location = new System.Drawing.Point(741, 75);
            this.AppointmentDateLabel.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.AppointmentDateLabel.Name = "AppointmentDateLabel";
            this.AppointmentDateLabel.Size = new System.Drawing.Size(79, 32);
            this.AppointmentDateLabel.TabIndex = 5;
            this.AppointmentDateLabel.Text = "Date";
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.Color.Green;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator2,
            this.helpToolStripButton,
            this.toolStripSeparator5,
            this.changeMenu,
            this.toolStripSeparator4,
            this.ZoomOut,
            this.toolStripSeparator1,
            this.ZoomIn,
            this.toolStripSeparator3,
            this.Refresh,
            this.toolStripSeparator7});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.toolStrip2.Size = new System.Drawing.Size(2520, 57);
            this.toolStrip2.TabIndex = 6;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 57);
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.helpToolStripButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpToolStripButton.ForeColor = System.Drawing.Color.White;
            this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripButton.Image")));
            this.helpToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Size = new System.Drawing.Size(88, 50);
            this.helpToolStripButton.Text = "Help";
            this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 57);
            // 
            // changeMenu
            // 
            this.changeMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.changeMenu.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.changeMenu.ForeColor = System.Drawing.Color.White;
            this.changeMenu.Image = ((System.Drawing.Image)(resources.GetObject("changeMenu.Image")));
            this.changeMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.changeMenu.Name = "changeMenu";
            this.changeMenu.Size = new System.Drawing.Size(219, 50);
            this.changeMenu.Text = "Update Menu";
            this.changeMenu.Click += new System.EventHandler(this.changeMenu_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 57);
            // 
            // ZoomOut
            // 
            this.ZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ZoomOut.Font = new System.Drawing.Font("Segoe UI", 9.900001F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ZoomOut.ForeColor = System.Drawing.Color.White;
            this.ZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("ZoomOut.Image")));
            this.ZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ZoomOut.Name = "ZoomOut";
            this.ZoomOut.Size = new System.Drawing.Size(187, 50);
            this.ZoomOut.Text = "Zoom Out";
            this.ZoomOut.Click += new System.EventHandler(this.ZoomOut_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.ForeColor = System.Drawing.Color.White;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 57);
            // 
            // ZoomIn
            // 
            this.ZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ZoomIn.Font = new System.Drawing.Font("Segoe UI", 9.900001F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ZoomIn.ForeColor = System.Drawing.Color.White;
            this.ZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("ZoomIn.Image")));
            this.ZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ZoomIn.Name = "ZoomIn";
            this.ZoomIn.Size = new System.Drawing.Size(159, 50);
            this.ZoomIn.Text = "Zoom In";
            this.ZoomIn.Click += new System.EventHandler(this.ZoomIn_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.ForeColor = System.Drawing.Color.White;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 57);
            // 
            // Refresh
            // 
            this.Refresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Refresh.Font = new System.Drawing.Font("Segoe UI", 9.900001F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Refresh.ForeColor = System.Drawing.Color.White;
            this.Refresh.Image = ((System.Drawing.Image)(resources.GetObject("Refresh.Image")));
            this.Refresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Refresh.Name = "Refresh";
            this.Refresh.Size = new System.Drawing.Size(143, 50);
            this.Refresh.Text = "Refresh";
            this.Refresh.Click += new System.EventHandler(this.Refresh_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 57);
            // 
            // backToolStripBtn
            // 
            this.backToolStripBtn.Name = "backToolStripBtn";
            this.backToolStripBtn.Size = new System.Drawing.Size(23, 23);
            // 
            // CurrentTimeLine
            // 
            this.CurrentTimeLine.BackColor = System.Drawing.Color.Red;
            this.CurrentTimeLine.Location = new System.Drawing.Point(1563, 253);
            this.CurrentTimeLine.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.CurrentTimeLine.Name = "CurrentTimeLine";
            this.CurrentTimeLine.Size = new System.Drawing.Size(267, 5);
            this.CurrentTimeLine.TabIndex = 11;
            this.CurrentTimeLine.Visible = false;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            // 
            // AppointmentMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(2520, 1612);
            this.Controls.Add(this.CurrentTimeLine);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.AppointmentDateLabel);
            this.Controls.Add(this.AppointmentGroupBox);
            this.Controls.Add(this.dataGridViewAppointment);
            this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.Name = "AppointmentMain";
            this.Text = "Design By: Jane Doe @ExampleWorks ; TEL: 555-0100; Email: info@exampleworks.example";
            this.Load += new System.EventHandler(this.Appointments_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAppointment)).EndInit();
            this.AppointmentGroupBox.ResumeLayout(false);
            this.MenuPanel.ResumeLayout(false);
            this.MenuPanel.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridViewAppointment;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton backToolStripBtn;
        private System.Windows.Forms.GroupBox AppointmentGroupBox;
        private System.Windows.Forms.Label AppointmentDateLabel;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.Panel MenuPanel;
        private System.Windows.Forms.DateTimePicker AppointmentDateTimePicker;
        private System.Windows.Forms.Label HrLbl;
        private System.Windows.Forms.ComboBox AppointmentTimeCBx;
        private System.Windows.Forms.ToolStripButton helpToolStripButton;
        private System.Windows.Forms.Label CurrentTimeLine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton changeMenu;
        private System.Windows.Forms.ToolStripButton ZoomIn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton ZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton Refresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.Button bigBtn;
    }
}
