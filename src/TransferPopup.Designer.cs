namespace Xcontact_Agente
{
    partial class TransferPopup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferPopup));
            this.lbDestino = new System.Windows.Forms.Label();
            this.tfDestino = new System.Windows.Forms.TextBox();
            this.btTransferir = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbDestino
            // 
            resources.ApplyResources(this.lbDestino, "lbDestino");
            this.lbDestino.Name = "lbDestino";
            // 
            // tfDestino
            // 
            resources.ApplyResources(this.tfDestino, "tfDestino");
            this.tfDestino.Name = "tfDestino";
            // 
            // btTransferir
            // 
            resources.ApplyResources(this.btTransferir, "btTransferir");
            this.btTransferir.Image = global::Xcontact_Agente.Properties.Resources.Call_Transfer_18;
            this.btTransferir.Name = "btTransferir";
            this.btTransferir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btTransferir.UseVisualStyleBackColor = true;
            this.btTransferir.Click += new System.EventHandler(this.btTransferir_Click);
            // 
            // TransferPopup
            // 
            this.AcceptButton = this.btTransferir;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btTransferir);
            this.Controls.Add(this.tfDestino);
            this.Controls.Add(this.lbDestino);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TransferPopup";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbDestino;
        private System.Windows.Forms.TextBox tfDestino;
        private System.Windows.Forms.Button btTransferir;
    }
}
