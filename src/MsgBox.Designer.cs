namespace WSBuilder
{
    partial class MsgBox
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
            this.movePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnToStage = new System.Windows.Forms.Button();
            this.btnToHand = new System.Windows.Forms.Button();
            this.btnToWaitingRoom = new System.Windows.Forms.Button();
            this.btnToMemory = new System.Windows.Forms.Button();
            this.btnToLevelZone = new System.Windows.Forms.Button();
            this.btnToClock = new System.Windows.Forms.Button();
            this.btnToStock = new System.Windows.Forms.Button();
            this.btnToTopDeck = new System.Windows.Forms.Button();
            this.movePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // movePanel
            // 
            this.movePanel.Controls.Add(this.btnToStage);
            this.movePanel.Controls.Add(this.btnToHand);
            this.movePanel.Controls.Add(this.btnToWaitingRoom);
            this.movePanel.Controls.Add(this.btnToMemory);
            this.movePanel.Controls.Add(this.btnToLevelZone);
            this.movePanel.Controls.Add(this.btnToClock);
            this.movePanel.Controls.Add(this.btnToStock);
            this.movePanel.Controls.Add(this.btnToTopDeck);
            this.movePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.movePanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.movePanel.Name = "movePanel";
            this.movePanel.Padding = new System.Windows.Forms.Padding(8);
            this.movePanel.TabIndex = 0;
            // 
            // btnToStage
            // 
            this.btnToStage.Name = "btnToStage";
            this.btnToStage.Size = new System.Drawing.Size(120, 28);
            this.btnToStage.TabIndex = 0;
            this.btnToStage.Text = "To Stage";
            this.btnToStage.UseVisualStyleBackColor = true;
            this.btnToStage.Click += new System.EventHandler(this.move_Click);
            // 
            // btnToHand
            // 
            this.btnToHand.Name = "btnToHand";
            this.btnToHand.Size = new System.Drawing.Size(120, 28);
            this.btnToHand.TabIndex = 1;
            this.btnToHand.Text = "To Hand";
            this.btnToHand.UseVisualStyleBackColor = true;
            this.btnToHand.Click += new System.EventHandler(this.move_Click);
            // 
            // btnToWaitingRoom
            // 
            this.btnToWaitingRoom.Name = "btnToWaitingRoom";
            this.btnToWaitingRoom.Size = new System.Drawing.Size(120, 28);
            this.btnToWaitingRoom.TabIndex = 2;
            this.btnToWaitingRoom.Text = "To Waiting Room";
            this.btnToWaitingRoom.UseVisualStyleBackColor = true;
            this.btnToWaitingRoom.Click += new System.EventHandler(this.move_Click);
            // 
            // btnToMemory
            // 
            this.btnToMemory.Name = "btnToMemory";
            this.btnToMemory.Size = new System.Drawing.Size(120, 28);
            this.btnToMemory.TabIndex = 3;
            this.btnToMemory.Text = "To Memory";
            this.btnToMemory.UseVisualStyleBackColor = true;
            this.btnToMemory.Click += new System.EventHandler(this.move_Click);
            // 
            // btnToLevelZone
            // 
            this.btnToLevelZone.Name = "btnToLevelZone";
            this.btnToLevelZone.Size = new System.Drawing.Size(120, 28);
            this.btnToLevelZone.TabIndex = 4;
            this.btnToLevelZone.Text = "To Level Zone";
            this.btnToLevelZone.UseVisualStyleBackColor = true;
            this.btnToLevelZone.Click += new System.EventHandler(this.move_Click);
            // 
            // btnToClock
            // 
            this.btnToClock.Name = "btnToClock";
            this.btnToClock.Size = new System.Drawing.Size(120, 28);
            this.btnToClock.TabIndex = 5;
            this.btnToClock.Text = "To Clock";
            this.btnToClock.UseVisualStyleBackColor = true;
            this.btnToClock.Click += new System.EventHandler(this.move_Click);
            // 
            // btnToStock
            // 
            this.btnToStock.Name = "btnToStock";
            this.btnToStock.Size = new System.Drawing.Size(120, 28);
            this.btnToStock.TabIndex = 6;
            this.btnToStock.Text = "To Stock";
            this.btnToStock.UseVisualStyleBackColor = true;
            this.btnToStock.Click += new System.EventHandler(this.move_Click);
            // 
            // btnToTopDeck
            // 
            this.btnToTopDeck.Name = "btnToTopDeck";
            this.btnToTopDeck.Size = new System.Drawing.Size(120, 28);
            this.btnToTopDeck.TabIndex = 7;
            this.btnToTopDeck.Text = "To Top Deck";
            this.btnToTopDeck.UseVisualStyleBackColor = true;
            this.btnToTopDeck.Click += new System.EventHandler(this.move_Click);
            // 
            // MsgBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(144, 300);
            this.Controls.Add(this.movePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MsgBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.movePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel movePanel;
        private System.Windows.Forms.Button btnToStage;
        private System.Windows.Forms.Button btnToHand;
        private System.Windows.Forms.Button btnToWaitingRoom;
        private System.Windows.Forms.Button btnToMemory;
        private System.Windows.Forms.Button btnToLevelZone;
        private System.Windows.Forms.Button btnToClock;
        private System.Windows.Forms.Button btnToStock;
        private System.Windows.Forms.Button btnToTopDeck;
    }
}
