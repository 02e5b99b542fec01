/*
 * Runs a borderless popup window for one phone call: UpdateUI fills it from a call record, Save
 * writes the edited fields back through the parent window, and Limpa wipes it for the next call.
 * The current call is held in the ligacao field. UpdateUI sets it, the button handlers pass it to
 * the parent for answer, hang-up, hold, transfer, conference and external-program actions, and
 * Limpa sets it to null. Closing never destroys the window: FormClosing saves, clears and hides it
 * so the same instance is reused. A timer created on demand counts the call duration shown in
 * lbTimer.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Xcontact_Agente.Class;
using Xcontact_Agente.Properties;

namespace Xcontact_Agente
{
    public partial class LigacaoPopup : Form
    {
        /// <summary>
        /// True between a mouse press and release on one of the drag labels; Move_MouseMove only
        /// moves the window while it is set.
        /// </summary>
        private bool mouseDown;
        /// <summary>
        /// Cursor position at the press, in the client coordinates of the label that was pressed,
        /// not of the form.
        /// </summary>
        private Point lastLocation;

        /// <summary>
        /// Shared by the status, timer, number, name and queue labels so that any of them acts as a
        /// drag handle for the borderless window.
        /// </summary>
        private void Move_MouseDown(Object sender, MouseEventArgs e)
        {
            mouseDown = true;
            lastLocation = e.Location;
        }

        private void Move_MouseMove(Object sender, MouseEventArgs e)
        {
            
            if (mouseDown)
            {
                // The offset between the pointer and the press point is added to the window
                // position. Example: window at (100,100), pressed at (10,5), pointer now at (15,8)
                // gives (105,103). It works because e and lastLocation come from the same label,
                // which moves with the form.
                this.Location = new Point(
                    (this.Location.X - lastLocation.X) + e.X, (this.Location.Y - lastLocation.Y) + e.Y);

                // Forces an immediate repaint so the window follows the pointer without waiting
                // for queued paint messages.
                this.Update();
            }
        }

        private void Move_MouseUp(Object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        /// <summary>
        /// Draws a one-pixel light gray frame around the client area, because the designer sets no
        /// form border.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Draw border
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.LightGray, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Size in pixels of the bottom strip and of the bottom-right resize square used by
        /// WndProc.
        /// </summary>
        private const int cGrip = 16;
        protected override void WndProc(ref Message m)
        {
            // Handles the Windows hit-test message, which asks what part of the window lies under
            // the pointer.
            if (m.Msg == 0x84)
            {  
                // The screen position is packed in LParam: the low 16 bits hold X, cast to short
                // to keep negative coordinates on multi-monitor setups, and the high 16 bits hold
                // Y.
                var pos = new Point((short)(m.LParam.ToInt32() & 0xffff), m.LParam.ToInt32() >> 16);
                pos = PointToClient(pos);
                // Anything above the bottom strip is reported as caption, so the whole window body
                // can be dragged like a title bar.
                if (pos.Y < ClientSize.Height - cGrip)
                {
                    // Returning at once skips base.WndProc so the caption answer is not
                    // overwritten.
                    m.Result = (IntPtr)2; 
                    return;
                }
                // Only the 16 by 16 square in the bottom-right corner is reported as the
                // bottom-right sizing border. The rest of the bottom strip falls through to the
                // default handling.
                if (pos.X >= ClientSize.Width - cGrip && pos.Y >= ClientSize.Height - cGrip)
                {
                    m.Result = (IntPtr)17; return;
                }
            }
            base.WndProc(ref m);
        }
       

    /// <summary>
    /// parent is stored before InitializeComponent and is used by almost every handler, so it must
    /// not be null. Any failure in the first block is logged and construction goes on, and the
    /// sub-classification block below still runs.
    /// </summary>
    public LigacaoPopup(Principal2 parent)
        {
            try
            {
                this.parent = parent;
                InitializeComponent();

                
                // The external program button is usable only when an external program is
                // configured.
                btExe.Enabled = Program.configuracoes.popup_extra_exe != null;

                tbProtocolo.Enabled = Program.configuracoes.Campo1Editavel;
                lbProtocolo.Text = Program.configuracoes.lbCampo1;

                // Value is set before MinDate. The user cannot pick a reschedule date earlier than
                // the moment the window is built.
                dtReagendamento.Value = DateTime.Now;
                dtReagendamento.MinDate = DateTime.Now;

                // Background and text colors come from configured color names and are applied to
                // the form and then to each top-level control.
                Color cor = Color.FromName(Program.configuracoes.cordefundo);
                Color cor2 = Color.FromName(Program.configuracoes.cordotexto);
                this.BackColor = cor;
                this.ForeColor = cor2;

                foreach (Control controle in this.Controls)
                {
                    Program.configuracoes.UpdateColorControls(controle, cor, cor2);
                }

                // Items are Classificacao objects. DisplayMember shows their nome and ValueMember
                // names their id, so SelectedItem can later be cast straight back to
                // Classificacao.
                cbClassificacao.Items.Clear();
                cbClassificacao.DisplayMember = "nome";
                cbClassificacao.ValueMember = "id";

                foreach (Classificacao c in parent.classificacoes)
                {
                    cbClassificacao.Items.Add(c);
                }

                // Focus goes to the classification list so the agent can pick a classification
                // right away.
                cbClassificacao.Focus();
                ActiveControl = cbClassificacao;
            }
            catch (Exception e )
            {
                Program.configuracoes.log.Error("Erro ao criar a LigacaoPopup: ",e);
            }

            // The sub-classification list exists only when this option is on. Otherwise cbSubCla
            // stays null, which is why Save tests it and Limpa and UpdateUI only touch it under
            // the same option.
            if (Program.configuracoes.SubCla)
            {
                tableLayoutPanel1.Size = new System.Drawing.Size(405, 72);
                // A second row is added by copying the size type and height of the current last
                // row, so the new row matches the first one.
                RowStyle trs = tableLayoutPanel1.RowStyles[tableLayoutPanel1.RowCount - 1];
                tableLayoutPanel1.RowCount++; // Increase row count and create new row style
                tableLayoutPanel1.RowStyles.Add(new RowStyle(trs.SizeType, trs.Height));

                // The list is built in code rather than in the designer and placed in column 1,
                // row 1, next to the classification list.
                cbSubCla = new System.Windows.Forms.ComboBox();
                cbSubCla.BackColor = System.Drawing.Color.White;
                cbSubCla.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                cbSubCla.ForeColor = System.Drawing.Color.Black;
                cbSubCla.FormattingEnabled = true;
                cbSubCla.Name = "cbSubCla";
                cbSubCla.Dock = System.Windows.Forms.DockStyle.Fill;
                cbSubCla.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

                // Default label text in case the resource lookup below throws.
                string sub_cla = "Subclassificação";
                try
                {
                    //Adicionando a tradução automatica!
                    ResourceManager resources = new ResourceManager("Xcontact_Agente.Lang.Textos", typeof(LigacaoPopup).Assembly);
                    sub_cla = resources.GetString("txtSubClaHelp");
                  
                }
                catch (Exception)
                {
                }

                metroToolTip1.SetToolTip(this.cbSubCla, "Selecione uma subclassificação");

                // Column 1 of the new row holds the list. Column 0 holds the label created just
                // below.
                tableLayoutPanel1.Controls.Add(cbSubCla, 1, 1);
                System.Windows.Forms.Label lb = new System.Windows.Forms.Label();
                lb.AutoSize = false;
                lb.Size = new System.Drawing.Size(113, 26);
                lb.Name = "lbSubcla";
                lb.Text = sub_cla;
                lb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                tableLayoutPanel1.Controls.Add(lb, 0, 1);

                // The protocol, scheduling and notes fields are moved down by fixed amounts to
                // make room for the extra row, and the notes box is resized to the table width.
                lbProtocolo.Location = new System.Drawing.Point(28, 316);
                tbProtocolo.Location = new System.Drawing.Point(30, 334);

                lbAgendamento.Location = new System.Drawing.Point(28, 360);
                PanelAgendamento.Location = new System.Drawing.Point(30, 378);

                lbObs.Location = new System.Drawing.Point(28, 405);
                taObs.Location = new System.Drawing.Point(30, 423);
                taObs.Size = new System.Drawing.Size(405, 77);
            }




        }

        /// <summary>
        /// Resets every field to its empty state and drops the current call. After this, Save does
        /// nothing until UpdateUI sets a new call. Errors are logged, not thrown.
        /// </summary>
        public void Limpa()
        {
            try
            {
                if (callDurationTimer != null)
                {
                    // The timer is disposed, not just stopped, so the next call builds a fresh one
                    // in startCallDurationTimer.
                    callDurationTimer.Dispose();
                    callDurationTimer = null;
                }

                lbFila.Text = "";
                lbNumero.Text = "";
                lbNome.Text = "";
                lbStatus.Text = "";
                taObs.Text = "";
                taCamposAdcionais.Text = "";
                cbClassificacao.SelectedItem = null;
                lbTimer.Text = "00:00:00";
                // Clearing the call here is why FormClosing must call Save before Limpa.
                ligacao = null;
                // Rescheduling defaults to today from 08:00 to 18:00, the same hours the designer
                // uses.
                dtReagendamento.Value = DateTime.Now;
                dtReagendamento.MinDate = DateTime.Now;
                HoraIniReagendamento.Value = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,8,0,0,0);
                HoraFimReagendamento.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,18,0,0,0);
                ckReagendamento.Checked = false;
                tbProtocolo.Text = "";

                 // cbSubCla is only created when this option is on, so the check avoids touching a
                 // null reference.
                 if (Program.configuracoes.SubCla) cbSubCla.SelectedItem = null;
            }
            catch (Exception e )
            {
                Program.configuracoes.log.Error("Erro no Limpa: ",e);
            }
        }

        /// <summary>
        /// The call currently shown. It is null after Limpa and before the first UpdateUI, and the
        /// button handlers pass it on as it is.
        /// </summary>
        private Ligacao ligacao;
        /// <summary>
        /// Elapsed call time. It is resynchronised from the call start time each time
        /// startCallDurationTimer runs, and the tick handler adds one second to it.
        /// </summary>
        private TimeSpan t;
        private Principal2 parent;
        /// <summary>
        /// Public, and null when no duration count is running. It is created in
        /// startCallDurationTimer and disposed in Limpa or when the call reaches Finalizada.
        /// </summary>
        public System.Windows.Forms.Timer callDurationTimer;

        /// <summary>
        /// Fills the window from call l and enables the buttons that fit its status. It can be
        /// called again for the same call as its state changes. Any exception, including a null l,
        /// is logged and leaves the window partly updated.
        /// </summary>
        public void UpdateUI(Ligacao l)
        {
            try
            {
                ligacao = l;

                if (l.adcionais != null)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var campo in l.adcionais)
                    {
                        // The first two characters of each extra-field key are dropped before
                        // display. For example, a key "c_Cliente" with value " Ana " shows as
                        // "Cliente: Ana". A key shorter than two characters throws and ends the
                        // update through the outer catch.
                        sb.Append(campo.Key.Substring(2) + ": ");
                        sb.Append(campo.Value.Trim());
                        sb.Append(Environment.NewLine);
                        // While the protocol box is still empty, the first extra field whose
                        // shortened key equals the configured field label is copied into it.
                        if (tbProtocolo.Text.Length == 0)
                            if (Program.configuracoes.lbCampo1.Equals(campo.Key.Substring(2)))
                                tbProtocolo.Text = campo.Value.Trim();
                    }
                    taCamposAdcionais.Text = sb.ToString();

                }

                if (l.obs != null && l.obs.Length > 0)
                {
                    taObs.Text = l.obs;
                }

                // Zero or less means no stored classification, so the lists keep their current
                // selection.
                if (l.id_classificacao > 0)
                {
                    foreach (Classificacao c in parent.classificacoes)
                    {
                        if (c.id == l.id_classificacao)
                        {
                            cbClassificacao.SelectedItem = c;
                        }
                    }

                    // The sub-classification list is rebuilt for the stored classification, and
                    // the stored sub-classification is selected only if it belongs to that
                    // classification.
                    if (Program.configuracoes.SubCla)
                    {
                        cbSubCla.Items.Clear();
                        cbSubCla.DisplayMember = "nome";
                        cbSubCla.ValueMember = "id";
                        foreach (Classificacao c in parent.getSubClassificacoes(l.id_classificacao))
                        {
                            cbSubCla.Items.Add(c);
                            if (l.id_subclassificacao > 0 && c.id == l.id_subclassificacao)
                            {
                                cbSubCla.SelectedItem = c;
                            }
                        }
                    }

                }

                #region Traduzir Status do popup


                // Portuguese defaults for the status labels, replaced by the translated resource
                // strings when the lookup does not throw.
                string ativa = "Ativa";
                string pausa = "Pausa";
                string tocando = "Tocando";
                string tentando = "Tentando";
                string atendida = "Atendida";
                string finalizada = "Finalizada";

                try
                {
                    //Adicionando a tradução automatica!
                    ResourceManager resources = new ResourceManager("Xcontact_Agente.Lang.Textos", typeof(LigacaoPopup).Assembly);
                    //Ativa
                    ativa = resources.GetString("txtAtiva");
                    pausa = resources.GetString("txtPausa");
                    tocando = resources.GetString("txtTocando");
                    tentando = resources.GetString("txtTentando");
                    atendida = resources.GetString("txtAtendida");
                    finalizada = resources.GetString("txtFinalizada");
                }
                catch (Exception)
                {
                }

                // The raw status is shown first and is replaced only when it matches one of the
                // known values below.
                lbStatus.Text = l.status;
                // The checks are separate ifs, not else-ifs, so a status rewritten by one branch
                // is tested again by the later ones.
                if (ligacao.status.Equals("Ativa"))
                {
                    lbStatus.Text = ativa;
                    btAtender.Enabled = false;
                    btDesligar.Enabled = true;
                    btConf.Enabled = true;
                    btMudo.Enabled = true;
                    btPause.Enabled = true;
                    btTransfer.Enabled = true;
                    btTeclado.Enabled = true;


                    btPause.Image = Resources.Pause_18;
                    btPause.BackColor = Color.White;


                    // An active, held or answered call starts or resynchronises the duration
                    // count, so repeated updates do not make the timer drift.
                    startCallDurationTimer();
                }
                if (ligacao.status.Equals("Em pausa"))
                {
                    lbStatus.Text = pausa;
                    btAtender.Enabled = false;
                    btDesligar.Enabled = true;
                    btConf.Enabled = true;
                    btMudo.Enabled = true;
                    btPause.Enabled = true;
                    btTransfer.Enabled = true;
                    btTeclado.Enabled = true;
                    // While on hold, the pause button shows a play icon on yellow so the next
                    // click resumes the call.
                    btPause.Image = Resources.Play_18;
                    btPause.BackColor = Color.Yellow;

                    startCallDurationTimer();
                }
                if (ligacao.status.Equals("Tocando"))
                {
                    lbStatus.Text = tocando;
                    btAtender.Enabled = true;
                    btDesligar.Enabled = true;
                    btConf.Enabled = false;
                    btMudo.Enabled = false;
                    btPause.Enabled = false;
                    btTransfer.Enabled = false;
                    btTeclado.Enabled = false;

                    btPause.Image = Resources.Pause_18;
                    btPause.BackColor = Color.White;
                }
                // The status "Trying" is rewritten in place to "Tentando", which no later branch
                // matches.
                if (ligacao.status.Equals("Trying"))
                {
                    lbStatus.Text = tentando;
                    ligacao.status = "Tentando";
                    btAtender.Enabled = false;
                    btMudo.Enabled = false;
                    btPause.Enabled = false;
                    btTransfer.Enabled = false;
                    btDesligar.Enabled = true;
                    btConf.Enabled = false;
                    btTeclado.Enabled = false;

                    btPause.Image = Resources.Pause_18;
                    btPause.BackColor = Color.White;
                }
                // The status "Ringing" is rewritten in place to "Tocando" but, unlike the
                // "Tocando" branch above, this pass keeps the answer button disabled. A later
                // UpdateUI with the same call object then takes the "Tocando" branch.
                if (ligacao.status.Equals("Ringing"))
                {
                    lbStatus.Text = tocando;
                    ligacao.status = "Tocando";
                    btAtender.Enabled = false;
                    btMudo.Enabled = false;
                    btPause.Enabled = false;
                    btTransfer.Enabled = false;
                    btDesligar.Enabled = true;
                    btConf.Enabled = false;
                    btTeclado.Enabled = false;


                    btPause.Image = Resources.Pause_18;
                    btPause.BackColor = Color.White;
                }
                if (ligacao.status.Equals("Atendida"))
                {
                    lbStatus.Text = atendida;
                    btAtender.Enabled = false;
                    btDesligar.Enabled = true;
                    btMudo.Enabled = true;
                    btPause.Enabled = true;
                    btTransfer.Enabled = true;
                    btConf.Enabled = true;
                    btTeclado.Enabled = true;

                    btPause.Image = Resources.Pause_18;
                    btPause.BackColor = Color.White;

                    startCallDurationTimer();
                }
                if (ligacao.status.Equals("Finalizada"))
                {
                    lbStatus.Text = finalizada;
                    btConf.Enabled = false;
                    btAtender.Enabled = false;
                    btMudo.Enabled = false;
                    btPause.Enabled = false;
                    btTransfer.Enabled = false;
                    btDesligar.Enabled = false;
                    btTeclado.Enabled = false;

                    btPause.Image = Resources.Pause_18;
                    btPause.BackColor = Color.White;
                    // If a count was running, disposing it freezes lbTimer on the last shown
                    // value. Otherwise the stored talk time of the call is shown.
                    if (callDurationTimer != null)
                    {
                        callDurationTimer.Dispose();
                        callDurationTimer = null;
                    }
                    else
                    {
                        lbTimer.Text = ligacao.falando;
                    }
                }
                #endregion
              
                lbFila.Text = l.fila;
                lbNumero.Text = l.numero;
                lbNome.Text = l.nome;

                ckReagendamento.Checked = ligacao.reagendada;
                // The date picker has MinDate set to the current time, so an earlier stored start
                // is clamped to now to avoid an out-of-range assignment.
                dtReagendamento.Value = ligacao.ReagendaIni < DateTime.Now ? DateTime.Now : ligacao.ReagendaIni;
                HoraIniReagendamento.Value = ligacao.ReagendaIni;
                HoraFimReagendamento.Value = ligacao.ReagendaFim;

                // For outgoing calls the name label is blanked.
                if (ligacao.sentido.Equals("Sainte")) lbNome.Text = "";
                // Protocol order: a value already typed or taken from an extra field stays. If the
                // box is still empty and protocol generation is on, the call id is used. A
                // non-empty stored protocol on the call overrides both.
                if (tbProtocolo.Text.Length == 0)
                {
                    if (Program.configuracoes.geraProtocolo)
                        tbProtocolo.Text = ligacao.callid;
                }
                if (ligacao.protocolo != null && ligacao.protocolo.Length > 0)
                {
                    tbProtocolo.Text = ligacao.protocolo;
                }
              
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no UpdateUI: ", e);
            }
        }


        /// <summary>
        /// Copies the edited fields back onto the current call and hands it to the parent to
        /// persist. It does nothing when no call is loaded.
        /// </summary>
        public void Save()
        {
            try
            {
                if (ligacao == null)
                    return;


                if (cbClassificacao.SelectedItem != null)
                {
                    Classificacao c = (Classificacao)cbClassificacao.SelectedItem;
                    ligacao.id_classificacao = c.id;
                    ligacao.classificacao = c.nome;
                }

                // With no sub-classification list or no selection, the sub-classification id is
                // reset to 0 and does not keep an older value.
                if (cbSubCla != null && cbSubCla.SelectedItem != null)
                {
                    Classificacao c = (Classificacao)cbSubCla.SelectedItem;
                    ligacao.id_subclassificacao = c.id;
                }
                else
                {
                    ligacao.id_subclassificacao = 0;
                }

                ligacao.obs = taObs.Text;



                ligacao.protocolo = tbProtocolo.Text;
                ligacao.reagendada = ckReagendamento.Checked;
                // The reschedule window joins the date from dtReagendamento with the times from
                // the two hour pickers. For example, a chosen date D with 08:00 and 18:00 gives D
                // 08:00:00 to D 18:00:00.
                ligacao.ReagendaIni = new DateTime(dtReagendamento.Value.Year, dtReagendamento.Value.Month, dtReagendamento.Value.Day, HoraIniReagendamento.Value.Hour, HoraIniReagendamento.Value.Minute,HoraIniReagendamento.Value.Second);
                ligacao.ReagendaFim = new DateTime(dtReagendamento.Value.Year, dtReagendamento.Value.Month, dtReagendamento.Value.Day, HoraFimReagendamento.Value.Hour, HoraFimReagendamento.Value.Minute, HoraFimReagendamento.Value.Second);

                parent.SaveLigacao(ligacao);
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no Save: ", e);
            }

        }
        /// <summary>
        /// Same write-back as Save() but for a call passed in, and it leaves the rescheduling
        /// fields untouched.
        /// </summary>
        public void Save(Ligacao l )
        {
            try
            {
                if (l == null)
                    return;

                if (cbClassificacao.SelectedItem != null)
                {
                    Classificacao c = (Classificacao)cbClassificacao.SelectedItem;
                    l.id_classificacao = c.id;
                    l.classificacao = c.nome;
                }

                if (cbSubCla != null && cbSubCla.SelectedItem != null)
                {
                    Classificacao c = (Classificacao)cbSubCla.SelectedItem;
                    l.id_subclassificacao = c.id;
                }
                else
                {
                    l.id_subclassificacao = 0;
                }

                l.obs = taObs.Text;

                l.protocolo = tbProtocolo.Text;
                parent.SaveLigacao(l);

            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no Save(Ligacao): ", e);
            }

        }

        /// <summary>
        /// Toggles the microphone through the parent and mirrors the result on the mute button: 0
        /// means the mic is open and shows the white microphone, any other value shows the red mute
        /// icon. On an exception it logs and returns 0.
        /// </summary>
        public int MuteUnMuteMic()
        {
            try
            {
                int mic = parent.MuteUnMuteMic();
                if (mic == 0)
                {
                    btMudo.BackColor = Color.White;
                    btMudo.Image = Resources.Microphone_18;
                }
                else
                {
                    btMudo.BackColor = Color.Red;
                    btMudo.Image = Resources.mute_18;
                }
                return mic;
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no MuteUnMiteMic: ", e);
                return 0; //NÃO DEVE CHEGAR AQUI!
            }
        }

       

        /// <summary>
        /// Creates the one-second timer the first time only, owned by the form's components
        /// container, and on every call resets t to the time elapsed since the call became stable
        /// before starting it.
        /// </summary>
        private void startCallDurationTimer()
        {
            try
            {
                if (callDurationTimer == null)
                {
                    callDurationTimer = new System.Windows.Forms.Timer(this.components);
                    callDurationTimer.Tick += new EventHandler(OnCallDurationTimerEvent);
                    callDurationTimer.Interval = 1000; // 1 second
                }
               
                t = (DateTime.Now - ligacao.callstable);
                callDurationTimer.Start();
            }
            catch (Exception e )
            {
                Program.configuracoes.log.Error("Erro no startCallDurationTimer: ",e);
            }
        }

        /// <summary>
        /// Adds one second per tick and shows it as hh:mm:ss. The hh part is the hours component of
        /// the TimeSpan, so whole days are not shown.
        /// </summary>
        private void OnCallDurationTimerEvent(object sender, EventArgs e)
        {
            try
            {
                // Example: if the call became stable 65 seconds ago, t starts at 00:01:05 and the
                // first tick shows 00:01:06.
                t = t.Add(new TimeSpan(0, 0, 1));
                lbTimer.Text = t.ToString(@"hh\:mm\:ss");
            }
            catch (Exception r)
            {
                Program.configuracoes.log.Error("Erro no OnCallDurationTimerEvent: ",r);
            }
        }

        /// <summary>
        /// All call-control buttons pass the current call to the parent, which may be null after
        /// Limpa.
        /// </summary>
        private void btAtender_Click(object sender, EventArgs e)
        {
            parent.Atender(ligacao);
        }

        public void btDesligar_Click(object sender, EventArgs e)
        {
            parent.Desligar(ligacao);
        }

        private void btMudo_Click(object sender, EventArgs e)
        {
            this.MuteUnMuteMic();
        }

        private void btPause_Click(object sender, EventArgs e)
        {
            parent.HoldRetrieveCall(ligacao);
        }

        /// <summary>
        /// An unselected classification is shown by a red background and focus.
        /// cbClassificacao_SelectedIndexChanged turns it white again once a choice is made.
        /// </summary>
        private Boolean isCamposValidos()
        {
            if (cbClassificacao.SelectedIndex == -1)
            {
                cbClassificacao.BackColor = Color.Red;
                cbClassificacao.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The close is always cancelled, so the window is only hidden and the same instance is
        /// reused. When classification is mandatory, closing is blocked until one is chosen.
        /// </summary>
        private void LigacaoPopup_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Program.configuracoes.abrigacampos)
            {
                if (!this.isCamposValidos())
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Save must run before Limpa, because Limpa clears both the fields and the current
            // call.
            Save();
            Limpa();
            this.Hide();
            e.Cancel = true;

        }

        private void btTeclado_Click(object sender, EventArgs e)
        {
            try
            {
                // TopMost is turned off so the modal keypad can appear above this window. It is
                // not turned back on here.
                this.TopMost = false;
                TecladoMini novo = new TecladoMini(parent);
                novo.ShowDialog();
                novo.Dispose();
            }
            catch (Exception d )
            {
                Program.configuracoes.log.Error("Erro no btTeclado_Click: ",d);
            }
        }

        private void btTransfer_Click(object sender, EventArgs e)
        {
            try
            {
                // With exactly two calls, the other call is the one whose connection id and line
                // id both differ from the current call, and the two are joined by an attended
                // transfer. Otherwise the transfer dialog opens for the current call.
                if (parent.Ligacoes.Count == 2)
                {
                    foreach (Ligacao l in parent.Ligacoes)
                    {
                        if (l.connid != ligacao.connid && l.lineid != ligacao.lineid)
                        {
                            parent.AttendedTransferCallLine(ligacao, l);
                        }
                    }

                }
                else
                {
                    Ligacao l = ligacao;
                    this.TopMost = false;
                    TransferPopup tp = new TransferPopup(parent, l);
                    tp.ShowDialog();
                    tp.Dispose();
                }

            }
            catch (Exception x )
            {
                Program.configuracoes.log.Error("Erro no btTransfer_Click: ",x);
            }

        }


        /// <summary>
        /// Wired to the conference button. It adds the current call to a conference only when the
        /// parent holds more than one call, and otherwise shows an error message.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                //Se -> tiver mais de uma ligação na LigacaoPopup disponivel!
                //Coloca a ligação em conferencia! Caso contrário mostra um AVISO!;
                if (parent.Ligacoes.Count > 1)
                {
                    parent.AddLigacaoConferencia(ligacao);
                }
                else
                {
                    MessageBox.Show(this,"Você precisa ter mais que uma ligação para colocar em conferência, ligue para mais alguém e tente novamente.", "Erro ao colocar em conferência", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            catch (Exception d )
            {
                Program.configuracoes.log.Error("Erro no button2_Click: ",d);
            }

        }

        /// <summary>
        /// Goes through FormClosing, so this saves, clears and hides the window rather than
        /// destroying it.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Shared by all three reschedule pickers: pressing Enter sends a period keystroke to the
        /// focused control.
        /// </summary>
        private void HoraIniReagendamento_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send(".");
            }
        }

        /// <summary>
        /// Keeps the checkbox tooltip in step with its state.
        /// </summary>
        private void ckReagendamento_CheckedChanged(object sender, EventArgs e)
        {
            if (ckReagendamento.Checked)
            {
                metroToolTip1.SetToolTip(this.ckReagendamento, "Reagendamento Ativado");
            }
            else
            {
                metroToolTip1.SetToolTip(this.ckReagendamento, "Reagendamento desativado");
            }
        }

        private void btExe_Click(object sender, EventArgs e)
        {
            parent.OpenExeExterno(ligacao);
        }

        /// <summary>
        /// KeyPreview is on, so the form sees key releases before its controls. The key name, such
        /// as "F5", is compared with the configured hotkey string to launch the external program
        /// for the current call.
        /// </summary>
        private void LigacaoPopup_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString().Equals(Program.configuracoes.popup_extra_exe_tecla))
            {
                parent.OpenExeExterno(ligacao);
            }
        }

        private void LigacaoPopup_MouseDoubleClick(object sender, MouseEventArgs e)
        {
          
        }

        /// <summary>
        /// When classification is mandatory, the parent is told each time the popup is shown or
        /// hidden.
        /// </summary>
        private void LigacaoPopup_VisibleChanged(object sender, EventArgs e)
        {
            if (Program.configuracoes.abrigacampos)
            {
                parent.ToggleObriga(this.Visible);
            }
        }

        private void cbClassificacao_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cbClassificacao.BackColor = Color.White;
        }

        private void btCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(lbNumero.Text);
        }

        /// <summary>
        /// This event only fires on a choice made by the user, so programmatic selection in
        /// UpdateUI rebuilds the sub-classification list itself. Here the list is refilled with the
        /// children of the newly chosen classification and starts with nothing selected.
        /// </summary>
        private void cbClassificacao_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (Program.configuracoes.SubCla)
            {
                cbSubCla.Items.Clear();
                cbSubCla.DisplayMember = "nome";
                cbSubCla.ValueMember = "id";

                Classificacao c = (Classificacao)cbClassificacao.SelectedItem;
                foreach (Classificacao c2 in parent.getSubClassificacoes(c.id))
                {
                    cbSubCla.Items.Add(c2);
                }
            }
        }

        /// <summary>
        /// Each click opens a new, non-modal LigacaoPopNew window.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            LigacaoPopNew lp = new LigacaoPopNew();
            lp.Show();
        }
    }
}
