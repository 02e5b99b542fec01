namespace Xcontact_Agente
{
    partial class AgendamentoEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgendamentoEdit));
            this.lbNumero = new System.Windows.Forms.Label();
            this.tfNumero = new System.Windows.Forms.TextBox();
            this.lbNome = new System.Windows.Forms.Label();
            this.tfNome = new System.Windows.Forms.TextBox();
            this.lbData = new System.Windows.Forms.Label();
            this.dtData = new System.Windows.Forms.DateTimePicker();
            this.lbHora = new System.Windows.Forms.Label();
            this.dtHora = new System.Windows.Forms.DateTimePicker();
            this.btSalvar = new System.Windows.Forms.Button();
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
            // lbNome
            // 
            resources.ApplyResources(this.lbNome, "lbNome");
            this.lbNome.Name = "lbNome";
            // 
            // tfNome
            // 
            resources.ApplyResources(this.tfNome, "tfNome");
            this.tfNome.Name = "tfNome";
            // 
            // lbData
            // 
            resources.ApplyResources(this.lbData, "lbData");
            this.lbData.Name = "lbData";
            // 
            // dtData
            // 
            resources.ApplyResources(this.dtData, "dtData");
            this.dtData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtData.Name = "dtData";
            // 
            // lbHora
            // 
            resources.ApplyResources(this.lbHora, "lbHora");
            this.lbHora.Name = "lbHora";
            // 
            // dtHora
            // 
            resources.ApplyResources(this.dtHora, "dtHora");
            this.dtHora.CustomFormat = "HH:mm";
            this.dtHora.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtHora.Name = "dtHora";
            this.dtHora.ShowUpDown = true;
            // 
            // btSalvar
            // 
            resources.ApplyResources(this.btSalvar, "btSalvar");
            this.btSalvar.Image = global::Xcontact_Agente.Properties.Resources.Save_18;
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // AgendamentoEdit
            // 
            this.AcceptButton = this.btSalvar;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btSalvar);
            this.Controls.Add(this.dtHora);
            this.Controls.Add(this.lbHora);
            this.Controls.Add(this.dtData);
            this.Controls.Add(this.lbData);
            this.Controls.Add(this.tfNome);
            this.Controls.Add(this.lbNome);
            this.Controls.Add(this.tfNumero);
            this.Controls.Add(this.lbNumero);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AgendamentoEdit";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbNumero;
        private System.Windows.Forms.TextBox tfNumero;
        private System.Windows.Forms.Label lbNome;
        private System.Windows.Forms.TextBox tfNome;
        private System.Windows.Forms.Label lbData;
        private System.Windows.Forms.DateTimePicker dtData;
        private System.Windows.Forms.Label lbHora;
        private System.Windows.Forms.DateTimePicker dtHora;
        private System.Windows.Forms.Button btSalvar;
    }
}
