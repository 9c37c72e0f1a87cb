namespace BookKeeping
{
    partial class DailyCustomerForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.CustomerDailyCheckinDGV = new System.Windows.Forms.DataGridView();
            this.custCountLabel = new System.Windows.Forms.Label();
            this.Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ServiceDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ServiceTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ServiceType = new System.Windows.Forms.DataGridViewLinkColumn();
            this.ServiceName = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HasDiscount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HasAppointment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AgreePolicy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ServiceStatus = new System.Windows.Forms.DataGridViewLinkColumn();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerDailyCheckinDGV)).BeginInit();
            this.SuspendLayout();
            // 
            // CustomerDailyCheckinDGV
            // 
            this.CustomerDailyCheckinDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CustomerDailyCheckinDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Name,
            this.Phone,
            this.ServiceDate,
            this.ServiceTime,
            this.ServiceType,
            this.ServiceName,
            this.Count,
            this.HasDiscount,
            this.HasAppointment,
            this.AgreePolicy,
            this.ServiceStatus});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.CustomerDailyCheckinDGV.DefaultCellStyle = dataGridViewCellStyle1;
            this.CustomerDailyCheckinDGV.Location = new System.Drawing.Point(60, 144);
            this.CustomerDailyCheckinDGV.Margin = new System.Windows.Forms.Padding(2);
            this.CustomerDailyCheckinDGV.Name = "CustomerDailyCheckinDGV";
            this.CustomerDailyCheckinDGV.RowHeadersWidth = 102;
            this.CustomerDailyCheckinDGV.RowTemplate.Height = 50;
            this.CustomerDailyCheckinDGV.Size = new System.Drawing.Size(1387, 83);
            this.CustomerDailyCheckinDGV.TabIndex = 36;
            // 
            // custCountLabel
            // 
            this.custCountLabel.AutoSize = true;
            this.custCountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.900001F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.custCountLabel.Location = new System.Drawing.Point(54, 81);
            this.custCountLabel.Name = "custCountLabel";
            this.custCountLabel.Size = new System.Drawing.Size(273, 39);
            this.custCountLabel.TabIndex = 38;
            this.custCountLabel.Text = "Today Count : 0";
            // 
            // Name
            // 
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.1F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            this.Name.DefaultCellStyle = dataGridViewCellStyle2;
            this.Name.HeaderText = "Name";
            this.Name.MinimumWidth = 12;
            this.Name.Name = "Name";
            this.Name.ReadOnly = true;
            this.Name.Width = 150;
            // 
            // Phone
            // 
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.1F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.Phone.DefaultCellStyle = dataGridViewCellStyle3;
            this.Phone.HeaderText = "Phone";
            this.Phone.MinimumWidth = 12;
            this.Phone.Name = "Phone";
            this.Phone.Width = 120;
            // 
            // ServiceDate
            // 
            this.ServiceDate.HeaderText = "ServiceDate";
            this.ServiceDate.MaxInputLength = 150;
            this.ServiceDate.MinimumWidth = 12;
            this.ServiceDate.Name = "ServiceDate";
            this.ServiceDate.Width = 120;
            // 
            // ServiceTime
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.1F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            this.ServiceTime.DefaultCellStyle = dataGridViewCellStyle4;
            this.ServiceTime.HeaderText = "ServiceTime";
            this.ServiceTime.MinimumWidth = 12;
            this.ServiceTime.Name = "ServiceTime";
            this.ServiceTime.ReadOnly = true;
            this.ServiceTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ServiceType
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.1F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            this.ServiceType.DefaultCellStyle = dataGridViewCellStyle5;
            this.ServiceType.HeaderText = "ServiceType";
            this.ServiceType.MinimumWidth = 12;
            this.ServiceType.Name = "ServiceType";
            this.ServiceType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ServiceName
            // 
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.1F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            this.ServiceName.DefaultCellStyle = dataGridViewCellStyle6;
            this.ServiceName.HeaderText = "ServiceName";
            this.ServiceName.MinimumWidth = 12;
            this.ServiceName.Name = "ServiceName";
            this.ServiceName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ServiceName.Width = 150;
            // 
            // Count
            // 
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.1F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            this.Count.DefaultCellStyle = dataGridViewCellStyle7;
            this.Count.HeaderText = "Count";
            this.Count.MinimumWidth = 12;
            this.Count.Name = "Count";
            this.Count.ReadOnly = true;
            this.Count.Width = 60;
            // 
            // HasDiscount
            // 
            this.HasDiscount.HeaderText = "HasDiscount";
            this.HasDiscount.MaxInputLength = 60;
            this.HasDiscount.MinimumWidth = 12;
            this.HasDiscount.Name = "HasDiscount";
            // 
            // HasAppointment
            // 
            this.HasAppointment.HeaderText = "HasAppointment";
            this.HasAppointment.MinimumWidth = 12;
            this.HasAppointment.Name = "HasAppointment";
            // 
            // AgreePolicy
            // 
            this.AgreePolicy.HeaderText = "AgreePolicy";
            this.AgreePolicy.MinimumWidth = 12;
            this.AgreePolicy.Name = "AgreePolicy";
            // 
            // ServiceStatus
            // 
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.1F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            this.ServiceStatus.DefaultCellStyle = dataGridViewCellStyle8;
            this.ServiceStatus.HeaderText = "ServiceStatus";
            this.ServiceStatus.MinimumWidth = 12;
            this.ServiceStatus.Name = "ServiceStatus";
            this.ServiceStatus.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ServiceStatus.Width = 150;
            // 
            // DailyCustomerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1509, 767);
            this.Controls.Add(this.custCountLabel);
            this.Controls.Add(this.CustomerDailyCheckinDGV);
            this.Text = "DailyCustomerForm";
            this.Load += new System.EventHandler(this.DailyCustomerForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.CustomerDailyCheckinDGV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView CustomerDailyCheckinDGV;
        private System.Windows.Forms.Label custCountLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phone;
        private System.Windows.Forms.DataGridViewTextBoxColumn ServiceDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ServiceTime;
        private System.Windows.Forms.DataGridViewLinkColumn ServiceType;
        private System.Windows.Forms.DataGridViewLinkColumn ServiceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Count;
        private System.Windows.Forms.DataGridViewTextBoxColumn HasDiscount;
        private System.Windows.Forms.DataGridViewTextBoxColumn HasAppointment;
        private System.Windows.Forms.DataGridViewTextBoxColumn AgreePolicy;
        private System.Windows.Forms.DataGridViewLinkColumn ServiceStatus;
    }
}
