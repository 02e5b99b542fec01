/*
 * Shows one live call as a compact panel with the caller, a status icon, a running duration and
 * buttons to answer, hang up, hold, mute, transfer, conference or open a keypad. UpdateUI turns
 * the call's status string and conference state into button visibility, enablement and colors.
 * setLigacao only swaps the call, so UpdateUI must be called afterwards to refresh the panel.
 * Every call action is delegated to the parent Principal2. The shown duration comes from a local
 * one-second timer seeded from the call's falando value, not from repeated updates of the call.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Xcontact_Agente;
using System.Resources;

namespace Xcontact_Agente
{
    public class LigacaoMiniPanel : UserControl
    {
        /// <summary>
        /// Elapsed time shown in lbTime; it is advanced by one second on each timer tick.
        /// </summary>
        private TimeSpan t;
       /// <summary>
       /// Created lazily on the first "Atendida" update and reused afterwards.
       /// </summary>
       public System.Windows.Forms.Timer callDurationTimer = null;
        private Xcontact_Agente.Class.Ligacao ligacao;
        private Principal2 parent;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.Label lbNumero;
        private System.Windows.Forms.Button btDesligar;
        private System.Windows.Forms.Button btPause;
        private System.Windows.Forms.Button btMudo;
        private System.Windows.Forms.Button btTransfer;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.ToolTip metroToolTip1;
        private System.Windows.Forms.Button btConferencia;
        private System.Windows.Forms.Button btTeclado;
        private System.Windows.Forms.Button btAtenderM;

        public LigacaoMiniPanel(Xcontact_Agente.Class.Ligacao ligacao, Principal2 parent)
        {
            this.ligacao = ligacao;
            this.parent = parent;
            InitializeComponent();
            UpdateUI();
        }

        /// <summary>
        /// Replaces the call without refreshing any controls.
        /// </summary>
        public void setLigacao(Xcontact_Agente.Class.Ligacao ligacao)
        {
            this.ligacao = ligacao;
        }

        public Xcontact_Agente.Class.Ligacao getLigacao()
        {
            return ligacao;
        }

        /// <summary>
        /// Applies the status branches first, then the conference rules, which override the
        /// branches' btConferencia and btTransfer settings. A status matching none of the branches
        /// leaves those controls as they were.
        /// </summary>
        public void UpdateUI()
        {

            if (ligacao.nome != null && ligacao.nome.Length > 0)
            {
                lbNumero.Text = ligacao.nome;
            } else
            {
                lbNumero.Text = ligacao.numero;
            }


            if (ligacao.status.Equals("Ativa"))
            {
                btAtenderM.Visible = false;
                btMudo.Enabled = true;
                btPause.Enabled = true;
                btTransfer.Visible = true;
                this.BackColor = System.Drawing.SystemColors.ActiveBorder;
                lbStatus.Image = Xcontact_Agente.Properties.Resources.Phone_181;
                btPause.Image = Xcontact_Agente.Properties.Resources.Pause_18;
                btPause.BackColor = System.Drawing.Color.Transparent;
            }
            else if (ligacao.status.Equals("Em pausa"))
            {
                btAtenderM.Visible = false;
                btMudo.Enabled = true;
                btPause.Enabled = true;
                btTransfer.Visible = true;
                this.BackColor = System.Drawing.SystemColors.InactiveBorder;
                btPause.Image = Xcontact_Agente.Properties.Resources.Play_18;
                btPause.BackColor = System.Drawing.Color.Yellow;
                lbStatus.Image = Xcontact_Agente.Properties.Resources.Pause_18;
            }
            else if (ligacao.status.Equals("Tocando"))
            {
                lbStatus.Image = Xcontact_Agente.Properties.Resources.Phone_Ring_18;
                this.BackColor = System.Drawing.SystemColors.InactiveBorder;
                btConferencia.Visible = false;
                btAtenderM.Visible = true;
                btMudo.Enabled = false;
                btPause.Enabled = false;
                btTransfer.Visible = false;
            }

            else if (ligacao.status.Equals("Trying"))
            {
                // Rewrites the shared call's status in place, so a later UpdateUI on "Tentando"
                // matches no branch and keeps the current controls.
                ligacao.status = "Tentando";
                lbStatus.Image = Xcontact_Agente.Properties.Resources.Phone_Ring_18;
                this.BackColor = System.Drawing.SystemColors.InactiveBorder;
                btConferencia.Visible = false;
                btAtenderM.Visible = false;
                btMudo.Enabled = false;
                btPause.Enabled = false;
                btTransfer.Visible = false;
                btDesligar.Enabled = true;
            }

            else if (ligacao.status.Equals("Ringing"))
            {
                // Normalized to "Tocando", so later updates go through the "Tocando" branch, which
                // sets the same controls except btDesligar.
                ligacao.status = "Tocando";


                lbStatus.Image = Xcontact_Agente.Properties.Resources.Phone_Ring_18;
                this.BackColor = System.Drawing.SystemColors.InactiveBorder;
                btConferencia.Visible = false;
                btAtenderM.Visible = true;
                btMudo.Enabled = false;
                btPause.Enabled = false;
                btTransfer.Visible = false;
                btDesligar.Enabled = true;
            }


            else if (ligacao.status.Equals("Atendida"))
            {
                lbStatus.Image = Xcontact_Agente.Properties.Resources.Phone_181;
                this.BackColor = System.Drawing.SystemColors.ActiveBorder;
                btAtenderM.Visible = false;
                btMudo.Enabled = true;
                btPause.Enabled = true;
                btTransfer.Visible = true;

                // Every update while answered re-seeds the counter from falando, so the shown time
                // jumps back to that value.
                startCallDurationTimer();
            }


            // The conference button appears only when the parent holds more than one call, this
            // call is not the parent's current line, and the call is not already in a conference.
            if (parent.Ligacoes.Count > 1 && parent.m_curLineId != ligacao.lineid && ligacao.confline == 0)
            {
                btConferencia.Visible = true;
            }
            else
            {
                btConferencia.Visible = false;
            }

            // A call already in a conference is tinted and cannot be transferred, whatever its
            // status.
            if (ligacao.confline > 0)
            {
                this.BackColor = Color.SteelBlue;
                btTransfer.Visible = false;
            }

        }


        /// <summary>
        /// Unlike the history row's version, this returns without restoring a minimized popup, and
        /// it does not reposition the popup.
        /// </summary>
        private void AbrePopup()
        {

            if (parent.popup.Visible)
                return;

            parent.popup.UpdateUI(ligacao);
            parent.popup.Show(parent);

        }

        private void lbTime_Click(object sender, EventArgs e)
        {
            AbrePopup();
        }

        private void lbNumero_Click(object sender, EventArgs e)
        {
            AbrePopup();
        }

        private void lbStatus_Click(object sender, EventArgs e)
        {
            AbrePopup();
        }

        private void btAtender_Click(object sender, EventArgs e)
        {
            parent.Atender(ligacao);
        }

        private void startCallDurationTimer()
        {

            if (callDurationTimer == null)
            {
                callDurationTimer = new System.Windows.Forms.Timer();
                callDurationTimer.Tick += new EventHandler(OnCallDurationTimerEvent);
                callDurationTimer.Interval = 1000;
            }



            // A null falando starts from zero. For example, "00:01:30" seeds 90 seconds, and the
            // first tick shows 00:01:31.
            t = ligacao.falando == null ? new TimeSpan(0, 0, 0) : TimeSpan.Parse(ligacao.falando);
            callDurationTimer.Start();
        }


        void OnCallDurationTimerEvent(Object sender, EventArgs e)
        {
            t = t.Add(new TimeSpan(0, 0, 1));
            // Uses the hours component only, so whole days are not displayed.
            lbTime.Text = t.ToString(@"hh\:mm\:ss");
        }

        /// <summary>
        /// Toggles mute through the parent and mirrors the result. A return of 0 shows the normal
        /// microphone look, and any other value shows the red mute icon. The parent's return value
        /// is passed back unchanged.
        /// </summary>
        public int MuteUnMuteMic()
        {
            int res = parent.MuteUnMuteMic();
            

            if (res == 0)
            {
                btMudo.BackColor = System.Drawing.Color.Transparent;
                btMudo.Image = Xcontact_Agente.Properties.Resources.Microphone_18;

                return res;
            }

            btMudo.BackColor = System.Drawing.Color.Red;
            btMudo.Image = Xcontact_Agente.Properties.Resources.mute_18;
            return res;
        }



        private void btPause_Click(object sender, EventArgs e)
        {
            parent.HoldRetrieveCall(ligacao);
        }

        private void btDesligar_Click(object sender, EventArgs e)
        {
            parent.Desligar(ligacao);
        }

        private void btMudo_Click(object sender, EventArgs e)
        {
            MuteUnMuteMic();
        }

        private void btTransfer_Click(object sender, EventArgs e)
        {
            // With exactly two calls, this call is transferred to the other one and both are hung
            // up. The other call must differ in both connid and lineid, or nothing happens. With
            // any other count, a modal TransferPopup is shown and disposed when it closes.
            if (parent.Ligacoes.Count == 2)
            {
                foreach (Xcontact_Agente.Class.Ligacao l in parent.Ligacoes)
                {
                    if (l.connid != ligacao.connid && l.lineid != ligacao.lineid)
                    {
                        parent.AttendedTransferCallLine(ligacao, l);

                        parent.Desligar(ligacao);
                        parent.Desligar(l);
                    }
                }

            }
            else
            {
                TransferPopup transferPopup = new TransferPopup(parent, ligacao);
                transferPopup.ShowDialog();
                transferPopup.Dispose();
            }
            
        }

        private void btConferencia_Click(object sender, EventArgs e)
        {
            parent.AddLigacaoConferencia(ligacao);
        }

        private void btTeclado_Click(object sender, EventArgs e)
        {
            // Modal keypad bound to the parent; it is disposed once closed.
            TecladoMini teclado = new TecladoMini(parent);
            teclado.ShowDialog();
            teclado.Dispose();

        }

        private void btAtenderM_Click(object sender, EventArgs e)
        {
            parent.Atender(ligacao);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every button and label sits inside panel1, and layout and texts come from this control's
        /// resource file. Only the three labels and the buttons have click handlers; there are no
        /// hover handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LigacaoMiniPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbTime = new System.Windows.Forms.Label();
            this.lbNumero = new System.Windows.Forms.Label();
            this.metroToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btAtenderM = new System.Windows.Forms.Button();
            this.btTeclado = new System.Windows.Forms.Button();
            this.btConferencia = new System.Windows.Forms.Button();
            this.btDesligar = new System.Windows.Forms.Button();
            this.btPause = new System.Windows.Forms.Button();
            this.btMudo = new System.Windows.Forms.Button();
            this.btTransfer = new System.Windows.Forms.Button();
            this.lbStatus = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btAtenderM);
            this.panel1.Controls.Add(this.btTeclado);
            this.panel1.Controls.Add(this.btConferencia);
            this.panel1.Controls.Add(this.lbTime);
            this.panel1.Controls.Add(this.lbNumero);
            this.panel1.Controls.Add(this.btDesligar);
            this.panel1.Controls.Add(this.btPause);
            this.panel1.Controls.Add(this.btMudo);
            this.panel1.Controls.Add(this.btTransfer);
            this.panel1.Controls.Add(this.lbStatus);
            this.panel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel1.Name = "panel1";
            this.metroToolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // lbTime
            // 
            resources.ApplyResources(this.lbTime, "lbTime");
            this.lbTime.Name = "lbTime";
            this.metroToolTip1.SetToolTip(this.lbTime, resources.GetString("lbTime.ToolTip"));
            this.lbTime.Click += new System.EventHandler(this.lbTime_Click);
            // 
            // lbNumero
            // 
            resources.ApplyResources(this.lbNumero, "lbNumero");
            this.lbNumero.Name = "lbNumero";
            this.metroToolTip1.SetToolTip(this.lbNumero, resources.GetString("lbNumero.ToolTip"));
            this.lbNumero.Click += new System.EventHandler(this.lbNumero_Click);
            // 
            // btAtenderM
            // 
            resources.ApplyResources(this.btAtenderM, "btAtenderM");
            this.btAtenderM.FlatAppearance.BorderColor = System.Drawing.Color.LimeGreen;
            this.btAtenderM.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.btAtenderM.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LimeGreen;
            this.btAtenderM.Image = Xcontact_Agente.Properties.Resources.Phone_181;
            this.btAtenderM.Name = "btAtenderM";
            this.metroToolTip1.SetToolTip(this.btAtenderM, resources.GetString("btAtenderM.ToolTip"));
            this.btAtenderM.UseVisualStyleBackColor = true;
            this.btAtenderM.Click += new System.EventHandler(this.btAtenderM_Click);
            // 
            // btTeclado
            // 
            resources.ApplyResources(this.btTeclado, "btTeclado");
            this.btTeclado.BackColor = System.Drawing.Color.Transparent;
            this.btTeclado.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btTeclado.FlatAppearance.BorderSize = 0;
            this.btTeclado.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.btTeclado.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btTeclado.Image = Xcontact_Agente.Properties.Resources.Keyboard18;
            this.btTeclado.Name = "btTeclado";
            this.metroToolTip1.SetToolTip(this.btTeclado, resources.GetString("btTeclado.ToolTip"));
            this.btTeclado.UseVisualStyleBackColor = false;
            this.btTeclado.Click += new System.EventHandler(this.btTeclado_Click);
            // 
            // btConferencia
            // 
            resources.ApplyResources(this.btConferencia, "btConferencia");
            this.btConferencia.BackColor = System.Drawing.Color.Transparent;
            this.btConferencia.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btConferencia.FlatAppearance.BorderSize = 0;
            this.btConferencia.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.btConferencia.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btConferencia.Image = Xcontact_Agente.Properties.Resources.Conference_Call_18;
            this.btConferencia.Name = "btConferencia";
            this.metroToolTip1.SetToolTip(this.btConferencia, resources.GetString("btConferencia.ToolTip"));
            this.btConferencia.UseVisualStyleBackColor = false;
            this.btConferencia.Click += new System.EventHandler(this.btConferencia_Click);
            // 
            // btDesligar
            // 
            resources.ApplyResources(this.btDesligar, "btDesligar");
            this.btDesligar.BackColor = System.Drawing.Color.Transparent;
            this.btDesligar.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.btDesligar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Red;
            this.btDesligar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            this.btDesligar.Image = Xcontact_Agente.Properties.Resources.Desligar_18;
            this.btDesligar.Name = "btDesligar";
            this.metroToolTip1.SetToolTip(this.btDesligar, resources.GetString("btDesligar.ToolTip"));
            this.btDesligar.UseVisualStyleBackColor = false;
            this.btDesligar.Click += new System.EventHandler(this.btDesligar_Click);
            // 
            // btPause
            // 
            resources.ApplyResources(this.btPause, "btPause");
            this.btPause.BackColor = System.Drawing.Color.Transparent;
            this.btPause.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btPause.FlatAppearance.BorderSize = 0;
            this.btPause.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.btPause.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btPause.Image = Xcontact_Agente.Properties.Resources.Pause_18;
            this.btPause.Name = "btPause";
            this.metroToolTip1.SetToolTip(this.btPause, resources.GetString("btPause.ToolTip"));
            this.btPause.UseVisualStyleBackColor = false;
            this.btPause.Click += new System.EventHandler(this.btPause_Click);
            // 
            // btMudo
            // 
            resources.ApplyResources(this.btMudo, "btMudo");
            this.btMudo.BackColor = System.Drawing.Color.Transparent;
            this.btMudo.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btMudo.FlatAppearance.BorderSize = 0;
            this.btMudo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.btMudo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btMudo.Image = Xcontact_Agente.Properties.Resources.Microphone_18;
            this.btMudo.Name = "btMudo";
            this.metroToolTip1.SetToolTip(this.btMudo, resources.GetString("btMudo.ToolTip"));
            this.btMudo.UseVisualStyleBackColor = false;
            this.btMudo.Click += new System.EventHandler(this.btMudo_Click);
            // 
            // btTransfer
            // 
            resources.ApplyResources(this.btTransfer, "btTransfer");
            this.btTransfer.BackColor = System.Drawing.Color.Transparent;
            this.btTransfer.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btTransfer.FlatAppearance.BorderSize = 0;
            this.btTransfer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.btTransfer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btTransfer.Image = Xcontact_Agente.Properties.Resources.Call_Transfer_18;
            this.btTransfer.Name = "btTransfer";
            this.metroToolTip1.SetToolTip(this.btTransfer, resources.GetString("btTransfer.ToolTip"));
            this.btTransfer.UseVisualStyleBackColor = false;
            this.btTransfer.Click += new System.EventHandler(this.btTransfer_Click);
            // 
            // lbStatus
            // 
            resources.ApplyResources(this.lbStatus, "lbStatus");
            this.lbStatus.Image = Xcontact_Agente.Properties.Resources.Phone_181;
            this.lbStatus.Name = "lbStatus";
            this.metroToolTip1.SetToolTip(this.lbStatus, resources.GetString("lbStatus.ToolTip"));
            this.lbStatus.UseMnemonic = false;
            this.lbStatus.Click += new System.EventHandler(this.lbStatus_Click);
            // 
            // LigacaoMiniPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Name = "LigacaoMiniPanel";
            this.metroToolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
