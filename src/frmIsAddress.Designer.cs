namespace SecureApp
{
    partial class frmIsAddress
    {
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 110);
            this.label1.TabIndex = 0;
            this.label1.Text = "Internet är tillgängligt för OnLine registrering av IxdeRo TELE. Men registreringssidan www.license-server.example (IxdeRo licensserver) är inte godkänd sida i er dator. Kontakta er system administratör som godkänner komunikation med www.license-server.example.\n\nGör därefter nytt försök att registrera.\n\nKvarstår problem med registrering kontaktat support@vendor.example.";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(337, 130);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            // 
            // frmIsAddress
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(424, 165);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIsAddress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IxdeRo licensserver";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOK;
    }
}
