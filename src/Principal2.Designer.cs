namespace Xcontact_Agente
{
    partial class Principal2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Principal2));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.btMinimize = new System.Windows.Forms.Button();
            this.btOpcoes = new System.Windows.Forms.Button();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lbNomeAgente = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.btStatus = new System.Windows.Forms.Button();
            this.lbRamal = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbRelogio = new System.Windows.Forms.Label();
            this.lbVersao = new System.Windows.Forms.Label();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.MenuStatus = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuDisponivel = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPausa = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuIndisponivel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuGetPausas = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.micVolume = new System.Windows.Forms.TrackBar();
            this.spkVolume = new System.Windows.Forms.TrackBar();
            this.btAddAgendamento = new System.Windows.Forms.Button();
            this.ImgOnlineStatus = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.TimerStatus = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tbFilas = new System.Windows.Forms.TableLayoutPanel();
            this.metroTabControl1 = new System.Windows.Forms.TabControl();
            this.PageAtivas = new System.Windows.Forms.TabPage();
            this.tbAtivas = new System.Windows.Forms.TableLayoutPanel();
            this.PageHistorico = new System.Windows.Forms.TabPage();
            this.tbHistorico = new System.Windows.Forms.FlowLayoutPanel();
            this.abAgendamentos = new System.Windows.Forms.TabPage();
            this.tbAgendamentos = new System.Windows.Forms.TableLayoutPanel();
            this.PanelAcoes = new System.Windows.Forms.Panel();
            this.tfNumero = new System.Windows.Forms.TextBox();
            this.micVolumeBar = new System.Windows.Forms.ProgressBar();
            this.spkVolumeBar = new System.Windows.Forms.ProgressBar();
            this.btMicMute = new System.Windows.Forms.Button();
            this.btDisca = new System.Windows.Forms.Button();
            this.btSpkMute = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.MenuStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.micVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spkVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgOnlineStatus)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.metroTabControl1.SuspendLayout();
            this.PageAtivas.SuspendLayout();
            this.PageHistorico.SuspendLayout();
            this.abAgendamentos.SuspendLayout();
            this.PanelAcoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.LightSlateGray;
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Image = global::Xcontact_Agente.Properties.Resources.x5_22;
            this.label1.Name = "label1";
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btClose.FlatAppearance.BorderSize = 0;
            this.btClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            this.btClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.OrangeRed;
            this.btClose.Image = global::Xcontact_Agente.Properties.Resources.Close_18;
            this.btClose.Name = "btClose";
            this.btClose.TabStop = false;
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
            this.btMinimize.TabStop = false;
            this.btMinimize.UseVisualStyleBackColor = true;
            this.btMinimize.Click += new System.EventHandler(this.btMinimize_Click);
            // 
            // btOpcoes
            // 
            resources.ApplyResources(this.btOpcoes, "btOpcoes");
            this.btOpcoes.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btOpcoes.FlatAppearance.BorderSize = 0;
            this.btOpcoes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            this.btOpcoes.Image = global::Xcontact_Agente.Properties.Resources.Settings_18;
            this.btOpcoes.Name = "btOpcoes";
            this.btOpcoes.TabStop = false;
            this.btOpcoes.UseVisualStyleBackColor = true;
            this.btOpcoes.Click += new System.EventHandler(this.btOpcoes_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = global::Xcontact_Agente.Properties.Resources.agente_18;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // lbNomeAgente
            // 
            resources.ApplyResources(this.lbNomeAgente, "lbNomeAgente");
            this.lbNomeAgente.Name = "lbNomeAgente";
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.BackgroundImage = global::Xcontact_Agente.Properties.Resources.phone_18;
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // btStatus
            // 
            resources.ApplyResources(this.btStatus, "btStatus");
            this.btStatus.BackColor = System.Drawing.Color.Red;
            this.btStatus.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btStatus.FlatAppearance.BorderSize = 0;
            this.btStatus.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.btStatus.FlatAppearance.MouseOverBackColor = System.Drawing.Color.RoyalBlue;
            this.btStatus.ForeColor = System.Drawing.Color.Black;
            this.btStatus.Name = "btStatus";
            this.btStatus.UseVisualStyleBackColor = false;
            this.btStatus.Click += new System.EventHandler(this.btStatus_Click);
            // 
            // lbRamal
            // 
            resources.ApplyResources(this.lbRamal, "lbRamal");
            this.lbRamal.Name = "lbRamal";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.Gainsboro;
            this.panel2.Name = "panel2";
            // 
            // lbRelogio
            // 
            resources.ApplyResources(this.lbRelogio, "lbRelogio");
            this.lbRelogio.ForeColor = System.Drawing.Color.Black;
            this.lbRelogio.Image = global::Xcontact_Agente.Properties.Resources.clock_18;
            this.lbRelogio.Name = "lbRelogio";
            // 
            // lbVersao
            // 
            resources.ApplyResources(this.lbVersao, "lbVersao");
            this.lbVersao.ForeColor = System.Drawing.Color.Black;
            this.lbVersao.Name = "lbVersao";
            // 
            // notifyIcon1
            // 
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            // 
            // MenuStatus
            // 
            this.MenuStatus.BackColor = System.Drawing.Color.White;
            this.MenuStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuDisponivel,
            this.MenuPausa,
            this.MenuIndisponivel,
            this.toolStripSeparator1,
            this.MenuGetPausas});
            this.MenuStatus.Name = "MenuStatus";
            resources.ApplyResources(this.MenuStatus, "MenuStatus");
            // 
            // MenuDisponivel
            // 
            this.MenuDisponivel.BackColor = System.Drawing.Color.White;
            this.MenuDisponivel.ForeColor = System.Drawing.Color.Black;
            this.MenuDisponivel.Image = global::Xcontact_Agente.Properties.Resources.login_18_v;
            this.MenuDisponivel.Name = "MenuDisponivel";
            resources.ApplyResources(this.MenuDisponivel, "MenuDisponivel");
            this.MenuDisponivel.Click += new System.EventHandler(this.MenuDisponivel_Click);
            // 
            // MenuPausa
            // 
            this.MenuPausa.BackColor = System.Drawing.Color.White;
            this.MenuPausa.Image = global::Xcontact_Agente.Properties.Resources.pausa_18_a;
            this.MenuPausa.Name = "MenuPausa";
            resources.ApplyResources(this.MenuPausa, "MenuPausa");
            // 
            // MenuIndisponivel
            // 
            this.MenuIndisponivel.Image = global::Xcontact_Agente.Properties.Resources.logoff_18_v;
            this.MenuIndisponivel.Name = "MenuIndisponivel";
            resources.ApplyResources(this.MenuIndisponivel, "MenuIndisponivel");
            this.MenuIndisponivel.Click += new System.EventHandler(this.MenuIndisponivel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // MenuGetPausas
            // 
            this.MenuGetPausas.Image = global::Xcontact_Agente.Properties.Resources.reload_18;
            this.MenuGetPausas.Name = "MenuGetPausas";
            resources.ApplyResources(this.MenuGetPausas, "MenuGetPausas");
            this.MenuGetPausas.Click += new System.EventHandler(this.MenuGetPausas_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            this.button1.Image = global::Xcontact_Agente.Properties.Resources.view16;
            this.button1.Name = "button1";
            this.button1.TabStop = false;
            this.toolTip1.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // micVolume
            // 
            resources.ApplyResources(this.micVolume, "micVolume");
            this.micVolume.Maximum = 100;
            this.micVolume.Name = "micVolume";
            this.micVolume.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.micVolume, resources.GetString("micVolume.ToolTip"));
            this.micVolume.Scroll += new System.EventHandler(this.micVolume_Scroll);
            // 
            // spkVolume
            // 
            resources.ApplyResources(this.spkVolume, "spkVolume");
            this.spkVolume.Maximum = 100;
            this.spkVolume.Name = "spkVolume";
            this.spkVolume.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.spkVolume, resources.GetString("spkVolume.ToolTip"));
            this.spkVolume.Scroll += new System.EventHandler(this.spkVolume_Scroll);
            // 
            // btAddAgendamento
            // 
            this.btAddAgendamento.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btAddAgendamento, "btAddAgendamento");
            this.btAddAgendamento.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btAddAgendamento.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.btAddAgendamento.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btAddAgendamento.Image = global::Xcontact_Agente.Properties.Resources.add_18;
            this.btAddAgendamento.Name = "btAddAgendamento";
            this.toolTip1.SetToolTip(this.btAddAgendamento, resources.GetString("btAddAgendamento.ToolTip"));
            this.btAddAgendamento.UseVisualStyleBackColor = false;
            this.btAddAgendamento.Click += new System.EventHandler(this.btAddAgendamento_Click);
            // 
            // ImgOnlineStatus
            // 
            resources.ApplyResources(this.ImgOnlineStatus, "ImgOnlineStatus");
            this.ImgOnlineStatus.BackgroundImage = global::Xcontact_Agente.Properties.Resources.offline_8;
            this.ImgOnlineStatus.InitialImage = global::Xcontact_Agente.Properties.Resources.offline_8;
            this.ImgOnlineStatus.Name = "ImgOnlineStatus";
            this.ImgOnlineStatus.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lbVersao);
            this.panel3.Controls.Add(this.ImgOnlineStatus);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // TimerStatus
            // 
            this.TimerStatus.Enabled = true;
            this.TimerStatus.Interval = 1;
            this.TimerStatus.Tick += new System.EventHandler(this.tmrCronometro_Tick);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BackColor = System.Drawing.Color.Gainsboro;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tbFilas);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel2.Controls.Add(this.metroTabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.PanelAcoes);
            // 
            // tbFilas
            // 
            resources.ApplyResources(this.tbFilas, "tbFilas");
            this.tbFilas.BackColor = System.Drawing.Color.White;
            this.tbFilas.Name = "tbFilas";
            // 
            // metroTabControl1
            // 
            resources.ApplyResources(this.metroTabControl1, "metroTabControl1");
            this.metroTabControl1.Controls.Add(this.PageAtivas);
            this.metroTabControl1.Controls.Add(this.PageHistorico);
            this.metroTabControl1.Controls.Add(this.abAgendamentos);
            this.metroTabControl1.Name = "metroTabControl1";
            this.metroTabControl1.SelectedIndex = 0;
            // 
            // PageAtivas
            // 
            this.PageAtivas.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.PageAtivas, "PageAtivas");
            this.PageAtivas.Controls.Add(this.tbAtivas);
            this.PageAtivas.Name = "PageAtivas";
            // 
            // tbAtivas
            // 
            resources.ApplyResources(this.tbAtivas, "tbAtivas");
            this.tbAtivas.BackColor = System.Drawing.Color.Transparent;
            this.tbAtivas.Name = "tbAtivas";
            // 
            // PageHistorico
            // 
            this.PageHistorico.BackColor = System.Drawing.Color.White;
            this.PageHistorico.Controls.Add(this.tbHistorico);
            resources.ApplyResources(this.PageHistorico, "PageHistorico");
            this.PageHistorico.Name = "PageHistorico";
            // 
            // tbHistorico
            // 
            resources.ApplyResources(this.tbHistorico, "tbHistorico");
            this.tbHistorico.BackColor = System.Drawing.Color.Transparent;
            this.tbHistorico.Name = "tbHistorico";
            this.tbHistorico.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tbHistorico_ControlAdded_1);
            // 
            // abAgendamentos
            // 
            this.abAgendamentos.Controls.Add(this.tbAgendamentos);
            this.abAgendamentos.Controls.Add(this.btAddAgendamento);
            resources.ApplyResources(this.abAgendamentos, "abAgendamentos");
            this.abAgendamentos.Name = "abAgendamentos";
            this.abAgendamentos.UseVisualStyleBackColor = true;
            // 
            // tbAgendamentos
            // 
            resources.ApplyResources(this.tbAgendamentos, "tbAgendamentos");
            this.tbAgendamentos.BackColor = System.Drawing.Color.Transparent;
            this.tbAgendamentos.Name = "tbAgendamentos";
            this.tbAgendamentos.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tbAgendamentos_ControlAdded);
            // 
            // PanelAcoes
            // 
            resources.ApplyResources(this.PanelAcoes, "PanelAcoes");
            this.PanelAcoes.BackColor = System.Drawing.Color.White;
            this.PanelAcoes.Controls.Add(this.tfNumero);
            this.PanelAcoes.Controls.Add(this.micVolumeBar);
            this.PanelAcoes.Controls.Add(this.spkVolumeBar);
            this.PanelAcoes.Controls.Add(this.btMicMute);
            this.PanelAcoes.Controls.Add(this.micVolume);
            this.PanelAcoes.Controls.Add(this.btDisca);
            this.PanelAcoes.Controls.Add(this.btSpkMute);
            this.PanelAcoes.Controls.Add(this.spkVolume);
            this.PanelAcoes.Name = "PanelAcoes";
            // 
            // tfNumero
            // 
            resources.ApplyResources(this.tfNumero, "tfNumero");
            this.tfNumero.Name = "tfNumero";
            this.tfNumero.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tfNumero_KeyDown);
            // 
            // micVolumeBar
            // 
            resources.ApplyResources(this.micVolumeBar, "micVolumeBar");
            this.micVolumeBar.Maximum = 30000;
            this.micVolumeBar.Name = "micVolumeBar";
            // 
            // spkVolumeBar
            // 
            resources.ApplyResources(this.spkVolumeBar, "spkVolumeBar");
            this.spkVolumeBar.Maximum = 30000;
            this.spkVolumeBar.Name = "spkVolumeBar";
            // 
            // btMicMute
            // 
            resources.ApplyResources(this.btMicMute, "btMicMute");
            this.btMicMute.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btMicMute.FlatAppearance.BorderSize = 0;
            this.btMicMute.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            this.btMicMute.Image = global::Xcontact_Agente.Properties.Resources.Microphone_18;
            this.btMicMute.Name = "btMicMute";
            this.btMicMute.UseVisualStyleBackColor = true;
            this.btMicMute.Click += new System.EventHandler(this.btMicMute_Click);
            // 
            // btDisca
            // 
            this.btDisca.FlatAppearance.BorderColor = System.Drawing.Color.LimeGreen;
            this.btDisca.FlatAppearance.BorderSize = 2;
            this.btDisca.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.btDisca, "btDisca");
            this.btDisca.Image = global::Xcontact_Agente.Properties.Resources.Phone_181;
            this.btDisca.Name = "btDisca";
            this.btDisca.UseVisualStyleBackColor = true;
            this.btDisca.Click += new System.EventHandler(this.btDisca_Click);
            // 
            // btSpkMute
            // 
            resources.ApplyResources(this.btSpkMute, "btSpkMute");
            this.btSpkMute.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btSpkMute.FlatAppearance.BorderSize = 0;
            this.btSpkMute.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            this.btSpkMute.Image = global::Xcontact_Agente.Properties.Resources.Speaker_18;
            this.btSpkMute.Name = "btSpkMute";
            this.btSpkMute.UseVisualStyleBackColor = true;
            this.btSpkMute.Click += new System.EventHandler(this.btSpkMute_Click);
            // 
            // Principal2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lbRelogio);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lbRamal);
            this.Controls.Add(this.btStatus);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.lbNomeAgente);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.btOpcoes);
            this.Controls.Add(this.btMinimize);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Principal2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Principal_FormClosing);
            this.Load += new System.EventHandler(this.Principal_Load);
            this.Resize += new System.EventHandler(this.Principal2_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.MenuStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.micVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spkVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgOnlineStatus)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.metroTabControl1.ResumeLayout(false);
            this.PageAtivas.ResumeLayout(false);
            this.PageHistorico.ResumeLayout(false);
            this.abAgendamentos.ResumeLayout(false);
            this.PanelAcoes.ResumeLayout(false);
            this.PanelAcoes.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button btMinimize;
        private System.Windows.Forms.Button btOpcoes;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label lbNomeAgente;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Button btStatus;
        private System.Windows.Forms.Label lbRamal;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbRelogio;
        private System.Windows.Forms.Label lbVersao;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip MenuStatus;
        private System.Windows.Forms.ToolStripMenuItem MenuDisponivel;
        private System.Windows.Forms.ToolStripMenuItem MenuPausa;
        private System.Windows.Forms.ToolStripMenuItem MenuIndisponivel;
        private System.Windows.Forms.ToolStripMenuItem MenuGetPausas;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer TimerStatus;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PictureBox ImgOnlineStatus;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tbFilas;
        private System.Windows.Forms.Panel PanelAcoes;
        private System.Windows.Forms.TextBox tfNumero;
        private System.Windows.Forms.ProgressBar micVolumeBar;
        private System.Windows.Forms.ProgressBar spkVolumeBar;
        private System.Windows.Forms.Button btMicMute;
        private System.Windows.Forms.TrackBar micVolume;
        private System.Windows.Forms.Button btDisca;
        private System.Windows.Forms.Button btSpkMute;
        private System.Windows.Forms.TrackBar spkVolume;
        private System.Windows.Forms.TabControl metroTabControl1;
        private System.Windows.Forms.TabPage PageAtivas;
        private System.Windows.Forms.TableLayoutPanel tbAtivas;
        private System.Windows.Forms.TabPage PageHistorico;
        private System.Windows.Forms.FlowLayoutPanel tbHistorico;
        private System.Windows.Forms.TabPage abAgendamentos;
        private System.Windows.Forms.TableLayoutPanel tbAgendamentos;
        public System.Windows.Forms.Button btAddAgendamento;
    }
}
