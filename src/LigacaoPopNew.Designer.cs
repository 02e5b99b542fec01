namespace Xcontact_Agente
{
    partial class LigacaoPopNew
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LigacaoPopNew));
            this.lbNumero = new System.Windows.Forms.Label();
            this.tfNumero = new System.Windows.Forms.TextBox();
            this.btDiscar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbNumero
            // 
            resources.ApplyResources(this.lbNumero, "lbNumero");
            this.lbNumero.Name = "lbNumero";
            // 
            // tfNumero
            // 
            resources.ApplyResources(this.tfNumero, "tfNumero");
            this.tfNumero.Name = "tfNumero";
            // 
            // btDiscar
            // 
            resources.ApplyResources(this.btDiscar, "btDiscar");
            this.btDiscar.Image = global::Xcontact_Agente.Properties.Resources.phone_18;
            this.btDiscar.Name = "btDiscar";
            this.btDiscar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDiscar.UseVisualStyleBackColor = true;
            this.btDiscar.Click += new System.EventHandler(this.btDiscar_Click);
            // 
            // LigacaoPopNew
            // 
            this.AcceptButton = this.btDiscar;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btDiscar);
            this.Controls.Add(this.tfNumero);
            this.Controls.Add(this.lbNumero);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LigacaoPopNew";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbNumero;
        private System.Windows.Forms.TextBox tfNumero;
        private System.Windows.Forms.Button btDiscar;
    }
}
