namespace Fused_Silica_First_Pass_Yield
{
	partial class FirstPassYield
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
			this.PartNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvEntries = new System.Windows.Forms.DataGridView();
			this.UserPIN = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.timerCheckIfReady = new System.Windows.Forms.Timer(this.components);
			this.timerForWOandPN = new System.Windows.Forms.Timer(this.components);
			this.btnViewPastCommits = new System.Windows.Forms.Button();
			this.lblListboxColumns = new System.Windows.Forms.Label();
			this.lbxEntries = new System.Windows.Forms.ListBox();
			this.lblLastCommitTime = new System.Windows.Forms.Label();
			this.lblLastCommitted = new System.Windows.Forms.Label();
			this.btnCommitEntries = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.chkFlycutOption = new System.Windows.Forms.CheckBox();
			this.btnUndoSelectedEntry = new System.Windows.Forms.Button();
			this.btnSwitchUser = new System.Windows.Forms.Button();
			this.btnPartNumber = new System.Windows.Forms.Button();
			this.lblPartNumber = new System.Windows.Forms.Label();
			this.btnScrollDown = new System.Windows.Forms.Button();
			this.btnScrollUp = new System.Windows.Forms.Button();
			this.btnBad = new System.Windows.Forms.Button();
			this.btnGood = new System.Windows.Forms.Button();
			this.lblOrderEntries = new System.Windows.Forms.Label();
			this.lblDatabase = new System.Windows.Forms.Label();
			this.lblMachine = new System.Windows.Forms.Label();
			this.lblWorkOrder = new System.Windows.Forms.Label();
			this.lblUsername = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dgvEntries)).BeginInit();
			this.SuspendLayout();
			// 
			// PartNumber
			// 
			this.PartNumber.HeaderText = "PN";
			this.PartNumber.Name = "PartNumber";
			this.PartNumber.ReadOnly = true;
			// 
			// UserName
			// 
			this.UserName.HeaderText = "Name";
			this.UserName.Name = "UserName";
			this.UserName.ReadOnly = true;
			// 
			// dgvEntries
			// 
			this.dgvEntries.AllowUserToAddRows = false;
			this.dgvEntries.AllowUserToDeleteRows = false;
			this.dgvEntries.AllowUserToResizeColumns = false;
			this.dgvEntries.AllowUserToResizeRows = false;
			this.dgvEntries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvEntries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.UserName,
			this.UserPIN,
			this.PartNumber});
			this.dgvEntries.Location = new System.Drawing.Point(5, 135);
			this.dgvEntries.Name = "dgvEntries";
			this.dgvEntries.ReadOnly = true;
			this.dgvEntries.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvEntries.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvEntries.ShowEditingIcon = false;
			this.dgvEntries.ShowRowErrors = false;
			this.dgvEntries.Size = new System.Drawing.Size(465, 100);
			this.dgvEntries.TabIndex = 100;
			// 
			// UserPIN
			// 
			this.UserPIN.HeaderText = "PIN";
			this.UserPIN.Name = "UserPIN";
			this.UserPIN.ReadOnly = true;
			// 
			// timerCheckIfReady
			// 
			this.timerCheckIfReady.Tick += new System.EventHandler(this.timerCheckIfReady_Tick);
			// 
			// timerForWOandPN
			// 
			this.timerForWOandPN.Tick += new System.EventHandler(this.timerForWOandPN_Tick);
			// 
			// btnViewPastCommits
			// 
			this.btnViewPastCommits.BackColor = System.Drawing.Color.DarkRed;
			this.btnViewPastCommits.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnViewPastCommits.ForeColor = System.Drawing.Color.White;
			this.btnViewPastCommits.Location = new System.Drawing.Point(15, 365);
			this.btnViewPastCommits.Name = "btnViewPastCommits";
			this.btnViewPastCommits.Size = new System.Drawing.Size(200, 35);
			this.btnViewPastCommits.TabIndex = 98;
			this.btnViewPastCommits.Text = "View Past Commits";
			this.btnViewPastCommits.UseVisualStyleBackColor = false;
			this.btnViewPastCommits.Click += new System.EventHandler(this.btnViewPastCommits_Click);
			// 
			// lblListboxColumns
			// 
			this.lblListboxColumns.AutoSize = true;
			this.lblListboxColumns.Location = new System.Drawing.Point(10, 235);
			this.lblListboxColumns.Name = "lblListboxColumns";
			this.lblListboxColumns.Size = new System.Drawing.Size(318, 13);
			this.lblListboxColumns.TabIndex = 97;
			this.lblListboxColumns.Text = "Time          Work Order       Part Number     Part Condition/Reason";
			// 
			// lbxEntries
			// 
			this.lbxEntries.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbxEntries.FormattingEnabled = true;
			this.lbxEntries.HorizontalScrollbar = true;
			this.lbxEntries.Location = new System.Drawing.Point(15, 250);
			this.lbxEntries.Name = "lbxEntries";
			this.lbxEntries.Size = new System.Drawing.Size(331, 108);
			this.lbxEntries.TabIndex = 96;
			// 
			// lblLastCommitTime
			// 
			this.lblLastCommitTime.AutoSize = true;
			this.lblLastCommitTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLastCommitTime.Location = new System.Drawing.Point(370, 390);
			this.lblLastCommitTime.Name = "lblLastCommitTime";
			this.lblLastCommitTime.Size = new System.Drawing.Size(31, 16);
			this.lblLastCommitTime.TabIndex = 95;
			this.lblLastCommitTime.Text = "N/A";
			// 
			// lblLastCommitted
			// 
			this.lblLastCommitted.AutoSize = true;
			this.lblLastCommitted.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLastCommitted.Location = new System.Drawing.Point(260, 390);
			this.lblLastCommitted.Name = "lblLastCommitted";
			this.lblLastCommitted.Size = new System.Drawing.Size(103, 16);
			this.lblLastCommitted.TabIndex = 94;
			this.lblLastCommitted.Text = "Last Committed:";
			// 
			// btnCommitEntries
			// 
			this.btnCommitEntries.BackColor = System.Drawing.Color.DarkRed;
			this.btnCommitEntries.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCommitEntries.ForeColor = System.Drawing.Color.White;
			this.btnCommitEntries.Location = new System.Drawing.Point(475, 285);
			this.btnCommitEntries.Name = "btnCommitEntries";
			this.btnCommitEntries.Size = new System.Drawing.Size(200, 75);
			this.btnCommitEntries.TabIndex = 93;
			this.btnCommitEntries.Text = "Commit Entries to Database";
			this.btnCommitEntries.UseVisualStyleBackColor = false;
			this.btnCommitEntries.Click += new System.EventHandler(this.btnCommitEntries_Click);
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.Color.DarkRed;
			this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnExit.ForeColor = System.Drawing.Color.White;
			this.btnExit.Location = new System.Drawing.Point(475, 365);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(200, 40);
			this.btnExit.TabIndex = 92;
			this.btnExit.Text = "Exit";
			this.btnExit.UseVisualStyleBackColor = false;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// chkFlycutOption
			// 
			this.chkFlycutOption.AutoSize = true;
			this.chkFlycutOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkFlycutOption.Location = new System.Drawing.Point(260, 365);
			this.chkFlycutOption.Name = "chkFlycutOption";
			this.chkFlycutOption.Size = new System.Drawing.Size(176, 19);
			this.chkFlycutOption.TabIndex = 99;
			this.chkFlycutOption.Text = "Flycut Option: Multiples";
			this.chkFlycutOption.UseVisualStyleBackColor = true;
			// 
			// btnUndoSelectedEntry
			// 
			this.btnUndoSelectedEntry.BackColor = System.Drawing.Color.DarkRed;
			this.btnUndoSelectedEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnUndoSelectedEntry.ForeColor = System.Drawing.Color.White;
			this.btnUndoSelectedEntry.Location = new System.Drawing.Point(475, 240);
			this.btnUndoSelectedEntry.Name = "btnUndoSelectedEntry";
			this.btnUndoSelectedEntry.Size = new System.Drawing.Size(200, 40);
			this.btnUndoSelectedEntry.TabIndex = 91;
			this.btnUndoSelectedEntry.Text = "Undo Selected Entry";
			this.btnUndoSelectedEntry.UseVisualStyleBackColor = false;
			this.btnUndoSelectedEntry.Click += new System.EventHandler(this.btnUndoSelectedEntry_Click);
			// 
			// btnSwitchUser
			// 
			this.btnSwitchUser.BackColor = System.Drawing.Color.DarkRed;
			this.btnSwitchUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSwitchUser.ForeColor = System.Drawing.Color.White;
			this.btnSwitchUser.Location = new System.Drawing.Point(475, 155);
			this.btnSwitchUser.Name = "btnSwitchUser";
			this.btnSwitchUser.Size = new System.Drawing.Size(200, 65);
			this.btnSwitchUser.TabIndex = 90;
			this.btnSwitchUser.Text = "Switch User/ Logout";
			this.btnSwitchUser.UseVisualStyleBackColor = false;
			this.btnSwitchUser.Click += new System.EventHandler(this.btnSwitchUser_Click);
			// 
			// btnPartNumber
			// 
			this.btnPartNumber.BackColor = System.Drawing.Color.DarkRed;
			this.btnPartNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPartNumber.ForeColor = System.Drawing.Color.White;
			this.btnPartNumber.Location = new System.Drawing.Point(475, 65);
			this.btnPartNumber.Name = "btnPartNumber";
			this.btnPartNumber.Size = new System.Drawing.Size(200, 85);
			this.btnPartNumber.TabIndex = 89;
			this.btnPartNumber.Text = "Change Work Order/ Part Number";
			this.btnPartNumber.UseVisualStyleBackColor = false;
			this.btnPartNumber.Click += new System.EventHandler(this.btnPartNumber_Click);
			// 
			// lblPartNumber
			// 
			this.lblPartNumber.AutoSize = true;
			this.lblPartNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPartNumber.Location = new System.Drawing.Point(395, 35);
			this.lblPartNumber.Name = "lblPartNumber";
			this.lblPartNumber.Size = new System.Drawing.Size(102, 20);
			this.lblPartNumber.TabIndex = 88;
			this.lblPartNumber.Text = "Part Number:";
			// 
			// btnScrollDown
			// 
			this.btnScrollDown.BackColor = System.Drawing.Color.DarkRed;
			this.btnScrollDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnScrollDown.ForeColor = System.Drawing.Color.White;
			this.btnScrollDown.Location = new System.Drawing.Point(160, 0);
			this.btnScrollDown.Name = "btnScrollDown";
			this.btnScrollDown.Size = new System.Drawing.Size(110, 50);
			this.btnScrollDown.TabIndex = 87;
			this.btnScrollDown.Text = "Scroll Down";
			this.btnScrollDown.UseVisualStyleBackColor = false;
			this.btnScrollDown.Click += new System.EventHandler(this.btnScrollDown_Click);
			// 
			// btnScrollUp
			// 
			this.btnScrollUp.BackColor = System.Drawing.Color.DarkRed;
			this.btnScrollUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnScrollUp.ForeColor = System.Drawing.Color.White;
			this.btnScrollUp.Location = new System.Drawing.Point(280, 0);
			this.btnScrollUp.Name = "btnScrollUp";
			this.btnScrollUp.Size = new System.Drawing.Size(110, 50);
			this.btnScrollUp.TabIndex = 86;
			this.btnScrollUp.Text = "Scroll Up";
			this.btnScrollUp.UseVisualStyleBackColor = false;
			this.btnScrollUp.Click += new System.EventHandler(this.btnScrollUp_Click);
			// 
			// btnBad
			// 
			this.btnBad.BackColor = System.Drawing.Color.Firebrick;
			this.btnBad.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnBad.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBad.ForeColor = System.Drawing.Color.White;
			this.btnBad.Location = new System.Drawing.Point(235, 65);
			this.btnBad.Name = "btnBad";
			this.btnBad.Size = new System.Drawing.Size(200, 135);
			this.btnBad.TabIndex = 85;
			this.btnBad.Text = "Bad";
			this.btnBad.UseVisualStyleBackColor = false;
			this.btnBad.Click += new System.EventHandler(this.btnBad_Click);
			// 
			// btnGood
			// 
			this.btnGood.BackColor = System.Drawing.Color.SeaGreen;
			this.btnGood.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnGood.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnGood.ForeColor = System.Drawing.Color.White;
			this.btnGood.Location = new System.Drawing.Point(15, 65);
			this.btnGood.Name = "btnGood";
			this.btnGood.Size = new System.Drawing.Size(200, 135);
			this.btnGood.TabIndex = 84;
			this.btnGood.Text = "Good";
			this.btnGood.UseVisualStyleBackColor = false;
			this.btnGood.Click += new System.EventHandler(this.btnGood_Click);
			// 
			// lblOrderEntries
			// 
			this.lblOrderEntries.AutoSize = true;
			this.lblOrderEntries.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOrderEntries.Location = new System.Drawing.Point(10, 215);
			this.lblOrderEntries.Name = "lblOrderEntries";
			this.lblOrderEntries.Size = new System.Drawing.Size(121, 20);
			this.lblOrderEntries.TabIndex = 83;
			this.lblOrderEntries.Text = "Order Entries:";
			// 
			// lblDatabase
			// 
			this.lblDatabase.AutoSize = true;
			this.lblDatabase.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDatabase.Location = new System.Drawing.Point(195, 35);
			this.lblDatabase.Name = "lblDatabase";
			this.lblDatabase.Size = new System.Drawing.Size(83, 20);
			this.lblDatabase.TabIndex = 82;
			this.lblDatabase.Text = "Database:";
			// 
			// lblMachine
			// 
			this.lblMachine.AutoSize = true;
			this.lblMachine.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMachine.Location = new System.Drawing.Point(10, 35);
			this.lblMachine.Name = "lblMachine";
			this.lblMachine.Size = new System.Drawing.Size(88, 24);
			this.lblMachine.TabIndex = 81;
			this.lblMachine.Text = "Machine:";
			// 
			// lblWorkOrder
			// 
			this.lblWorkOrder.AutoSize = true;
			this.lblWorkOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWorkOrder.Location = new System.Drawing.Point(395, 5);
			this.lblWorkOrder.Name = "lblWorkOrder";
			this.lblWorkOrder.Size = new System.Drawing.Size(154, 20);
			this.lblWorkOrder.TabIndex = 80;
			this.lblWorkOrder.Text = "Work Order Number:";
			// 
			// lblUsername
			// 
			this.lblUsername.AutoSize = true;
			this.lblUsername.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUsername.Location = new System.Drawing.Point(10, 5);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Size = new System.Drawing.Size(63, 25);
			this.lblUsername.TabIndex = 79;
			this.lblUsername.Text = "User:";
			// 
			// FirstPassYield
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(684, 411);
			this.Controls.Add(this.dgvEntries);
			this.Controls.Add(this.btnViewPastCommits);
			this.Controls.Add(this.lblListboxColumns);
			this.Controls.Add(this.lbxEntries);
			this.Controls.Add(this.lblLastCommitTime);
			this.Controls.Add(this.lblLastCommitted);
			this.Controls.Add(this.btnCommitEntries);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.chkFlycutOption);
			this.Controls.Add(this.btnUndoSelectedEntry);
			this.Controls.Add(this.btnSwitchUser);
			this.Controls.Add(this.btnPartNumber);
			this.Controls.Add(this.lblPartNumber);
			this.Controls.Add(this.btnScrollDown);
			this.Controls.Add(this.btnScrollUp);
			this.Controls.Add(this.btnBad);
			this.Controls.Add(this.btnGood);
			this.Controls.Add(this.lblOrderEntries);
			this.Controls.Add(this.lblDatabase);
			this.Controls.Add(this.lblMachine);
			this.Controls.Add(this.lblWorkOrder);
			this.Controls.Add(this.lblUsername);
			this.Name = "FirstPassYield";
			this.Text = "Fused Silica First Pass Yield - Entry Form";
			this.Load += new System.EventHandler(this.FirstPassYield_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirstPassYield_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.dgvEntries)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.DataGridViewTextBoxColumn PartNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
		private System.Windows.Forms.DataGridView dgvEntries;
		private System.Windows.Forms.DataGridViewTextBoxColumn UserPIN;
		private System.Windows.Forms.Timer timerCheckIfReady;
		private System.Windows.Forms.Timer timerForWOandPN;
		private System.Windows.Forms.Button btnViewPastCommits;
		private System.Windows.Forms.Label lblListboxColumns;
		private System.Windows.Forms.ListBox lbxEntries;
		private System.Windows.Forms.Label lblLastCommitTime;
		private System.Windows.Forms.Label lblLastCommitted;
		private System.Windows.Forms.Button btnCommitEntries;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.CheckBox chkFlycutOption;
		private System.Windows.Forms.Button btnUndoSelectedEntry;
		private System.Windows.Forms.Button btnSwitchUser;
		private System.Windows.Forms.Button btnPartNumber;
		private System.Windows.Forms.Label lblPartNumber;
		private System.Windows.Forms.Button btnScrollDown;
		private System.Windows.Forms.Button btnScrollUp;
		private System.Windows.Forms.Button btnBad;
		private System.Windows.Forms.Button btnGood;
		private System.Windows.Forms.Label lblOrderEntries;
		private System.Windows.Forms.Label lblDatabase;
		private System.Windows.Forms.Label lblMachine;
		private System.Windows.Forms.Label lblWorkOrder;
		private System.Windows.Forms.Label lblUsername;
	}
}
