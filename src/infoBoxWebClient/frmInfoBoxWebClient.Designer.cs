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
            this.btnProxy = new System.Windows.Forms.Button();
            this.listBoxStatus = new System.Windows.Forms.ListBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabBefund = new System.Windows.Forms.TabPage();
            this.panelBefund = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOeffnen = new System.Windows.Forms.Button();
            this.cmbZiel = new System.Windows.Forms.ComboBox();
            this.txtDatum = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtEinsender = new System.Windows.Forms.TextBox();
            this.txtSuche = new System.Windows.Forms.TextBox();
            this.btnSuchen = new System.Windows.Forms.Button();
            this.dgvSchnellsuche = new System.Windows.Forms.DataGridView();
            this.colNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAuftrag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAnforderung = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNachname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVorname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBefundart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabArchiv = new System.Windows.Forms.TabPage();
            this.dgvArchiv = new System.Windows.Forms.DataGridView();
            this.colArchivNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colArchivEinsender = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colArchivDatum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabEinstellungen = new System.Windows.Forms.TabPage();
            this.tableEinstellungen = new System.Windows.Forms.TableLayoutPanel();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblPSW = new System.Windows.Forms.Label();
            this.txtPSW = new System.Windows.Forms.TextBox();
            this.lblPfadSave = new System.Windows.Forms.Label();
            this.txtPfadSave = new System.Windows.Forms.TextBox();
            this.lblPfadArchiv = new System.Windows.Forms.Label();
            this.txtPfadArchiv = new System.Windows.Forms.TextBox();
            this.lblArchivDauer = new System.Windows.Forms.Label();
            this.txtArchivDauer = new System.Windows.Forms.TextBox();
            this.lblPfadLog = new System.Windows.Forms.Label();
            this.txtPfadLog = new System.Windows.Forms.TextBox();
            this.lblDateiName = new System.Windows.Forms.Label();
            this.txtDateiName = new System.Windows.Forms.TextBox();
            this.lblBitRate = new System.Windows.Forms.Label();
            this.cmbBitRate = new System.Windows.Forms.ComboBox();
            this.lblCompress = new System.Windows.Forms.Label();
            this.chkCompress = new System.Windows.Forms.CheckBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblFormatNr = new System.Windows.Forms.Label();
            this.cmbFormatNr = new System.Windows.Forms.ComboBox();
            this.lblShowSatzlaenge = new System.Windows.Forms.Label();
            this.chkShowSatzlaenge = new System.Windows.Forms.CheckBox();
            this.lblShowCode = new System.Windows.Forms.Label();
            this.chkShowCode = new System.Windows.Forms.CheckBox();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.cmbFontSize = new System.Windows.Forms.ComboBox();
            this.lblBold = new System.Windows.Forms.Label();
            this.chkBold = new System.Windows.Forms.CheckBox();
            this.btnSpeichern = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panelOben
            // 
            this.panelOben.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOben.Size = new System.Drawing.Size(1000, 32);
            this.panelOben.TabIndex = 1;
            this.panelOben.Controls.Add(this.btnAbrufen);
            this.panelOben.Controls.Add(this.btnBenutzerPruefen);
            this.panelOben.Controls.Add(this.btnLaborInfo);
            this.panelOben.Controls.Add(this.btnUpdate);
            this.panelOben.Controls.Add(this.btnProxy);
            this.panelOben.Name = "panelOben";
            // 
            // btnAbrufen
            // 
            this.btnAbrufen.Size = new System.Drawing.Size(120, 23);
            this.btnAbrufen.TabIndex = 2;
            this.btnAbrufen.Text = "Befunde abrufen";
            this.btnAbrufen.UseVisualStyleBackColor = true;
            this.btnAbrufen.Name = "btnAbrufen";
            this.btnAbrufen.Click += new System.EventHandler(this.btnAbrufen_Click);
            // 
            // btnBenutzerPruefen
            // 
            this.btnBenutzerPruefen.Size = new System.Drawing.Size(120, 23);
            this.btnBenutzerPruefen.TabIndex = 3;
            this.btnBenutzerPruefen.Text = "Benutzer prüfen";
            this.btnBenutzerPruefen.UseVisualStyleBackColor = true;
            this.btnBenutzerPruefen.Name = "btnBenutzerPruefen";
            this.btnBenutzerPruefen.Click += new System.EventHandler(this.btnBenutzerPruefen_Click);
            // 
            // btnLaborInfo
            // 
            this.btnLaborInfo.Size = new System.Drawing.Size(100, 23);
            this.btnLaborInfo.TabIndex = 4;
            this.btnLaborInfo.Text = "Labor-Info";
            this.btnLaborInfo.UseVisualStyleBackColor = true;
            this.btnLaborInfo.Name = "btnLaborInfo";
            this.btnLaborInfo.Click += new System.EventHandler(this.btnLaborInfo_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Size = new System.Drawing.Size(100, 23);
            this.btnUpdate.TabIndex = 5;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnProxy
            // 
            this.btnProxy.Size = new System.Drawing.Size(100, 23);
            this.btnProxy.TabIndex = 6;
            this.btnProxy.Text = "Proxy...";
            this.btnProxy.UseVisualStyleBackColor = true;
            this.btnProxy.Name = "btnProxy";
            this.btnProxy.Click += new System.EventHandler(this.btnProxy_Click);
            // 
            // listBoxStatus
            // 
            this.listBoxStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listBoxStatus.Size = new System.Drawing.Size(1000, 95);
            this.listBoxStatus.TabIndex = 7;
            this.listBoxStatus.Name = "listBoxStatus";
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.TabIndex = 8;
            this.tabControl.Controls.Add(this.tabBefund);
            this.tabControl.Controls.Add(this.tabArchiv);
            this.tabControl.Controls.Add(this.tabEinstellungen);
            this.tabControl.Name = "tabControl";
            // 
            // tabBefund
            // 
            this.tabBefund.Text = "Befund";
            this.tabBefund.TabIndex = 9;
            this.tabBefund.Controls.Add(this.dgvSchnellsuche);
            this.tabBefund.Controls.Add(this.panelBefund);
            this.tabBefund.Name = "tabBefund";
            // 
            // panelBefund
            // 
            this.panelBefund.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBefund.Size = new System.Drawing.Size(990, 32);
            this.panelBefund.TabIndex = 10;
            this.panelBefund.Controls.Add(this.btnOeffnen);
            this.panelBefund.Controls.Add(this.cmbZiel);
            this.panelBefund.Controls.Add(this.txtDatum);
            this.panelBefund.Controls.Add(this.txtName);
            this.panelBefund.Controls.Add(this.txtEinsender);
            this.panelBefund.Controls.Add(this.txtSuche);
            this.panelBefund.Controls.Add(this.btnSuchen);
            this.panelBefund.Name = "panelBefund";
            // 
            // btnOeffnen
            // 
            this.btnOeffnen.Size = new System.Drawing.Size(100, 23);
            this.btnOeffnen.TabIndex = 11;
            this.btnOeffnen.Text = "Datei öffnen...";
            this.btnOeffnen.UseVisualStyleBackColor = true;
            this.btnOeffnen.Name = "btnOeffnen";
            this.btnOeffnen.Click += new System.EventHandler(this.btnOeffnen_Click);
            // 
            // cmbZiel
            // 
            this.cmbZiel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZiel.Size = new System.Drawing.Size(220, 21);
            this.cmbZiel.TabIndex = 12;
            this.cmbZiel.Name = "cmbZiel";
            this.cmbZiel.SelectionChangeCommitted += new System.EventHandler(this.cmbZiel_SelectionChangeCommitted);
            // 
            // txtDatum
            // 
            this.txtDatum.ReadOnly = true;
            this.txtDatum.Size = new System.Drawing.Size(130, 20);
            this.txtDatum.TabIndex = 13;
            this.txtDatum.Name = "txtDatum";
            // 
            // txtName
            // 
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(180, 20);
            this.txtName.TabIndex = 14;
            this.txtName.Name = "txtName";
            // 
            // txtEinsender
            // 
            this.txtEinsender.ReadOnly = true;
            this.txtEinsender.Size = new System.Drawing.Size(100, 20);
            this.txtEinsender.TabIndex = 15;
            this.txtEinsender.Name = "txtEinsender";
            // 
            // txtSuche
            // 
            this.txtSuche.Size = new System.Drawing.Size(120, 20);
            this.txtSuche.TabIndex = 16;
            this.txtSuche.Name = "txtSuche";
            // 
            // btnSuchen
            // 
            this.btnSuchen.Size = new System.Drawing.Size(75, 23);
            this.btnSuchen.TabIndex = 17;
            this.btnSuchen.Text = "Suchen";
            this.btnSuchen.UseVisualStyleBackColor = true;
            this.btnSuchen.Name = "btnSuchen";
            this.btnSuchen.Click += new System.EventHandler(this.btnSuchen_Click);
            // 
            // dgvSchnellsuche
            // 
            this.dgvSchnellsuche.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvSchnellsuche.Size = new System.Drawing.Size(990, 150);
            this.dgvSchnellsuche.TabIndex = 18;
            this.dgvSchnellsuche.AllowUserToAddRows = false;
            this.dgvSchnellsuche.AllowUserToDeleteRows = false;
            this.dgvSchnellsuche.ReadOnly = true;
            this.dgvSchnellsuche.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSchnellsuche.RowHeadersVisible = false;
            this.dgvSchnellsuche.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colNr, this.colPosition, this.colAuftrag, this.colAnforderung, this.colNachname, this.colVorname, this.colBefundart });
            this.dgvSchnellsuche.Name = "dgvSchnellsuche";
            this.dgvSchnellsuche.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSchnellsuche_CellClick);
            // 
            // colNr
            // 
            this.colNr.HeaderText = "Nr.";
            this.colNr.Name = "colNr";
            // 
            // colPosition
            // 
            this.colPosition.HeaderText = "Position";
            this.colPosition.Name = "colPosition";
            // 
            // colAuftrag
            // 
            this.colAuftrag.HeaderText = "Auftragsnummer";
            this.colAuftrag.Name = "colAuftrag";
            // 
            // colAnforderung
            // 
            this.colAnforderung.HeaderText = "Anforderungs-Ident";
            this.colAnforderung.Name = "colAnforderung";
            // 
            // colNachname
            // 
            this.colNachname.HeaderText = "Nachname";
            this.colNachname.Name = "colNachname";
            // 
            // colVorname
            // 
            this.colVorname.HeaderText = "Vorname";
            this.colVorname.Name = "colVorname";
            // 
            // colBefundart
            // 
            this.colBefundart.HeaderText = "Befundart";
            this.colBefundart.Name = "colBefundart";
            // 
            // tabArchiv
            // 
            this.tabArchiv.Text = "Archiv";
            this.tabArchiv.TabIndex = 19;
            this.tabArchiv.Controls.Add(this.dgvArchiv);
            this.tabArchiv.Name = "tabArchiv";
            // 
            // dgvArchiv
            // 
            this.dgvArchiv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvArchiv.TabIndex = 20;
            this.dgvArchiv.AllowUserToAddRows = false;
            this.dgvArchiv.AllowUserToDeleteRows = false;
            this.dgvArchiv.ReadOnly = true;
            this.dgvArchiv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvArchiv.RowHeadersVisible = false;
            this.dgvArchiv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colArchivNr, this.colArchivEinsender, this.colArchivDatum });
            this.dgvArchiv.Name = "dgvArchiv";
            this.dgvArchiv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvArchiv_CellClick);
            // 
            // colArchivNr
            // 
            this.colArchivNr.HeaderText = "Nr.";
            this.colArchivNr.Name = "colArchivNr";
            // 
            // colArchivEinsender
            // 
            this.colArchivEinsender.HeaderText = "Einsender";
            this.colArchivEinsender.Name = "colArchivEinsender";
            // 
            // colArchivDatum
            // 
            this.colArchivDatum.HeaderText = "Datum";
            this.colArchivDatum.Name = "colArchivDatum";
            // 
            // tabEinstellungen
            // 
            this.tabEinstellungen.Text = "Einstellungen";
            this.tabEinstellungen.TabIndex = 22;
            this.tabEinstellungen.Controls.Add(this.tableEinstellungen);
            this.tabEinstellungen.Name = "tabEinstellungen";
            // 
            // tableEinstellungen
            // 
            this.tableEinstellungen.ColumnCount = 2;
            this.tableEinstellungen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableEinstellungen.TabIndex = 21;
            this.tableEinstellungen.RowCount = 16;
            this.tableEinstellungen.Controls.Add(this.lblUser, 0, 0);
            this.tableEinstellungen.Controls.Add(this.txtUser, 1, 0);
            this.tableEinstellungen.Controls.Add(this.lblPSW, 0, 1);
            this.tableEinstellungen.Controls.Add(this.txtPSW, 1, 1);
            this.tableEinstellungen.Controls.Add(this.lblPfadSave, 0, 2);
            this.tableEinstellungen.Controls.Add(this.txtPfadSave, 1, 2);
            this.tableEinstellungen.Controls.Add(this.lblPfadArchiv, 0, 3);
            this.tableEinstellungen.Controls.Add(this.txtPfadArchiv, 1, 3);
            this.tableEinstellungen.Controls.Add(this.lblArchivDauer, 0, 4);
            this.tableEinstellungen.Controls.Add(this.txtArchivDauer, 1, 4);
            this.tableEinstellungen.Controls.Add(this.lblPfadLog, 0, 5);
            this.tableEinstellungen.Controls.Add(this.txtPfadLog, 1, 5);
            this.tableEinstellungen.Controls.Add(this.lblDateiName, 0, 6);
            this.tableEinstellungen.Controls.Add(this.txtDateiName, 1, 6);
            this.tableEinstellungen.Controls.Add(this.lblBitRate, 0, 7);
            this.tableEinstellungen.Controls.Add(this.cmbBitRate, 1, 7);
            this.tableEinstellungen.Controls.Add(this.lblCompress, 0, 8);
            this.tableEinstellungen.Controls.Add(this.chkCompress, 1, 8);
            this.tableEinstellungen.Controls.Add(this.lblServer, 0, 9);
            this.tableEinstellungen.Controls.Add(this.txtServer, 1, 9);
            this.tableEinstellungen.Controls.Add(this.lblFormatNr, 0, 10);
            this.tableEinstellungen.Controls.Add(this.cmbFormatNr, 1, 10);
            this.tableEinstellungen.Controls.Add(this.lblShowSatzlaenge, 0, 11);
            this.tableEinstellungen.Controls.Add(this.chkShowSatzlaenge, 1, 11);
            this.tableEinstellungen.Controls.Add(this.lblShowCode, 0, 12);
            this.tableEinstellungen.Controls.Add(this.chkShowCode, 1, 12);
            this.tableEinstellungen.Controls.Add(this.lblFontSize, 0, 13);
            this.tableEinstellungen.Controls.Add(this.cmbFontSize, 1, 13);
            this.tableEinstellungen.Controls.Add(this.lblBold, 0, 14);
            this.tableEinstellungen.Controls.Add(this.chkBold, 1, 14);
            this.tableEinstellungen.Controls.Add(this.btnSpeichern, 1, 15);
            this.tableEinstellungen.Name = "tableEinstellungen";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Text = "Benutzer";
            this.lblUser.TabIndex = 23;
            this.lblUser.Name = "lblUser";
            // 
            // txtUser
            // 
            this.txtUser.Size = new System.Drawing.Size(400, 20);
            this.txtUser.TabIndex = 24;
            this.txtUser.Name = "txtUser";
            // 
            // lblPSW
            // 
            this.lblPSW.AutoSize = true;
            this.lblPSW.Text = "Passwort";
            this.lblPSW.TabIndex = 25;
            this.lblPSW.Name = "lblPSW";
            // 
            // txtPSW
            // 
            this.txtPSW.Size = new System.Drawing.Size(400, 20);
            this.txtPSW.PasswordChar = '*';
            this.txtPSW.TabIndex = 26;
            this.txtPSW.Name = "txtPSW";
            // 
            // lblPfadSave
            // 
            this.lblPfadSave.AutoSize = true;
            this.lblPfadSave.Text = "Zielordner";
            this.lblPfadSave.TabIndex = 27;
            this.lblPfadSave.Name = "lblPfadSave";
            // 
            // txtPfadSave
            // 
            this.txtPfadSave.Size = new System.Drawing.Size(400, 20);
            this.txtPfadSave.TabIndex = 28;
            this.txtPfadSave.Name = "txtPfadSave";
            // 
            // lblPfadArchiv
            // 
            this.lblPfadArchiv.AutoSize = true;
            this.lblPfadArchiv.Text = "Archivordner";
            this.lblPfadArchiv.TabIndex = 29;
            this.lblPfadArchiv.Name = "lblPfadArchiv";
            // 
            // txtPfadArchiv
            // 
            this.txtPfadArchiv.Size = new System.Drawing.Size(400, 20);
            this.txtPfadArchiv.TabIndex = 30;
            this.txtPfadArchiv.Name = "txtPfadArchiv";
            // 
            // lblArchivDauer
            // 
            this.lblArchivDauer.AutoSize = true;
            this.lblArchivDauer.Text = "Archivdauer (Tage)";
            this.lblArchivDauer.TabIndex = 31;
            this.lblArchivDauer.Name = "lblArchivDauer";
            // 
            // txtArchivDauer
            // 
            this.txtArchivDauer.Size = new System.Drawing.Size(400, 20);
            this.txtArchivDauer.TabIndex = 32;
            this.txtArchivDauer.Name = "txtArchivDauer";
            // 
            // lblPfadLog
            // 
            this.lblPfadLog.AutoSize = true;
            this.lblPfadLog.Text = "Logordner";
            this.lblPfadLog.TabIndex = 33;
            this.lblPfadLog.Name = "lblPfadLog";
            // 
            // txtPfadLog
            // 
            this.txtPfadLog.Size = new System.Drawing.Size(400, 20);
            this.txtPfadLog.TabIndex = 34;
            this.txtPfadLog.Name = "txtPfadLog";
            // 
            // lblDateiName
            // 
            this.lblDateiName.AutoSize = true;
            this.lblDateiName.Text = "Dateiname im Ziel";
            this.lblDateiName.TabIndex = 35;
            this.lblDateiName.Name = "lblDateiName";
            // 
            // txtDateiName
            // 
            this.txtDateiName.Size = new System.Drawing.Size(400, 20);
            this.txtDateiName.TabIndex = 36;
            this.txtDateiName.Name = "txtDateiName";
            // 
            // lblBitRate
            // 
            this.lblBitRate.AutoSize = true;
            this.lblBitRate.Text = "Schlüssellänge (Bit)";
            this.lblBitRate.TabIndex = 37;
            this.lblBitRate.Name = "lblBitRate";
            // 
            // cmbBitRate
            // 
            this.cmbBitRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBitRate.Size = new System.Drawing.Size(100, 21);
            this.cmbBitRate.Items.AddRange(new object[] { "512", "1024", "2048", "4096" });
            this.cmbBitRate.TabIndex = 38;
            this.cmbBitRate.Name = "cmbBitRate";
            // 
            // lblCompress
            // 
            this.lblCompress.AutoSize = true;
            this.lblCompress.Text = "Komprimierung";
            this.lblCompress.TabIndex = 39;
            this.lblCompress.Name = "lblCompress";
            // 
            // chkCompress
            // 
            this.chkCompress.AutoSize = true;
            this.chkCompress.TabIndex = 40;
            this.chkCompress.Name = "chkCompress";
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Text = "Server";
            this.lblServer.TabIndex = 41;
            this.lblServer.Name = "lblServer";
            // 
            // txtServer
            // 
            this.txtServer.Size = new System.Drawing.Size(400, 20);
            this.txtServer.TabIndex = 42;
            this.txtServer.Name = "txtServer";
            // 
            // lblFormatNr
            // 
            this.lblFormatNr.AutoSize = true;
            this.lblFormatNr.Text = "Anzeigeformat";
            this.lblFormatNr.TabIndex = 43;
            this.lblFormatNr.Name = "lblFormatNr";
            // 
            // cmbFormatNr
            // 
            this.cmbFormatNr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormatNr.Size = new System.Drawing.Size(100, 21);
            this.cmbFormatNr.Items.AddRange(new object[] { "0", "1", "2", "3" });
            this.cmbFormatNr.TabIndex = 44;
            this.cmbFormatNr.Name = "cmbFormatNr";
            // 
            // lblShowSatzlaenge
            // 
            this.lblShowSatzlaenge.AutoSize = true;
            this.lblShowSatzlaenge.Text = "Satzlänge zeigen";
            this.lblShowSatzlaenge.TabIndex = 45;
            this.lblShowSatzlaenge.Name = "lblShowSatzlaenge";
            // 
            // chkShowSatzlaenge
            // 
            this.chkShowSatzlaenge.AutoSize = true;
            this.chkShowSatzlaenge.TabIndex = 46;
            this.chkShowSatzlaenge.Name = "chkShowSatzlaenge";
            // 
            // lblShowCode
            // 
            this.lblShowCode.AutoSize = true;
            this.lblShowCode.Text = "Feldkennung zeigen";
            this.lblShowCode.TabIndex = 47;
            this.lblShowCode.Name = "lblShowCode";
            // 
            // chkShowCode
            // 
            this.chkShowCode.AutoSize = true;
            this.chkShowCode.TabIndex = 48;
            this.chkShowCode.Name = "chkShowCode";
            // 
            // lblFontSize
            // 
            this.lblFontSize.AutoSize = true;
            this.lblFontSize.Text = "Schriftgröße";
            this.lblFontSize.TabIndex = 49;
            this.lblFontSize.Name = "lblFontSize";
            // 
            // cmbFontSize
            // 
            this.cmbFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontSize.Size = new System.Drawing.Size(100, 21);
            this.cmbFontSize.Items.AddRange(new object[] { "7", "8", "9", "10", "11" });
            this.cmbFontSize.TabIndex = 50;
            this.cmbFontSize.Name = "cmbFontSize";
            // 
            // lblBold
            // 
            this.lblBold.AutoSize = true;
            this.lblBold.Text = "Fett";
            this.lblBold.TabIndex = 51;
            this.lblBold.Name = "lblBold";
            // 
            // chkBold
            // 
            this.chkBold.AutoSize = true;
            this.chkBold.TabIndex = 52;
            this.chkBold.Name = "chkBold";
            // 
            // btnSpeichern
            // 
            this.btnSpeichern.Size = new System.Drawing.Size(100, 23);
            this.btnSpeichern.TabIndex = 53;
            this.btnSpeichern.Text = "Speichern";
            this.btnSpeichern.UseVisualStyleBackColor = true;
            this.btnSpeichern.Name = "btnSpeichern";
            this.btnSpeichern.Click += new System.EventHandler(this.btnSpeichern_Click);
            // 
            // frmInfoBoxWebClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.listBoxStatus);
            this.Controls.Add(this.panelOben);
            this.Name = "frmInfoBoxWebClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "infoBox WebClient";
            this.Load += new System.EventHandler(this.frmInfoBoxWebClient_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.FlowLayoutPanel panelOben;
        private System.Windows.Forms.Button btnAbrufen;
        private System.Windows.Forms.Button btnBenutzerPruefen;
        private System.Windows.Forms.Button btnLaborInfo;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnProxy;
        private System.Windows.Forms.ListBox listBoxStatus;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabBefund;
        private System.Windows.Forms.FlowLayoutPanel panelBefund;
        private System.Windows.Forms.Button btnOeffnen;
        private System.Windows.Forms.ComboBox cmbZiel;
        private System.Windows.Forms.TextBox txtDatum;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtEinsender;
        private System.Windows.Forms.TextBox txtSuche;
        private System.Windows.Forms.Button btnSuchen;
        private System.Windows.Forms.DataGridView dgvSchnellsuche;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNr;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPosition;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAuftrag;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAnforderung;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNachname;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVorname;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBefundart;
        private System.Windows.Forms.TabPage tabArchiv;
        private System.Windows.Forms.DataGridView dgvArchiv;
        private System.Windows.Forms.DataGridViewTextBoxColumn colArchivNr;
        private System.Windows.Forms.DataGridViewTextBoxColumn colArchivEinsender;
        private System.Windows.Forms.DataGridViewTextBoxColumn colArchivDatum;
        private System.Windows.Forms.TabPage tabEinstellungen;
        private System.Windows.Forms.TableLayoutPanel tableEinstellungen;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lblPSW;
        private System.Windows.Forms.TextBox txtPSW;
        private System.Windows.Forms.Label lblPfadSave;
        private System.Windows.Forms.TextBox txtPfadSave;
        private System.Windows.Forms.Label lblPfadArchiv;
        private System.Windows.Forms.TextBox txtPfadArchiv;
        private System.Windows.Forms.Label lblArchivDauer;
        private System.Windows.Forms.TextBox txtArchivDauer;
        private System.Windows.Forms.Label lblPfadLog;
        private System.Windows.Forms.TextBox txtPfadLog;
        private System.Windows.Forms.Label lblDateiName;
        private System.Windows.Forms.TextBox txtDateiName;
        private System.Windows.Forms.Label lblBitRate;
        private System.Windows.Forms.ComboBox cmbBitRate;
        private System.Windows.Forms.Label lblCompress;
        private System.Windows.Forms.CheckBox chkCompress;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label lblFormatNr;
        private System.Windows.Forms.ComboBox cmbFormatNr;
        private System.Windows.Forms.Label lblShowSatzlaenge;
        private System.Windows.Forms.CheckBox chkShowSatzlaenge;
        private System.Windows.Forms.Label lblShowCode;
        private System.Windows.Forms.CheckBox chkShowCode;
        private System.Windows.Forms.Label lblFontSize;
        private System.Windows.Forms.ComboBox cmbFontSize;
        private System.Windows.Forms.Label lblBold;
        private System.Windows.Forms.CheckBox chkBold;
        private System.Windows.Forms.Button btnSpeichern;
    }
}
