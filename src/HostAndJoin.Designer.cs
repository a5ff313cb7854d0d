namespace WSBuilder
{
    partial class HostAndJoin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HostAndJoin));
            this.roomListView = new System.Windows.Forms.ListView();
            this.nameColumn = new System.Windows.Forms.ColumnHeader();
            this.ipColumn = new System.Windows.Forms.ColumnHeader();
            this.playersColumn = new System.Windows.Forms.ColumnHeader();
            this.lblName = new System.Windows.Forms.Label();
            this.lblYourIP = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnHost = new System.Windows.Forms.Button();
            this.btnJoin = new System.Windows.Forms.Button();
            this.btnEditDeck = new System.Windows.Forms.Button();
            this.txtOppIP = new System.Windows.Forms.TextBox();
            this.lblOppIP = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // roomListView
            // 
            this.roomListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.ipColumn,
            this.playersColumn});
            this.roomListView.Location = new System.Drawing.Point(12, 24);
            this.roomListView.Name = "roomListView";
            this.roomListView.Size = new System.Drawing.Size(573, 314);
            this.roomListView.TabIndex = 0;
            this.roomListView.UseCompatibleStateImageBehavior = false;
            this.roomListView.View = System.Windows.Forms.View.Details;
            this.roomListView.DoubleClick += new System.EventHandler(this.roomListView_DoubleClick);
            this.roomListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.roomListView_MouseDoubleClick);
            // 
            // nameColumn
            // 
            this.nameColumn.Text = "Name";
            this.nameColumn.Width = 201;
            // 
            // ipColumn
            // 
            this.ipColumn.Text = "IPAddress";
            this.ipColumn.Width = 229;
            // 
            // playersColumn
            // 
            this.playersColumn.Text = "Players";
            this.playersColumn.Width = 105;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 423);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name:";
            // 
            // lblYourIP
            // 
            this.lblYourIP.AutoSize = true;
            this.lblYourIP.Location = new System.Drawing.Point(10, 396);
            this.lblYourIP.Name = "lblYourIP";
            this.lblYourIP.Size = new System.Drawing.Size(45, 13);
            this.lblYourIP.TabIndex = 2;
            this.lblYourIP.Text = "Your IP:";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(85, 393);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.ReadOnly = true;
            this.txtIPAddress.Size = new System.Drawing.Size(159, 20);
            this.txtIPAddress.TabIndex = 3;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(85, 420);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(159, 20);
            this.txtName.TabIndex = 4;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // btnHost
            // 
            this.btnHost.Location = new System.Drawing.Point(392, 367);
            this.btnHost.Name = "btnHost";
            this.btnHost.Size = new System.Drawing.Size(87, 71);
            this.btnHost.TabIndex = 5;
            this.btnHost.Text = "HOST";
            this.btnHost.UseVisualStyleBackColor = true;
            this.btnHost.Click += new System.EventHandler(this.btnHost_Click);
            // 
            // btnJoin
            // 
            this.btnJoin.Location = new System.Drawing.Point(501, 367);
            this.btnJoin.Name = "btnJoin";
            this.btnJoin.Size = new System.Drawing.Size(85, 71);
            this.btnJoin.TabIndex = 6;
            this.btnJoin.Text = "JOIN";
            this.btnJoin.UseVisualStyleBackColor = true;
            this.btnJoin.Click += new System.EventHandler(this.btnJoin_Click);
            // 
            // btnEditDeck
            // 
            this.btnEditDeck.Location = new System.Drawing.Point(283, 367);
            this.btnEditDeck.Name = "btnEditDeck";
            this.btnEditDeck.Size = new System.Drawing.Size(93, 71);
            this.btnEditDeck.TabIndex = 7;
            this.btnEditDeck.Text = "EDIT DECK";
            this.btnEditDeck.UseVisualStyleBackColor = true;
            this.btnEditDeck.Click += new System.EventHandler(this.btnEditDeck_Click);
            // 
            // txtOppIP
            // 
            this.txtOppIP.Location = new System.Drawing.Point(85, 367);
            this.txtOppIP.Name = "txtOppIP";
            this.txtOppIP.Size = new System.Drawing.Size(159, 20);
            this.txtOppIP.TabIndex = 8;
            this.txtOppIP.Text = "255.255.255.255";
            this.txtOppIP.Enter += new System.EventHandler(this.txtOppIP_Enter);
            // 
            // lblOppIP
            // 
            this.lblOppIP.AutoSize = true;
            this.lblOppIP.Location = new System.Drawing.Point(12, 370);
            this.lblOppIP.Name = "lblOppIP";
            this.lblOppIP.Size = new System.Drawing.Size(43, 13);
            this.lblOppIP.TabIndex = 9;
            this.lblOppIP.Text = "Opp IP:";
            // 
            // HostAndJoin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(598, 457);
            this.Controls.Add(this.lblOppIP);
            this.Controls.Add(this.txtOppIP);
            this.Controls.Add(this.btnEditDeck);
            this.Controls.Add(this.btnJoin);
            this.Controls.Add(this.btnHost);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.lblYourIP);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.roomListView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HostAndJoin";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WS Duel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HostAndJoin_FormClosing);
            this.Load += new System.EventHandler(this.HostAndJoin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView roomListView;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblYourIP;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnHost;
        private System.Windows.Forms.Button btnJoin;
        private System.Windows.Forms.Button btnEditDeck;
        private System.Windows.Forms.ColumnHeader nameColumn;
        private System.Windows.Forms.ColumnHeader ipColumn;
        private System.Windows.Forms.ColumnHeader playersColumn;
        private System.Windows.Forms.TextBox txtOppIP;
        private System.Windows.Forms.Label lblOppIP;
    }
}
