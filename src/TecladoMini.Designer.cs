namespace Xcontact_Agente
{
    partial class TecladoMini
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TecladoMini));
            this.lbDigitos = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbDigitos
            // 
            resources.ApplyResources(this.lbDigitos, "lbDigitos");
            this.lbDigitos.BackColor = System.Drawing.Color.White;
            this.lbDigitos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDigitos.Name = "lbDigitos";
            // 
            // TecladoMini
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbDigitos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "TecladoMini";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TecladoMini_KeyPress);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbDigitos;
    }
}
