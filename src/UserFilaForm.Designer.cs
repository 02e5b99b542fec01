namespace Xcontact_Agente
{
    partial class UserFilaForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserFilaForm));
            this.lbFila = new System.Windows.Forms.Label();
            this.btAguardando = new System.Windows.Forms.Button();
            this.btRecebidas = new System.Windows.Forms.Button();
            this.btAbandonadas = new System.Windows.Forms.Button();
            this.btLogin = new System.Windows.Forms.CheckBox();
            this.metroToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbFila
            // 
            resources.ApplyResources(this.lbFila, "lbFila");
            this.lbFila.BackColor = System.Drawing.Color.Transparent;
            this.lbFila.Name = "lbFila";
            this.metroToolTip1.SetToolTip(this.lbFila, resources.GetString("lbFila.ToolTip"));
            // 
            // btAguardando
            // 
            resources.ApplyResources(this.btAguardando, "btAguardando");
            this.btAguardando.BackColor = System.Drawing.Color.DarkOrange;
            this.btAguardando.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btAguardando.FlatAppearance.BorderSize = 0;
            this.btAguardando.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 182, 94);
            this.btAguardando.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 182, 94);
            this.btAguardando.ForeColor = System.Drawing.Color.White;
            this.btAguardando.Name = "btAguardando";
            this.metroToolTip1.SetToolTip(this.btAguardando, resources.GetString("btAguardando.ToolTip"));
            this.btAguardando.UseVisualStyleBackColor = false;
            // 
            // btRecebidas
            // 
            resources.ApplyResources(this.btRecebidas, "btRecebidas");
            this.btRecebidas.BackColor = System.Drawing.Color.Green;
            this.btRecebidas.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btRecebidas.FlatAppearance.BorderSize = 0;
            this.btRecebidas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.btRecebidas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LimeGreen;
            this.btRecebidas.ForeColor = System.Drawing.Color.White;
            this.btRecebidas.Name = "btRecebidas";
            this.metroToolTip1.SetToolTip(this.btRecebidas, resources.GetString("btRecebidas.ToolTip"));
            this.btRecebidas.UseVisualStyleBackColor = false;
            // 
            // btAbandonadas
            // 
            resources.ApplyResources(this.btAbandonadas, "btAbandonadas");
            this.btAbandonadas.BackColor = System.Drawing.Color.Red;
            this.btAbandonadas.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btAbandonadas.FlatAppearance.BorderSize = 0;
            this.btAbandonadas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 84, 84);
            this.btAbandonadas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 84, 84);
            this.btAbandonadas.ForeColor = System.Drawing.Color.White;
            this.btAbandonadas.Name = "btAbandonadas";
            this.metroToolTip1.SetToolTip(this.btAbandonadas, resources.GetString("btAbandonadas.ToolTip"));
            this.btAbandonadas.UseVisualStyleBackColor = false;
            // 
            // btLogin
            // 
            resources.ApplyResources(this.btLogin, "btLogin");
            this.btLogin.Name = "btLogin";
            this.metroToolTip1.SetToolTip(this.btLogin, resources.GetString("btLogin.ToolTip"));
            this.btLogin.UseVisualStyleBackColor = true;
            this.btLogin.Click += new System.EventHandler(this.btLogin_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = global::Xcontact_Agente.Properties.Resources.database_14;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.metroToolTip1.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            // 
            // UserFilaForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btLogin);
            this.Controls.Add(this.btAbandonadas);
            this.Controls.Add(this.btRecebidas);
            this.Controls.Add(this.btAguardando);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbFila);
            this.Name = "UserFilaForm";
            this.metroToolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btAguardando;
        private System.Windows.Forms.Button btRecebidas;
        private System.Windows.Forms.Button btAbandonadas;
        private System.Windows.Forms.CheckBox btLogin;
        private System.Windows.Forms.Label lbFila;
        private System.Windows.Forms.ToolTip metroToolTip1;
    }
}
