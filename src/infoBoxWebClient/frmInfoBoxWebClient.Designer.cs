namespace infoBoxWebClient
{
    partial class frmInfoBoxWebClient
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
            this.panelOben = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAbrufen = new System.Windows.Forms.Button();
            this.btnBenutzerPruefen = new System.Windows.Forms.Button();
            this.btnLaborInfo = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.listBoxStatus = new System.Windows.Forms.ListBox();
            this.panelOben.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelOben
            // 
            this.panelOben.Controls.Add(this.btnAbrufen);
            this.panelOben.Controls.Add(this.btnBenutzerPruefen);
            this.panelOben.Controls.Add(this.btnLaborInfo);
            this.panelOben.Controls.Add(this.btnUpdate);
            this.panelOben.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOben.Name = "panelOben";
            this.panelOben.Size = new System.Drawing.Size(1000, 32);
            this.panelOben.TabIndex = 0;
            // 
            // btnAbrufen
            // 
            this.btnAbrufen.Name = "btnAbrufen";
            this.btnAbrufen.Size = new System.Drawing.Size(120, 23);
            this.btnAbrufen.TabIndex = 0;
            this.btnAbrufen.Text = "Befunde abrufen";
            this.btnAbrufen.UseVisualStyleBackColor = true;
            this.btnAbrufen.Click += new System.EventHandler(this.btnAbrufen_Click);
            // 
            // btnBenutzerPruefen
            // 
            this.btnBenutzerPruefen.Name = "btnBenutzerPruefen";
            this.btnBenutzerPruefen.Size = new System.Drawing.Size(120, 23);
            this.btnBenutzerPruefen.TabIndex = 1;
            this.btnBenutzerPruefen.Text = "Benutzer prüfen";
            this.btnBenutzerPruefen.UseVisualStyleBackColor = true;
            this.btnBenutzerPruefen.Click += new System.EventHandler(this.btnBenutzerPruefen_Click);
            // 
            // btnLaborInfo
            // 
            this.btnLaborInfo.Name = "btnLaborInfo";
            this.btnLaborInfo.Size = new System.Drawing.Size(100, 23);
            this.btnLaborInfo.TabIndex = 2;
            this.btnLaborInfo.Text = "Labor-Info";
            this.btnLaborInfo.UseVisualStyleBackColor = true;
            this.btnLaborInfo.Click += new System.EventHandler(this.btnLaborInfo_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(100, 23);
            this.btnUpdate.TabIndex = 3;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // listBoxStatus
            // 
            this.listBoxStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listBoxStatus.Name = "listBoxStatus";
            this.listBoxStatus.Size = new System.Drawing.Size(1000, 95);
            this.listBoxStatus.TabIndex = 2;
            // 
            // frmInfoBoxWebClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.listBoxStatus);
            this.Controls.Add(this.panelOben);
            this.Name = "frmInfoBoxWebClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "infoBox WebClient";
            this.Load += new System.EventHandler(this.frmInfoBoxWebClient_Load);
            this.panelOben.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.FlowLayoutPanel panelOben;
        private System.Windows.Forms.Button btnAbrufen;
        private System.Windows.Forms.Button btnBenutzerPruefen;
        private System.Windows.Forms.Button btnLaborInfo;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ListBox listBoxStatus;
    }
}
