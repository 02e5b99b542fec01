namespace Xcontact_Agente
{
    partial class Configuracoes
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configuracoes));
            this.metroToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.CkAutoatendimento = new System.Windows.Forms.CheckBox();
            this.cbAutoPausaAgendamento = new System.Windows.Forms.CheckBox();
            this.metroButton1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btClose = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbToque = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbMicrofone = new System.Windows.Forms.ComboBox();
            this.metroLabel15 = new System.Windows.Forms.Label();
            this.cbSomSaida = new System.Windows.Forms.ComboBox();
            this.metroLabel14 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btMudarRing = new System.Windows.Forms.Button();
            this.metroLabel16 = new System.Windows.Forms.Label();
            this.tfRingFile = new System.Windows.Forms.TextBox();
            this.ativarring = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ckAutoGanho = new System.Windows.Forms.CheckBox();
            this.ckReducaoRuido = new System.Windows.Forms.CheckBox();
            this.ckCancelaEco = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cbCorDoTexto = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.cbCorDeFundo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // CkAutoatendimento
            // 
            resources.ApplyResources(this.CkAutoatendimento, "CkAutoatendimento");
            this.CkAutoatendimento.Name = "CkAutoatendimento";
            this.metroToolTip1.SetToolTip(this.CkAutoatendimento, resources.GetString("CkAutoatendimento.ToolTip"));
            // 
            // cbAutoPausaAgendamento
            // 
            resources.ApplyResources(this.cbAutoPausaAgendamento, "cbAutoPausaAgendamento");
            this.cbAutoPausaAgendamento.Name = "cbAutoPausaAgendamento";
            this.metroToolTip1.SetToolTip(this.cbAutoPausaAgendamento, resources.GetString("cbAutoPausaAgendamento.ToolTip"));
            // 
            // metroButton1
            // 
            resources.ApplyResources(this.metroButton1, "metroButton1");
            this.metroButton1.BackColor = System.Drawing.Color.Gray;
            this.metroButton1.FlatAppearance.BorderSize = 0;
            this.metroButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.metroButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DimGray;
            this.metroButton1.ForeColor = System.Drawing.Color.White;
            this.metroButton1.Name = "metroButton1";
            this.metroButton1.UseVisualStyleBackColor = false;
            this.metroButton1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.LightSlateGray;
            this.panel1.Name = "panel1";
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btClose.FlatAppearance.BorderSize = 0;
            this.btClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.btClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.OrangeRed;
            this.btClose.Image = global::Xcontact_Agente.Properties.Resources.Close_18;
            this.btClose.Name = "btClose";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.cbToque);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.cbMicrofone);
            this.groupBox3.Controls.Add(this.metroLabel15);
            this.groupBox3.Controls.Add(this.cbSomSaida);
            this.groupBox3.Controls.Add(this.metroLabel14);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // cbToque
            // 
            resources.ApplyResources(this.cbToque, "cbToque");
            this.cbToque.FormattingEnabled = true;
            this.cbToque.Name = "cbToque";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbMicrofone
            // 
            resources.ApplyResources(this.cbMicrofone, "cbMicrofone");
            this.cbMicrofone.FormattingEnabled = true;
            this.cbMicrofone.Name = "cbMicrofone";
            // 
            // metroLabel15
            // 
            resources.ApplyResources(this.metroLabel15, "metroLabel15");
            this.metroLabel15.Name = "metroLabel15";
            // 
            // cbSomSaida
            // 
            resources.ApplyResources(this.cbSomSaida, "cbSomSaida");
            this.cbSomSaida.FormattingEnabled = true;
            this.cbSomSaida.Name = "cbSomSaida";
            // 
            // metroLabel14
            // 
            resources.ApplyResources(this.metroLabel14, "metroLabel14");
            this.metroLabel14.Name = "metroLabel14";
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.btMudarRing);
            this.groupBox5.Controls.Add(this.metroLabel16);
            this.groupBox5.Controls.Add(this.tfRingFile);
            this.groupBox5.Controls.Add(this.ativarring);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // btMudarRing
            // 
            resources.ApplyResources(this.btMudarRing, "btMudarRing");
            this.btMudarRing.BackColor = System.Drawing.Color.Gray;
            this.btMudarRing.FlatAppearance.BorderSize = 0;
            this.btMudarRing.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.btMudarRing.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DimGray;
            this.btMudarRing.ForeColor = System.Drawing.Color.White;
            this.btMudarRing.Name = "btMudarRing";
            this.btMudarRing.UseVisualStyleBackColor = false;
            this.btMudarRing.Click += new System.EventHandler(this.btMudarRing_Click_1);
            // 
            // metroLabel16
            // 
            resources.ApplyResources(this.metroLabel16, "metroLabel16");
            this.metroLabel16.Name = "metroLabel16";
            // 
            // tfRingFile
            // 
            resources.ApplyResources(this.tfRingFile, "tfRingFile");
            this.tfRingFile.Name = "tfRingFile";
            // 
            // ativarring
            // 
            resources.ApplyResources(this.ativarring, "ativarring");
            this.ativarring.Checked = true;
            this.ativarring.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ativarring.Name = "ativarring";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.cbAutoPausaAgendamento);
            this.groupBox4.Controls.Add(this.CkAutoatendimento);
            this.groupBox4.Controls.Add(this.ckAutoGanho);
            this.groupBox4.Controls.Add(this.ckReducaoRuido);
            this.groupBox4.Controls.Add(this.ckCancelaEco);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // ckAutoGanho
            // 
            resources.ApplyResources(this.ckAutoGanho, "ckAutoGanho");
            this.ckAutoGanho.Name = "ckAutoGanho";
            // 
            // ckReducaoRuido
            // 
            resources.ApplyResources(this.ckReducaoRuido, "ckReducaoRuido");
            this.ckReducaoRuido.Name = "ckReducaoRuido";
            // 
            // ckCancelaEco
            // 
            resources.ApplyResources(this.ckCancelaEco, "ckCancelaEco");
            this.ckCancelaEco.Name = "ckCancelaEco";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cbCorDoTexto);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.richTextBox1);
            this.tabPage2.Controls.Add(this.button2);
            this.tabPage2.Controls.Add(this.cbCorDeFundo);
            this.tabPage2.Controls.Add(this.label3);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cbCorDoTexto
            // 
            this.cbCorDoTexto.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCorDoTexto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCorDoTexto.FormattingEnabled = true;
            resources.ApplyResources(this.cbCorDoTexto, "cbCorDoTexto");
            this.cbCorDoTexto.Name = "cbCorDoTexto";
            this.cbCorDoTexto.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbboxClr_DrawItem);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.BackColor = System.Drawing.Color.Gray;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DimGray;
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // cbCorDeFundo
            // 
            this.cbCorDeFundo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCorDeFundo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCorDeFundo.FormattingEnabled = true;
            resources.ApplyResources(this.cbCorDeFundo, "cbCorDeFundo");
            this.cbCorDeFundo.Name = "cbCorDeFundo";
            this.cbCorDeFundo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbboxClr_DrawItem);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Image = global::Xcontact_Agente.Properties.Resources.x5_22;
            this.label1.Name = "label1";
            // 
            // fontDialog1
            // 
            this.fontDialog1.AllowScriptChange = false;
            this.fontDialog1.AllowSimulations = false;
            this.fontDialog1.AllowVectorFonts = false;
            this.fontDialog1.AllowVerticalFonts = false;
            this.fontDialog1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fontDialog1.ShowEffects = false;
            // 
            // colorDialog1
            // 
            this.colorDialog1.Color = System.Drawing.Color.White;
            // 
            // Configuracoes
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.metroButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Configuracoes";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolTip metroToolTip1;
        private System.Windows.Forms.Button metroButton1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cbMicrofone;
        private System.Windows.Forms.Label metroLabel15;
        private System.Windows.Forms.ComboBox cbSomSaida;
        private System.Windows.Forms.Label metroLabel14;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btMudarRing;
        private System.Windows.Forms.Label metroLabel16;
        private System.Windows.Forms.TextBox tfRingFile;
        private System.Windows.Forms.CheckBox ativarring;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox CkAutoatendimento;
        private System.Windows.Forms.CheckBox ckAutoGanho;
        private System.Windows.Forms.CheckBox ckReducaoRuido;
        private System.Windows.Forms.CheckBox ckCancelaEco;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.ComboBox cbCorDeFundo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ComboBox cbCorDoTexto;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox cbToque;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cbAutoPausaAgendamento;
    }
}
