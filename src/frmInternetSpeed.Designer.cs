namespace SecureApp
{
    partial class frmInternetSpeed
    {
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "Testar anslutningen till IxdeRo licensserver...";
            // 
            // frmInternetSpeed
            // 
            this.ClientSize = new System.Drawing.Size(324, 54);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmInternetSpeed";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IxdeRo TELE Registrering";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.frmInternetSpeed_Shown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
    }
}
