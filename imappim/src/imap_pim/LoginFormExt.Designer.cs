namespace imap_pim
{
    partial class LoginFormExt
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
            this.ok = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.txtBxLogin = new System.Windows.Forms.TextBox();
            this.txtBxPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblIncomingServer = new System.Windows.Forms.Label();
            this.lblSentFolder = new System.Windows.Forms.Label();
            this.txtBxSentFolderName = new System.Windows.Forms.TextBox();
            this.lblPortNumber = new System.Windows.Forms.Label();
            this.chBxUseSSL = new System.Windows.Forms.CheckBox();
            this.txtBxPortNumber = new System.Windows.Forms.TextBox();
            this.txtBxInServerNames = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // ok
            // 
            this.ok.Location = new System.Drawing.Point(238, 131);
            this.ok.Margin = new System.Windows.Forms.Padding(2);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(73, 20);
            this.ok.TabIndex = 6;
            this.ok.Text = "&OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.OnOK);
            // 
            // cancel
            // 
            this.cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(315, 131);
            this.cancel.Margin = new System.Windows.Forms.Padding(2);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(70, 20);
            this.cancel.TabIndex = 7;
            this.cancel.Text = "&Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // txtBxLogin
            // 
            this.txtBxLogin.Location = new System.Drawing.Point(152, 10);
            this.txtBxLogin.Margin = new System.Windows.Forms.Padding(2);
            this.txtBxLogin.Name = "txtBxLogin";
            this.txtBxLogin.Size = new System.Drawing.Size(236, 20);
            this.txtBxLogin.TabIndex = 0;
            this.txtBxLogin.Leave += new System.EventHandler(this.textBox1_Leave);
            // 
            // txtBxPassword
            // 
            this.txtBxPassword.Location = new System.Drawing.Point(152, 32);
            this.txtBxPassword.Margin = new System.Windows.Forms.Padding(2);
            this.txtBxPassword.Name = "txtBxPassword";
            this.txtBxPassword.Size = new System.Drawing.Size(236, 20);
            this.txtBxPassword.TabIndex = 1;
            this.txtBxPassword.UseSystemPasswordChar = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 14);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "E-Mail";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 36);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Password";
            // 
            // lblIncomingServer
            // 
            this.lblIncomingServer.AutoSize = true;
            this.lblIncomingServer.Location = new System.Drawing.Point(9, 60);
            this.lblIncomingServer.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblIncomingServer.Name = "lblIncomingServer";
            this.lblIncomingServer.Size = new System.Drawing.Size(106, 13);
            this.lblIncomingServer.TabIndex = 6;
            this.lblIncomingServer.Text = "Incoming Mail Server";
            // 
            // lblSentFolder
            // 
            this.lblSentFolder.AutoSize = true;
            this.lblSentFolder.Location = new System.Drawing.Point(10, 110);
            this.lblSentFolder.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSentFolder.Name = "lblSentFolder";
            this.lblSentFolder.Size = new System.Drawing.Size(65, 13);
            this.lblSentFolder.TabIndex = 8;
            this.lblSentFolder.Text = "Folder name";
            // 
            // txtBxSentFolderName
            // 
            this.txtBxSentFolderName.Location = new System.Drawing.Point(152, 103);
            this.txtBxSentFolderName.Margin = new System.Windows.Forms.Padding(2);
            this.txtBxSentFolderName.Name = "txtBxSentFolderName";
            this.txtBxSentFolderName.Size = new System.Drawing.Size(236, 20);
            this.txtBxSentFolderName.TabIndex = 5;
            // 
            // lblPortNumber
            // 
            this.lblPortNumber.AutoSize = true;
            this.lblPortNumber.Location = new System.Drawing.Point(11, 84);
            this.lblPortNumber.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPortNumber.Name = "lblPortNumber";
            this.lblPortNumber.Size = new System.Drawing.Size(64, 13);
            this.lblPortNumber.TabIndex = 10;
            this.lblPortNumber.Text = "Port number";
            // 
            // chBxUseSSL
            // 
            this.chBxUseSSL.AutoSize = true;
            this.chBxUseSSL.Location = new System.Drawing.Point(152, 81);
            this.chBxUseSSL.Name = "chBxUseSSL";
            this.chBxUseSSL.Size = new System.Drawing.Size(68, 17);
            this.chBxUseSSL.TabIndex = 3;
            this.chBxUseSSL.Text = "Use SSL";
            this.chBxUseSSL.UseVisualStyleBackColor = true;
            this.chBxUseSSL.CheckedChanged += new System.EventHandler(this.chBxUseSSL_CheckedChanged);
            // 
            // txtBxPortNumber
            // 
            this.txtBxPortNumber.Location = new System.Drawing.Point(288, 79);
            this.txtBxPortNumber.Name = "txtBxPortNumber";
            this.txtBxPortNumber.Size = new System.Drawing.Size(100, 20);
            this.txtBxPortNumber.TabIndex = 4;
            this.txtBxPortNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBxPortNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBxPortNumber_KeyPress);
            // 
            // txtBxInServerNames
            // 
            this.txtBxInServerNames.Location = new System.Drawing.Point(152, 55);
            this.txtBxInServerNames.Name = "txtBxInServerNames";
            this.txtBxInServerNames.Size = new System.Drawing.Size(236, 20);
            this.txtBxInServerNames.TabIndex = 2;
            // 
            // LoginFormExt
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(398, 162);
            this.Controls.Add(this.txtBxInServerNames);
            this.Controls.Add(this.txtBxPortNumber);
            this.Controls.Add(this.chBxUseSSL);
            this.Controls.Add(this.lblPortNumber);
            this.Controls.Add(this.txtBxSentFolderName);
            this.Controls.Add(this.lblSentFolder);
            this.Controls.Add(this.lblIncomingServer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtBxPassword);
            this.Controls.Add(this.txtBxLogin);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "LoginFormExt";
            this.Text = "Log into mail account";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button ok;
        private System.Windows.Forms.Button cancel;
        private System.Windows.Forms.TextBox txtBxLogin;
        private System.Windows.Forms.TextBox txtBxPassword;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblIncomingServer;
        private System.Windows.Forms.Label lblSentFolder;
        private System.Windows.Forms.TextBox txtBxSentFolderName;
        private System.Windows.Forms.Label lblPortNumber;
        private System.Windows.Forms.CheckBox chBxUseSSL;
        private System.Windows.Forms.TextBox txtBxPortNumber;
        private System.Windows.Forms.TextBox txtBxInServerNames;
    }
}
