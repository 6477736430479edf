namespace Sample
{
    partial class SampleForm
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
            this.btnGetDevices = new System.Windows.Forms.Button();
            this.btnGetAppTagFilters = new System.Windows.Forms.Button();
            this.txtbox = new System.Windows.Forms.TextBox();
            this.btnGetPushMessges = new System.Windows.Forms.Button();
            this.btnGetPushMessagesByDevice = new System.Windows.Forms.Button();
            this.btnDeletePushMessage = new System.Windows.Forms.Button();
            this.btnSendPushMessage = new System.Windows.Forms.Button();
            this.btnSendPushMessageByDevice = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnGetApps = new System.Windows.Forms.Button();
            this.btnGetAllPushMessages = new System.Windows.Forms.Button();
            this.btnAddFilter = new System.Windows.Forms.Button();
            this.btnRemoveFilter = new System.Windows.Forms.Button();
            this.btnClearAllFilters = new System.Windows.Forms.Button();
            this.btnDeleteDevices = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnGetDevices
            // 
            this.btnGetDevices.Location = new System.Drawing.Point(18, 48);
            this.btnGetDevices.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnGetDevices.Name = "btnGetDevices";
            this.btnGetDevices.Size = new System.Drawing.Size(202, 35);
            this.btnGetDevices.TabIndex = 0;
            this.btnGetDevices.Text = "Get Devices";
            this.btnGetDevices.UseVisualStyleBackColor = true;
            this.btnGetDevices.Click += new System.EventHandler(this.btnGetDevices_Click);
            // 
            // btnGetAppTagFilters
            // 
            this.btnGetAppTagFilters.Location = new System.Drawing.Point(18, 135);
            this.btnGetAppTagFilters.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnGetAppTagFilters.Name = "btnGetAppTagFilters";
            this.btnGetAppTagFilters.Size = new System.Drawing.Size(202, 35);
            this.btnGetAppTagFilters.TabIndex = 1;
            this.btnGetAppTagFilters.Text = "Get Tags";
            this.btnGetAppTagFilters.UseVisualStyleBackColor = true;
            this.btnGetAppTagFilters.Click += new System.EventHandler(this.btnGetAppTagFilters_Click);
            // 
            // txtbox
            // 
            this.txtbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtbox.Location = new System.Drawing.Point(230, 51);
            this.txtbox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtbox.Multiline = true;
            this.txtbox.Name = "txtbox";
            this.txtbox.ReadOnly = true;
            this.txtbox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtbox.Size = new System.Drawing.Size(1260, 715);
            this.txtbox.TabIndex = 2;
            // 
            // btnGetPushMessges
            // 
            this.btnGetPushMessges.Location = new System.Drawing.Point(18, 180);
            this.btnGetPushMessges.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnGetPushMessges.Name = "btnGetPushMessges";
            this.btnGetPushMessges.Size = new System.Drawing.Size(202, 35);
            this.btnGetPushMessges.TabIndex = 3;
            this.btnGetPushMessges.Text = "Get Push Messages";
            this.btnGetPushMessges.UseVisualStyleBackColor = true;
            this.btnGetPushMessges.Click += new System.EventHandler(this.btnGetPushMessages_Click);
            // 
            // btnGetPushMessagesByDevice
            // 
            this.btnGetPushMessagesByDevice.Location = new System.Drawing.Point(18, 268);
            this.btnGetPushMessagesByDevice.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnGetPushMessagesByDevice.Name = "btnGetPushMessagesByDevice";
            this.btnGetPushMessagesByDevice.Size = new System.Drawing.Size(202, 57);
            this.btnGetPushMessagesByDevice.TabIndex = 4;
            this.btnGetPushMessagesByDevice.Text = "Get Push Messages By Device";
            this.btnGetPushMessagesByDevice.UseVisualStyleBackColor = true;
            this.btnGetPushMessagesByDevice.Click += new System.EventHandler(this.btnGetPushMessagesByDevice_Click);
            // 
            // btnDeletePushMessage
            // 
            this.btnDeletePushMessage.Location = new System.Drawing.Point(18, 334);
            this.btnDeletePushMessage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnDeletePushMessage.Name = "btnDeletePushMessage";
            this.btnDeletePushMessage.Size = new System.Drawing.Size(202, 35);
            this.btnDeletePushMessage.TabIndex = 5;
            this.btnDeletePushMessage.Text = "Delete Push Message";
            this.btnDeletePushMessage.UseVisualStyleBackColor = true;
            this.btnDeletePushMessage.Click += new System.EventHandler(this.btnDeletePushMessage_Click);
            // 
            // btnSendPushMessage
            // 
            this.btnSendPushMessage.Location = new System.Drawing.Point(18, 378);
            this.btnSendPushMessage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSendPushMessage.Name = "btnSendPushMessage";
            this.btnSendPushMessage.Size = new System.Drawing.Size(202, 35);
            this.btnSendPushMessage.TabIndex = 6;
            this.btnSendPushMessage.Text = "Send Push Message";
            this.btnSendPushMessage.UseVisualStyleBackColor = true;
            this.btnSendPushMessage.Click += new System.EventHandler(this.btnSendPushMessage_Click);
            // 
            // btnSendPushMessageByDevice
            // 
            this.btnSendPushMessageByDevice.Location = new System.Drawing.Point(18, 423);
            this.btnSendPushMessageByDevice.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSendPushMessageByDevice.Name = "btnSendPushMessageByDevice";
            this.btnSendPushMessageByDevice.Size = new System.Drawing.Size(202, 55);
            this.btnSendPushMessageByDevice.TabIndex = 7;
            this.btnSendPushMessageByDevice.Text = "Send Push Message By Device";
            this.btnSendPushMessageByDevice.UseVisualStyleBackColor = true;
            this.btnSendPushMessageByDevice.Click += new System.EventHandler(this.btnSendPushMessageByDevice_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(18, 708);
            this.btnClear.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(202, 60);
            this.btnClear.TabIndex = 8;
            this.btnClear.Text = "CLEAR ALL";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnGetApps
            // 
            this.btnGetApps.Location = new System.Drawing.Point(17, 91);
            this.btnGetApps.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnGetApps.Name = "btnGetApps";
            this.btnGetApps.Size = new System.Drawing.Size(202, 35);
            this.btnGetApps.TabIndex = 9;
            this.btnGetApps.Text = "Get Apps";
            this.btnGetApps.UseVisualStyleBackColor = true;
            this.btnGetApps.Click += new System.EventHandler(this.btnGetApps_Click);
            // 
            // btnGetAllPushMessages
            // 
            this.btnGetAllPushMessages.Location = new System.Drawing.Point(17, 225);
            this.btnGetAllPushMessages.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnGetAllPushMessages.Name = "btnGetAllPushMessages";
            this.btnGetAllPushMessages.Size = new System.Drawing.Size(202, 35);
            this.btnGetAllPushMessages.TabIndex = 10;
            this.btnGetAllPushMessages.Text = "Get All Push Messages";
            this.btnGetAllPushMessages.UseVisualStyleBackColor = true;
            this.btnGetAllPushMessages.Click += new System.EventHandler(this.btnGetAllPushMessages_Click);
            // 
            // btnAddFilter
            // 
            this.btnAddFilter.Location = new System.Drawing.Point(17, 488);
            this.btnAddFilter.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnAddFilter.Name = "btnAddFilter";
            this.btnAddFilter.Size = new System.Drawing.Size(202, 35);
            this.btnAddFilter.TabIndex = 11;
            this.btnAddFilter.Text = "Add \'Libra\' Filter";
            this.btnAddFilter.UseVisualStyleBackColor = true;
            this.btnAddFilter.Click += new System.EventHandler(this.btnAddFilter_Click);
            // 
            // btnRemoveFilter
            // 
            this.btnRemoveFilter.Location = new System.Drawing.Point(17, 533);
            this.btnRemoveFilter.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnRemoveFilter.Name = "btnRemoveFilter";
            this.btnRemoveFilter.Size = new System.Drawing.Size(202, 35);
            this.btnRemoveFilter.TabIndex = 12;
            this.btnRemoveFilter.Text = "Remove \'Libra\' Filter";
            this.btnRemoveFilter.UseVisualStyleBackColor = true;
            this.btnRemoveFilter.Click += new System.EventHandler(this.btnRemoveFilter_Click);
            // 
            // btnClearAllFilters
            // 
            this.btnClearAllFilters.Location = new System.Drawing.Point(17, 578);
            this.btnClearAllFilters.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnClearAllFilters.Name = "btnClearAllFilters";
            this.btnClearAllFilters.Size = new System.Drawing.Size(202, 35);
            this.btnClearAllFilters.TabIndex = 13;
            this.btnClearAllFilters.Text = "Clear all Filter";
            this.btnClearAllFilters.UseVisualStyleBackColor = true;
            this.btnClearAllFilters.Click += new System.EventHandler(this.btnCleanAllFilters_Click);
            // 
            // btnDeleteDevices
            // 
            this.btnDeleteDevices.Location = new System.Drawing.Point(17, 623);
            this.btnDeleteDevices.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnDeleteDevices.Name = "btnDeleteDevices";
            this.btnDeleteDevices.Size = new System.Drawing.Size(202, 35);
            this.btnDeleteDevices.TabIndex = 14;
            this.btnDeleteDevices.Text = "Delete Devices";
            this.btnDeleteDevices.UseVisualStyleBackColor = true;
            this.btnDeleteDevices.Click += new System.EventHandler(this.btnDeleteDevices_Click);
            // 
            // SampleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1509, 783);
            this.Controls.Add(this.btnDeleteDevices);
            this.Controls.Add(this.btnClearAllFilters);
            this.Controls.Add(this.btnRemoveFilter);
            this.Controls.Add(this.btnAddFilter);
            this.Controls.Add(this.btnGetAllPushMessages);
            this.Controls.Add(this.btnGetApps);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnSendPushMessageByDevice);
            this.Controls.Add(this.btnSendPushMessage);
            this.Controls.Add(this.btnDeletePushMessage);
            this.Controls.Add(this.btnGetPushMessagesByDevice);
            this.Controls.Add(this.btnGetPushMessges);
            this.Controls.Add(this.txtbox);
            this.Controls.Add(this.btnGetAppTagFilters);
            this.Controls.Add(this.btnGetDevices);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "SampleForm";
            this.Text = "Sample Form";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnGetDevices;
        private System.Windows.Forms.Button btnGetAppTagFilters;
        private System.Windows.Forms.TextBox txtbox;
        private System.Windows.Forms.Button btnGetPushMessges;
        private System.Windows.Forms.Button btnGetPushMessagesByDevice;
        private System.Windows.Forms.Button btnDeletePushMessage;
        private System.Windows.Forms.Button btnSendPushMessage;
        private System.Windows.Forms.Button btnSendPushMessageByDevice;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnGetApps;
        private System.Windows.Forms.Button btnGetAllPushMessages;
        private System.Windows.Forms.Button btnAddFilter;
        private System.Windows.Forms.Button btnRemoveFilter;
        private System.Windows.Forms.Button btnClearAllFilters;
        private System.Windows.Forms.Button btnDeleteDevices;
    }
}
