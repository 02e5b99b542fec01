namespace Xcontact_Agente
{
    partial class LigacaoPopup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LigacaoPopup));
            this.lbStatus = new System.Windows.Forms.Label();
            this.lbTimer = new System.Windows.Forms.Label();
            this.metroPanel1 = new System.Windows.Forms.Panel();
            this.btConf = new System.Windows.Forms.Button();
            this.btTeclado = new System.Windows.Forms.Button();
            this.btMudo = new System.Windows.Forms.Button();
            this.btPause = new System.Windows.Forms.Button();
            this.btTransfer = new System.Windows.Forms.Button();
            this.lbNumero = new System.Windows.Forms.Label();
            this.btDesligar = new System.Windows.Forms.Button();
            this.lbNome = new System.Windows.Forms.Label();
            this.btAtender = new System.Windows.Forms.Button();
            this.taCamposAdcionais = new System.Windows.Forms.RichTextBox();
            this.taObs = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.metroToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ckReagendamento = new System.Windows.Forms.CheckBox();
            this.btExe = new System.Windows.Forms.Button();
            this.btCopy = new System.Windows.Forms.Button();
            this.cbClassificacao = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btClose = new System.Windows.Forms.Button();
            this.btMinimize = new System.Windows.Forms.Button();
            this.lbObs = new System.Windows.Forms.Label();
            this.lbFila = new System.Windows.Forms.Label();
            this.lbAgendamento = new System.Windows.Forms.Label();
            this.HoraFimReagendamento = new System.Windows.Forms.DateTimePicker();
            this.dtReagendamento = new System.Windows.Forms.DateTimePicker();
            this.HoraIniReagendamento = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbProtocolo = new System.Windows.Forms.Label();
            this.tbProtocolo = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.PanelAgendamento = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.metroPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.PanelAgendamento.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbStatus
            // 
            resources.ApplyResources(this.lbStatus, "lbStatus");
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Move_MouseDown);
            this.lbStatus.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Move_MouseMove);
            this.lbStatus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Move_MouseUp);
            // 
            // lbTimer
            // 
            resources.ApplyResources(this.lbTimer, "lbTimer");
            this.lbTimer.Name = "lbTimer";
            this.lbTimer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Move_MouseDown);
            this.lbTimer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Move_MouseMove);
            this.lbTimer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Move_MouseUp);
            // 
            // metroPanel1
            // 
            resources.ApplyResources(this.metroPanel1, "metroPanel1");
            this.metroPanel1.Controls.Add(this.btConf);
            this.metroPanel1.Controls.Add(this.btTeclado);
            this.metroPanel1.Controls.Add(this.btMudo);
            this.metroPanel1.Controls.Add(this.btPause);
            this.metroPanel1.Controls.Add(this.btTransfer);
            this.metroPanel1.Name = "metroPanel1";
            // 
            // btConf
            // 
            resources.ApplyResources(this.btConf, "btConf");
            this.btConf.BackColor = System.Drawing.Color.White;
            this.btConf.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btConf.FlatAppearance.BorderSize = 2;
            this.btConf.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.btConf.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btConf.Image = global::Xcontact_Agente.Properties.Resources.Conference_Call_18;
            this.btConf.Name = "btConf";
            this.metroToolTip1.SetToolTip(this.btConf, resources.GetString("btConf.ToolTip"));
            this.btConf.UseVisualStyleBackColor = false;
            this.btConf.Click += new System.EventHandler(this.button2_Click);
            // 
            // btTeclado
            // 
            resources.ApplyResources(this.btTeclado, "btTeclado");
            this.btTeclado.BackColor = System.Drawing.Color.White;
            this.btTeclado.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btTeclado.FlatAppearance.BorderSize = 2;
            this.btTeclado.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.btTeclado.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btTeclado.Image = global::Xcontact_Agente.Properties.Resources.Keyboard18;
            this.btTeclado.Name = "btTeclado";
            this.metroToolTip1.SetToolTip(this.btTeclado, resources.GetString("btTeclado.ToolTip"));
            this.btTeclado.UseVisualStyleBackColor = false;
            this.btTeclado.Click += new System.EventHandler(this.btTeclado_Click);
            // 
            // btMudo
            // 
            resources.ApplyResources(this.btMudo, "btMudo");
            this.btMudo.BackColor = System.Drawing.Color.White;
            this.btMudo.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btMudo.FlatAppearance.BorderSize = 2;
            this.btMudo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.btMudo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btMudo.Image = global::Xcontact_Agente.Properties.Resources.Microphone_18;
            this.btMudo.Name = "btMudo";
            this.metroToolTip1.SetToolTip(this.btMudo, resources.GetString("btMudo.ToolTip"));
            this.btMudo.UseVisualStyleBackColor = false;
            this.btMudo.Click += new System.EventHandler(this.btMudo_Click);
            // 
            // btPause
            // 
            resources.ApplyResources(this.btPause, "btPause");
            this.btPause.BackColor = System.Drawing.Color.White;
            this.btPause.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btPause.FlatAppearance.BorderSize = 2;
            this.btPause.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.btPause.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btPause.Image = global::Xcontact_Agente.Properties.Resources.Pause_18;
            this.btPause.Name = "btPause";
            this.metroToolTip1.SetToolTip(this.btPause, resources.GetString("btPause.ToolTip"));
            this.btPause.UseVisualStyleBackColor = false;
            this.btPause.Click += new System.EventHandler(this.btPause_Click);
            // 
            // btTransfer
            // 
            resources.ApplyResources(this.btTransfer, "btTransfer");
            this.btTransfer.BackColor = System.Drawing.Color.White;
            this.btTransfer.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btTransfer.FlatAppearance.BorderSize = 2;
            this.btTransfer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.btTransfer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btTransfer.Image = global::Xcontact_Agente.Properties.Resources.Call_Transfer_18;
            this.btTransfer.Name = "btTransfer";
            this.metroToolTip1.SetToolTip(this.btTransfer, resources.GetString("btTransfer.ToolTip"));
            this.btTransfer.UseVisualStyleBackColor = false;
            this.btTransfer.Click += new System.EventHandler(this.btTransfer_Click);
            // 
            // lbNumero
            // 
            resources.ApplyResources(this.lbNumero, "lbNumero");
            this.lbNumero.Name = "lbNumero";
            this.lbNumero.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Move_MouseDown);
            this.lbNumero.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Move_MouseMove);
            this.lbNumero.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Move_MouseUp);
            // 
            // btDesligar
            // 
            resources.ApplyResources(this.btDesligar, "btDesligar");
            this.btDesligar.BackColor = System.Drawing.Color.White;
            this.btDesligar.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.btDesligar.FlatAppearance.BorderSize = 2;
            this.btDesligar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Red;
            this.btDesligar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btDesligar.Image = global::Xcontact_Agente.Properties.Resources.Desligar_18;
            this.btDesligar.Name = "btDesligar";
            this.metroToolTip1.SetToolTip(this.btDesligar, resources.GetString("btDesligar.ToolTip"));
            this.btDesligar.UseVisualStyleBackColor = false;
            this.btDesligar.Click += new System.EventHandler(this.btDesligar_Click);
            // 
            // lbNome
            // 
            resources.ApplyResources(this.lbNome, "lbNome");
            this.lbNome.Name = "lbNome";
            this.lbNome.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Move_MouseDown);
            this.lbNome.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Move_MouseMove);
            this.lbNome.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Move_MouseUp);
            // 
            // btAtender
            // 
            resources.ApplyResources(this.btAtender, "btAtender");
            this.btAtender.BackColor = System.Drawing.Color.White;
            this.btAtender.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.btAtender.FlatAppearance.BorderSize = 2;
            this.btAtender.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.btAtender.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btAtender.Image = global::Xcontact_Agente.Properties.Resources.Phone_181;
            this.btAtender.Name = "btAtender";
            this.metroToolTip1.SetToolTip(this.btAtender, resources.GetString("btAtender.ToolTip"));
            this.btAtender.UseVisualStyleBackColor = false;
            this.btAtender.Click += new System.EventHandler(this.btAtender_Click);
            // 
            // taCamposAdcionais
            // 
            resources.ApplyResources(this.taCamposAdcionais, "taCamposAdcionais");
            this.taCamposAdcionais.BackColor = System.Drawing.Color.White;
            this.taCamposAdcionais.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.taCamposAdcionais.Name = "taCamposAdcionais";
            this.taCamposAdcionais.ReadOnly = true;
            this.taCamposAdcionais.TabStop = false;
            // 
            // taObs
            // 
            resources.ApplyResources(this.taObs, "taObs");
            this.taObs.BackColor = System.Drawing.Color.White;
            this.taObs.Name = "taObs";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            // 
            // ckReagendamento
            // 
            resources.ApplyResources(this.ckReagendamento, "ckReagendamento");
            this.ckReagendamento.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.ckReagendamento.FlatAppearance.BorderSize = 2;
            this.ckReagendamento.FlatAppearance.CheckedBackColor = System.Drawing.Color.DarkOrange;
            this.ckReagendamento.Name = "ckReagendamento";
            this.metroToolTip1.SetToolTip(this.ckReagendamento, resources.GetString("ckReagendamento.ToolTip"));
            this.ckReagendamento.UseVisualStyleBackColor = true;
            this.ckReagendamento.CheckedChanged += new System.EventHandler(this.ckReagendamento_CheckedChanged);
            // 
            // btExe
            // 
            resources.ApplyResources(this.btExe, "btExe");
            this.btExe.Image = global::Xcontact_Agente.Properties.Resources.send_out;
            this.btExe.Name = "btExe";
            this.metroToolTip1.SetToolTip(this.btExe, resources.GetString("btExe.ToolTip"));
            this.btExe.UseVisualStyleBackColor = true;
            this.btExe.Click += new System.EventHandler(this.btExe_Click);
            // 
            // btCopy
            // 
            this.btCopy.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btCopy, "btCopy");
            this.btCopy.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btCopy.FlatAppearance.BorderSize = 0;
            this.btCopy.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.btCopy.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btCopy.Image = global::Xcontact_Agente.Properties.Resources.copy_16;
            this.btCopy.Name = "btCopy";
            this.metroToolTip1.SetToolTip(this.btCopy, resources.GetString("btCopy.ToolTip"));
            this.btCopy.UseVisualStyleBackColor = false;
            this.btCopy.Click += new System.EventHandler(this.btCopy_Click);
            // 
            // cbClassificacao
            // 
            this.cbClassificacao.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.cbClassificacao, "cbClassificacao");
            this.cbClassificacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbClassificacao.ForeColor = System.Drawing.Color.Black;
            this.cbClassificacao.FormattingEnabled = true;
            this.cbClassificacao.Name = "cbClassificacao";
            this.metroToolTip1.SetToolTip(this.cbClassificacao, resources.GetString("cbClassificacao.ToolTip"));
            this.cbClassificacao.SelectedIndexChanged += new System.EventHandler(this.cbClassificacao_SelectedIndexChanged);
            this.cbClassificacao.SelectionChangeCommitted += new System.EventHandler(this.cbClassificacao_SelectionChangeCommitted);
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
            // btMinimize
            // 
            resources.ApplyResources(this.btMinimize, "btMinimize");
            this.btMinimize.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btMinimize.FlatAppearance.BorderSize = 0;
            this.btMinimize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            this.btMinimize.Image = global::Xcontact_Agente.Properties.Resources.Minimize18;
            this.btMinimize.Name = "btMinimize";
            this.btMinimize.UseVisualStyleBackColor = true;
            this.btMinimize.Click += new System.EventHandler(this.btMinimize_Click);
            // 
            // lbObs
            // 
            resources.ApplyResources(this.lbObs, "lbObs");
            this.lbObs.Name = "lbObs";
            // 
            // lbFila
            // 
            resources.ApplyResources(this.lbFila, "lbFila");
            this.lbFila.Name = "lbFila";
            this.lbFila.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Move_MouseDown);
            this.lbFila.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Move_MouseMove);
            this.lbFila.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Move_MouseUp);
            // 
            // lbAgendamento
            // 
            resources.ApplyResources(this.lbAgendamento, "lbAgendamento");
            this.lbAgendamento.Name = "lbAgendamento";
            // 
            // HoraFimReagendamento
            // 
            resources.ApplyResources(this.HoraFimReagendamento, "HoraFimReagendamento");
            this.HoraFimReagendamento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.HoraFimReagendamento.Name = "HoraFimReagendamento";
            this.HoraFimReagendamento.ShowUpDown = true;
            this.HoraFimReagendamento.Value = new System.DateTime(2016, 6, 9, 18, 0, 0, 0);
            this.HoraFimReagendamento.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HoraIniReagendamento_KeyDown);
            // 
            // dtReagendamento
            // 
            resources.ApplyResources(this.dtReagendamento, "dtReagendamento");
            this.dtReagendamento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtReagendamento.Name = "dtReagendamento";
            this.dtReagendamento.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtReagendamento.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HoraIniReagendamento_KeyDown);
            // 
            // HoraIniReagendamento
            // 
            resources.ApplyResources(this.HoraIniReagendamento, "HoraIniReagendamento");
            this.HoraIniReagendamento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.HoraIniReagendamento.Name = "HoraIniReagendamento";
            this.HoraIniReagendamento.ShowUpDown = true;
            this.HoraIniReagendamento.Value = new System.DateTime(2016, 6, 9, 8, 0, 0, 0);
            this.HoraIniReagendamento.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HoraIniReagendamento_KeyDown);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lbProtocolo
            // 
            resources.ApplyResources(this.lbProtocolo, "lbProtocolo");
            this.lbProtocolo.Name = "lbProtocolo";
            // 
            // tbProtocolo
            // 
            resources.ApplyResources(this.tbProtocolo, "tbProtocolo");
            this.tbProtocolo.Name = "tbProtocolo";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbClassificacao, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // PanelAgendamento
            // 
            resources.ApplyResources(this.PanelAgendamento, "PanelAgendamento");
            this.PanelAgendamento.Controls.Add(this.ckReagendamento);
            this.PanelAgendamento.Controls.Add(this.HoraFimReagendamento);
            this.PanelAgendamento.Controls.Add(this.dtReagendamento);
            this.PanelAgendamento.Controls.Add(this.HoraIniReagendamento);
            this.PanelAgendamento.Controls.Add(this.label4);
            this.PanelAgendamento.Controls.Add(this.label5);
            this.PanelAgendamento.Name = "PanelAgendamento";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // LigacaoPopup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.PanelAgendamento);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.btCopy);
            this.Controls.Add(this.tbProtocolo);
            this.Controls.Add(this.lbProtocolo);
            this.Controls.Add(this.btExe);
            this.Controls.Add(this.lbAgendamento);
            this.Controls.Add(this.lbFila);
            this.Controls.Add(this.lbObs);
            this.Controls.Add(this.btMinimize);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.taObs);
            this.Controls.Add(this.taCamposAdcionais);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.lbTimer);
            this.Controls.Add(this.metroPanel1);
            this.Controls.Add(this.lbNumero);
            this.Controls.Add(this.btDesligar);
            this.Controls.Add(this.lbNome);
            this.Controls.Add(this.btAtender);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "LigacaoPopup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LigacaoPopup_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.LigacaoPopup_VisibleChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LigacaoPopup_KeyUp);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LigacaoPopup_MouseDoubleClick);
            this.metroPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.PanelAgendamento.ResumeLayout(false);
            this.PanelAgendamento.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public System.Windows.Forms.Label lbStatus;
        public System.Windows.Forms.Label lbTimer;
        public System.Windows.Forms.Panel metroPanel1;
        public System.Windows.Forms.Button btTeclado;
        public System.Windows.Forms.Button btMudo;
        public System.Windows.Forms.Button btPause;
        public System.Windows.Forms.Button btTransfer;
        public System.Windows.Forms.Label lbNumero;
        public System.Windows.Forms.Button btDesligar;
        public System.Windows.Forms.Label lbNome;
        public System.Windows.Forms.Button btAtender;
        private System.Windows.Forms.RichTextBox taCamposAdcionais;
        private System.Windows.Forms.TextBox taObs;
        private System.Windows.Forms.Button button1;
        public System.Windows.Forms.Button btConf;
        private System.Windows.Forms.ToolTip metroToolTip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button btMinimize;
        private System.Windows.Forms.Label lbObs;
        public System.Windows.Forms.Label lbFila;
        private System.Windows.Forms.Label lbAgendamento;
        private System.Windows.Forms.DateTimePicker HoraFimReagendamento;
        private System.Windows.Forms.DateTimePicker dtReagendamento;
        private System.Windows.Forms.DateTimePicker HoraIniReagendamento;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox ckReagendamento;
        private System.Windows.Forms.Button btExe;
        private System.Windows.Forms.Label lbProtocolo;
        private System.Windows.Forms.TextBox tbProtocolo;
        public System.Windows.Forms.Button btCopy;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cbSubCla;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbClassificacao;
        private System.Windows.Forms.Panel PanelAgendamento;
        private System.Windows.Forms.Button button2;
    }
}
