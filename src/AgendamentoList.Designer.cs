namespace Xcontact_Agente
{
    partial class AgendamentoList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgendamentoList));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbData = new System.Windows.Forms.Label();
            this.lbNome = new System.Windows.Forms.Label();
            this.btDisca = new System.Windows.Forms.Button();
            this.btEdit = new System.Windows.Forms.Button();
            this.btApagar = new System.Windows.Forms.Button();
            this.metroToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::Xcontact_Agente.Properties.Resources.alarm_18;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabStop = false;
            // 
            // lbData
            // 
            resources.ApplyResources(this.lbData, "lbData");
            this.lbData.Name = "lbData";
            // 
            // lbNome
            // 
            resources.ApplyResources(this.lbNome, "lbNome");
            this.lbNome.AutoEllipsis = true;
            this.lbNome.Name = "lbNome";
            // 
            // btDisca
            // 
            resources.ApplyResources(this.btDisca, "btDisca");
            this.btDisca.FlatAppearance.BorderSize = 0;
            this.btDisca.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDisca.Image = global::Xcontact_Agente.Properties.Resources.phone_18;
            this.btDisca.Name = "btDisca";
            this.metroToolTip1.SetToolTip(this.btDisca, resources.GetString("btDisca.ToolTip"));
            this.btDisca.UseVisualStyleBackColor = true;
            this.btDisca.Click += new System.EventHandler(this.btDisca_Click);
            // 
            // btEdit
            // 
            resources.ApplyResources(this.btEdit, "btEdit");
            this.btEdit.FlatAppearance.BorderSize = 0;
            this.btEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEdit.Image = global::Xcontact_Agente.Properties.Resources.Edit_18;
            this.btEdit.Name = "btEdit";
            this.metroToolTip1.SetToolTip(this.btEdit, resources.GetString("btEdit.ToolTip"));
            this.btEdit.UseVisualStyleBackColor = true;
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // btApagar
            // 
            resources.ApplyResources(this.btApagar, "btApagar");
            this.btApagar.FlatAppearance.BorderSize = 0;
            this.btApagar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btApagar.Image = global::Xcontact_Agente.Properties.Resources.lixeira18;
            this.btApagar.Name = "btApagar";
            this.metroToolTip1.SetToolTip(this.btApagar, resources.GetString("btApagar.ToolTip"));
            this.btApagar.UseVisualStyleBackColor = true;
            this.btApagar.Click += new System.EventHandler(this.btApagar_Click);
            // 
            // AgendamentoList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbNome);
            this.Controls.Add(this.lbData);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btDisca);
            this.Controls.Add(this.btEdit);
            this.Controls.Add(this.btApagar);
            this.Name = "AgendamentoList";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbData;
        private System.Windows.Forms.Label lbNome;
        private System.Windows.Forms.Button btDisca;
        private System.Windows.Forms.Button btEdit;
        private System.Windows.Forms.Button btApagar;
        private System.Windows.Forms.ToolTip metroToolTip1;
    }
}
