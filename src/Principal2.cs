/*
 * Runs the agent's main window: it ties a SIP softphone, a live queue-event connection (Xonline)
 * and a REST server to one form. The constructor styles the form. Principal_Load then starts the
 * Quartz scheduler, connects Xonline, fills the queue, history, schedule and pause-reason views
 * over REST, and only after that calls ConfigurePhone, which subscribes the phone events. Phone
 * events keep the Ligacoes list and its panels in tbAtivas in step, and they feed the call popup.
 * Xonline events set the agent status through UpdateStatusAgente, while status_real holds the last
 * server state so the display can return to it after a call.
 */
using NAudio.Wave;
using Quartz;
using Quartz.Impl;
using Quartz.Impl.Matchers;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serialization.Json;
using Newtonsoft.Json;
using SIPVoipSDK;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Diagnostics;
using SharpConfig;
using XcontactOnlineLib;
using XcontactOnlineLib.Acoes;
using XcontactOnlineLib.Eventos;
using XcontactOnlineLib.Objetos;
using Xcontact_Agente.Class;
using Xcontact_Agente.Lang;
using Xcontact_Agente.Properties;

namespace Xcontact_Agente
{
    public partial class Principal2 : Form
    {
        /// <summary>
        /// Side in pixels of the bottom-right square that OnPaint draws as a size grip and WndProc
        /// reports as the resize corner.
        /// </summary>
        private const int cGrip = 16;
        public User agente;
        /// <summary>
        /// Restarted by UpdateStatusAgente whenever the shown status changes. tmrCronometro_Tick
        /// reads it to show how long the agent has been in that status.
        /// </summary>
        private Stopwatch cronometro;
        public List<Classificacao> classificacoes;
        /// <summary>
        /// Quartz scheduler created and started in Principal_Load and shut down on close.
        /// AddAgendamentoJOB keeps one job per schedule in it, keyed by uid in group
        /// "agendamentos".
        /// </summary>
        public IScheduler agendador;
        /// <summary>
        /// Created in ConectaOnline. Every queue action (add, remove, pause, unpause, status) goes
        /// out through its enviaAcao, and its events drive the agent status.
        /// </summary>
        private XcontactOnline Xonline;
        /// <summary>
        /// Starts as an empty Configuration so LoadConfigX's catch has an object to write the
        /// toquedevice fallback into, even when the first load from file fails.
        /// </summary>
        public Configuration configX = new Configuration();
        /// <summary>
        /// Set from configX by LoadConfigX and from the options dialog. When true, OnIncomingCall
        /// answers a call on its own if it is the only one in Ligacoes.
        /// </summary>
        private bool autoatendimento;
        private SIPVoipSDK.CAbtoPhone AbtoPhone = new SIPVoipSDK.CAbtoPhone();
        /// <summary>
        /// Per-user ini in the profile folder. ConfigurePhone loads phoneCfg from it and
        /// btOpcoes_Click stores it back after the dialog.
        /// </summary>
        private string cfgFileName = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\XContactAgenteSIP.ini";
        private CConfig phoneCfg;
        /// <summary>
        /// Holds the busy or call-waiting player so OnEstablishedCall and OnClearedConnection can
        /// stop it; it is set back to null once stopped.
        /// </summary>
        private SoundPlayer simpleSound;
        /// <summary>
        /// Ring output and its file reader, both rebuilt by LoadConfigX, which disposes the old
        /// pair first. OnIncomingCall starts the ring; the established, cleared and connection
        /// handlers stop it.
        /// </summary>
        private IWavePlayer waveOutDevice;
        private AudioFileReader toqueReader;
        /// <summary>
        /// Line the phone last reported as current through OnLineSwiched. disca raises it by one to
        /// pick the line for an extra outgoing call, and getLigacaoAtiva looks calls up by it.
        /// </summary>
        public int m_curLineId = 1;
        public LigacaoPopup popup;
        private Notificacao notificaPopUp;
        /// <summary>
        /// Calls currently on the phone, one entry per connid (AddOrUpdateLigacao replaces on a
        /// matching connid). It is created in Principal_Load before ConfigurePhone subscribes the
        /// phone events, so the handlers always find a list.
        /// </summary>
        public List<Ligacao> Ligacoes;
        public const int LineCount = 6;
        private int tempo_pausa;
        /// <summary>
        /// Last status from the server, kept apart from agente.status, which shows OCUPADO during a
        /// call. Example: the server reports a pause, so status_real is PAUSA; a call connects and
        /// the display turns OCUPADO but status_real stays PAUSA; when the call ends,
        /// OnClearedConnection calls UpdateStatusAgente(PAUSA).
        /// </summary>
        private int status_real = User.OFFLINE;
        public Principal2()
        {
            SplashUtility<Splash2>.Show();
            SplashUtility<Splash2>.SetStatusText("Carregando UI");
            SplashUtility<Splash2>.SetProgress(10);
            agente = Program.configuracoes.user;
            // Every designer field is null until InitializeComponent runs, so the colors, labels
            // and paddings below have to come after it.
            InitializeComponent();
            Color cordefundo = Color.FromName(Program.configuracoes.cordefundo);
            Color cordotexto = Color.FromName(Program.configuracoes.cordotexto);
            BackColor = cordefundo;
            ForeColor = cordotexto;
            // Only the form's direct children are passed in; whether nested controls get the
            // colors is up to UpdateColorControls.
            foreach (Control c in Controls)
            {
                Program.configuracoes.UpdateColorControls(c, cordefundo, cordotexto);
            }
            lbVersao.Text = Program.configuracoes.versao;
            lbNomeAgente.Text = agente.fullname;
            lbRamal.Text = agente.ramalnumero();

            classificacoes = new List<Classificacao>();
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);

            // Right padding the width of a vertical scroll bar keeps the rows clear of the bar
            // when the list grows long enough to scroll. The same is done for the schedules table.
            tbAtivas.Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);
            tbAgendamentos.Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);

            // Whether the options button works comes from the program settings; the dialog behind
            // it edits the phone config.
            btOpcoes.Enabled = Program.configuracoes.btConfiguracoes;

        }


        /// <summary>
        /// The form is borderless (FormBorderStyle.None), so it paints its own light-gray frame
        /// around the client area and a size grip in the bottom-right cGrip square.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // a entire form border
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.LightGray, ButtonBorderStyle.Solid);
            // size grip
            var rc = new Rectangle(ClientSize.Width - cGrip, ClientSize.Height - cGrip, cGrip, cGrip);
            ControlPaint.DrawSizeGrip(e.Graphics, BackColor, rc);
        }
        /// <summary>
        /// Without a system border, hit testing is answered here. Example, client 400x600 and cGrip
        /// 16: (200,100) has Y below 584, so it reports caption and dragging moves the window.
        /// (390,590) has X of at least 384 and Y of at least 584, so it reports the resize corner.
        /// (100,590) falls through to the default handling.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x84)
            {  // Trap WM_NCHITTEST
                // LParam packs the screen point as low word X and high word Y. Casting the low
                // word to short keeps a negative X on monitors left of the primary, and the
                // arithmetic shift keeps a negative Y.
                var pos = new Point((short)(m.LParam.ToInt32() & 0xffff), m.LParam.ToInt32() >> 16);
                pos = PointToClient(pos);
                if (pos.Y < ClientSize.Height - cGrip)
                {
                    m.Result = (IntPtr)2;  // HTCAPTION
                    return;
                }
                if (pos.X >= ClientSize.Width - cGrip && pos.Y >= ClientSize.Height - cGrip)
                {
                    m.Result = (IntPtr)17; // HTBOTTOMRIGHT
                    return;
                }
            }
            base.WndProc(ref m);
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Any maximize is undone at once, so the form only ever sits in normal or minimized state.
        /// </summary>
        private void Principal2_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
            }
        }

        private void btMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The order matters. The scheduler is started before getAgendamentos because
        /// AddAgendamento schedules jobs on it. ConectaOnline comes before sendQueueStatus, which
        /// sends through Xonline. Ligacoes, popup and notificaPopUp exist before ConfigurePhone
        /// wires the phone events that use them.
        /// </summary>
        private void Principal_Load(object sender, EventArgs e)
        {
            
            try
            {
                cronometro = new Stopwatch();

                // GetDefaultScheduler returns a Task, and .Result blocks the UI thread until the
                // scheduler is built.
                agendador = StdSchedulerFactory.GetDefaultScheduler().Result;
                agendador.Start();


                SplashUtility<Splash2>.SetStatusText("Conectando Xcontact server");
                SplashUtility<Splash2>.SetProgress(10);
                // Each step below reports to the splash first, so if a step throws, the splash
                // text shows where loading stopped before the catch closes it.
                ConectaOnline();

                SplashUtility<Splash2>.SetStatusText("Populando filas");
                SplashUtility<Splash2>.SetProgress(30);
                PopulateFilas();

                SplashUtility<Splash2>.SetStatusText("Obtendo ultimas ligações");
                SplashUtility<Splash2>.SetProgress(40);
                getLigacoes();

                SplashUtility<Splash2>.SetStatusText("Obtendo agendamentos");
                SplashUtility<Splash2>.SetProgress(45);
                getAgendamentos();

                SplashUtility<Splash2>.SetStatusText("Obtendo motivos de pausa");
                SplashUtility<Splash2>.SetProgress(50);
                getMotivosPausas();

                SplashUtility<Splash2>.SetStatusText("Obtendo classificacoes");
                SplashUtility<Splash2>.SetProgress(60);
                getClassificacoes();

                SplashUtility<Splash2>.SetStatusText("Obtendo status das filas");
                SplashUtility<Splash2>.SetProgress(80);
                sendQueueStatus();

                SplashUtility<Splash2>.SetStatusText("Status de filas OK");

                Ligacoes = new List<Ligacao>();
                popup = new LigacaoPopup(this);
                notificaPopUp = new Notificacao();

                ConfigurePhone();

                // The sliders run from 0 to 100. A phone volume outside that range makes the
                // TrackBar throw, which lands in the catch below and skips the rest of loading.
                spkVolume.Value = AbtoPhone.PlaybackVolume;
                micVolume.Value = AbtoPhone.RecordVolume;

                SplashUtility<Splash2>.SetStatusText("Fazendo preload da popup de chamdas");
                SplashUtility<Splash2>.SetProgress(95);


                SplashUtility<Splash2>.SetProgress(100);
                SplashUtility<Splash2>.Close();

            }
            catch (Exception ex)
            {
                Program.configuracoes.log.Error("Erro na Inicialização do programa: ", ex);
                Ligacoes = Ligacoes ?? new List<Ligacao>();
                popup = popup ?? new LigacaoPopup(this);
                notificaPopUp = notificaPopUp ?? new Notificacao();
                SplashUtility<Splash2>.Close();
            }
        }

        private void task()
        {
        }

        /// <summary>
        /// Closing needs an OK in the confirmation box. On OK, the scheduler is shut down and a
        /// queue logoff for the ticked queues is sent before the form goes away. Cancel keeps the
        /// window open.
        /// </summary>
        private void Principal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show(this, Textos.Sair_Texto, Textos.Sair_Titulo, MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning) == DialogResult.OK)
            {
                popup = null;
                agendador.Shutdown();
                LogoffAgente();

                e.Cancel = false;
            } else
                e.Cancel = true;
        }

        /// <summary>
        /// isHeld 1 marks the call "Em pausa" and anything else marks it "Ativa". HoldAllNotActive
        /// and OnClearedConnection compare against that exact "Em pausa" text.
        /// </summary>
        void OnHoldCall(int LineId, int isHeld)
        {
            try
            {
                Ligacao ligacao = getLigacaoByLineID(LineId);
                if (ligacao != null)
                {
                    ligacao.status = isHeld == 1 ? "Em pausa" : "Ativa";
                    AddOrUpdateLigacao(ligacao);
                }

                if (Ligacoes.Count > 1 && isHeld == 0)
                {
                    AbtoPhone.SetCurrentLine(LineId);
                    HoldAllNotActive(LineId);
                }

                UpdateUILigacoes();

                // The popup is refreshed only when the held call is known and the popup is open; a
                // minimized popup is brought back first so the change is seen.
                if (ligacao != null && popup.Visible)
                {
                    //Restaurar se estiver minimizado
                    if (popup.WindowState == FormWindowState.Minimized)
                    {
                        popup.WindowState = FormWindowState.Normal;
                    }

                    popup.UpdateUI(ligacao);
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no onHoldCall: ", e);
            }
        }

        /// <summary>
        /// Fires while an outgoing call rings at the far end. disca normally stored the record
        /// under the same connid already; if not, a new outgoing record starting now is built. The
        /// phone's reason text becomes the status shown.
        /// </summary>
        void OnRemoteAlerting(int ConnectionId, int responseCode, string reasonMsg)
        {
            try
            {
                Ligacao ligacao = getLigacaoByConnID(ConnectionId);
                if (ligacao == null)
                {
                    ligacao = new Ligacao();
                    ligacao.connid = ConnectionId;
                    ligacao.sentido = Ligacao.SAINTE;
                    ligacao.calldate = System.DateTime.Now;
                }
                ligacao.status = reasonMsg;

                AddOrUpdateLigacao(ligacao);
                UpdateUILigacoes();

                if (popup.Visible)
                {
                    //Restaurar se estiver minimizado
                    if (popup.WindowState == FormWindowState.Minimized)
                    {
                        popup.WindowState = FormWindowState.Normal;
                    }

                    popup.UpdateUI(ligacao);
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no onRemoteAlerting: ", e);
            }
        }

        /// <summary>
        /// Looks for a notify text with "Redirect" followed by "Connection: &lt;digits&gt;" and
        /// hangs up that connection. It takes the first run of digits inside the matched text, so
        /// "Redirect ... Connection: 3" gives HangUp(3).
        /// </summary>
        void OnPhoneNotify(string Msg)
        {
            Match redirect = Regex.Match(Msg, "Redirect.*Connection: \\d+");
            if (redirect.Success)
            {
                string connid = Regex.Match(redirect.Value, "\\d+").Value;
                AbtoPhone.HangUp(int.Parse(connid));
            }
        }

        void OnClearedConnection(int ConnectionId, int LineId)
        {
            try
            {
                // The record is read before removal because removeLigacaoByConnID drops it from
                // Ligacoes; the object is still updated and saved below.
                Ligacao Liga = getLigacaoByConnID(ConnectionId);

                //Remove a ligação da lista
                removeLigacaoByConnID(ConnectionId);
                try
                {
                    if (Liga != null)
                    {
                        Liga.status = Ligacao.FINALIZADA;
                        Liga.callend = System.DateTime.Now;
                        // An answered call has callstable at or after calldate. Example: ring
                        // 10:00:00, answered 10:00:12, cleared 10:03:12 gives espera 00:00:12,
                        // falando 00:03:00, total 00:03:12. A call never answered keeps an earlier
                        // callstable, so all of its time counts as wait. The hh format shows only
                        // the hours part, so days drop out.
                        if (Liga.callstable >= Liga.calldate)
                        {
                            Liga.espera = (Liga.callstable - Liga.calldate).ToString(@"hh\:mm\:ss");
                            Liga.falando = (DateTime.Now - Liga.callstable).ToString(@"hh\:mm\:ss");
                        }
                        else
                            Liga.espera = (DateTime.Now - Liga.calldate).ToString(@"hh\:mm\:ss");
                        Liga.duracao_total = (DateTime.Now - Liga.calldate).ToString(@"hh\:mm\:ss");

                        // The call is already out of Ligacoes at this point, so SaveLigacao goes
                        // past its replace-and-return loop and sends classification and history.
                        SaveLigacao(Liga);
                        if (Program.configuracoes.status_ligacao)
                        {
                            sendLigacaoStatus(Liga);
                        }
                    }
                }
                catch (Exception e){
                    Program.configuracoes.log.Error("Erro no onClearedConnection1: ", e);
                }
                if (simpleSound != null)
                {
                    simpleSound.Stop();
                    simpleSound = null;
                }
                waveOutDevice.Stop();
                // With one call left, its conference link is cleared, its line made current, and
                // it is taken off hold if it was waiting, so the agent is back on it.
                if (Ligacoes.Count == 1)
                {
                    Ligacao l = Ligacoes[0];
                    if (l.confline > 0)
                    {
                        l.confline = 0;
                        AddOrUpdateLigacao(l);
                    }
                    AbtoPhone.SetCurrentLine(l.lineid);

                    if (l != null && l.status.Equals("Em pausa"))
                    {
                        AbtoPhone.HoldRetrieveCall(l.lineid);
                    }
                }
                UpdateUILigacoes();
                // With no calls left, the panels are emptied and the display goes back to
                // status_real. Anything other than PAUSA or OFFLINE, OCUPADO included, shows as
                // ONLINE.
                if (Ligacoes.Count == 0)
                {
                    LimpaLigacoesTela();
                    if (status_real == User.PAUSA)
                    {
                        UpdateStatusAgente(User.PAUSA);
                    }
                    else if (status_real == User.OFFLINE)
                    {
                        UpdateStatusAgente(User.OFFLINE);
                    }
                    else
                    {
                        UpdateStatusAgente(User.ONLINE);
                    }
                }

                //Se o popup estiver aberto os detalhes serão preenchidos na tela
                if (Liga != null && popup.Visible)
                {
                    //Restaurar se estiver minimizado
                    if (popup.WindowState == FormWindowState.Minimized)
                    {
                        popup.WindowState = FormWindowState.Normal;
                    }

                    popup.UpdateUI(Liga);
                }

                //----------- AUTO PAUSA APOS ATENDIMENTO -------------------------------
                if (Program.configuracoes.autopausaatendimento &&
                    Liga != null &&
                    Liga.sentido.Equals(Ligacao.ENTRANTE) &&
                    agente.status_descricao != null &&
                    agente.status_descricao.Equals("Pausa"))
                {
                    Task.Delay(Program.configuracoes.tempoautopausa * 1000)
                        .ContinueWith(task =>
                        {
                            if (agente.status_descricao != null 
                                && Program.configuracoes.tempoautopausa > 0
                                && agente.status_descricao.Equals("Pausa"))
                            {
                                TiraPausaAgente();
                            }
                        });
                }

            }
            catch (Exception ex)
            {
                Program.configuracoes.log.Error("Erro no onClearedConnection: ", ex);
            }
        }

        /// <summary>
        /// Only a positive status plays the busy sound and shows a notice. The notice text is
        /// Ligacao_fim, then the code, then SIPResponse.getMsg for it; for example, status 486
        /// gives "...486 - " followed by that text.
        /// </summary>
        void OnClearedCall(string Msg, int status, int LineId)
        {
            waveOutDevice.Stop();

            if (status > 0)
            {
                simpleSound = new SoundPlayer("busy.wav");
                simpleSound.Play();
                //Se a chapada caiu antes de atender mostra msg
                string msgPopUp = Textos.Ligacao_fim + status.ToString() + " - " + SIPResponse.getMsg(status);

                notificaPopUp.UpdateMsg(msgPopUp);

                // A notice already on screen keeps its place and only gets the new text. Otherwise
                // it is placed flush against the bottom-right of the primary screen's working
                // area.
                if (!notificaPopUp.Visible)
                {
                    notificaPopUp.StartPosition = FormStartPosition.Manual;
                    notificaPopUp.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - notificaPopUp.Width), (Screen.PrimaryScreen.WorkingArea.Height - notificaPopUp.Height));
                    notificaPopUp.Show();
                }
            }
        }

        /// <summary>
        /// A connection the list does not know is taken as a new incoming call that is ringing; one
        /// already known (disca or OnIncomingCall made it) moves to "Conectando". The line id is
        /// always refreshed from the event.
        /// </summary>
        void OnEstablishedConnection(string AddrFrom, string AddrTo, int ConnectionId, int LineId)
        {
            waveOutDevice.Stop();

            try
            {
                Ligacao ligacao = getLigacaoByConnID(ConnectionId);
                if(ligacao == null){
                    ligacao = new Ligacao();
                    ligacao.lineid = LineId;
                    ligacao.connid = ConnectionId;
                    ligacao.calldate = System.DateTime.Now;
                    ligacao.status = "Tocando";
                    ligacao.sentido = Ligacao.ENTRANTE;
                }else
                    ligacao.status = "Conectando";

                if (ligacao.sentido != null && ligacao.sentido.Equals(Ligacao.ENTRANTE))
                {
                    if (AddrFrom.Contains("\""))
                    {
                        ligacao.nome = AddrFrom.Substring(AddrFrom.IndexOf("\"") + 1, AddrFrom.LastIndexOf("\"") - 1);
                    }

                    // The number is the text between the first ':' and the first '@'. Example:
                    // "\"Ana\" <sip:1234@host>" splits at '@' into "\"Ana\" <sip:1234", then at
                    // ':' into ["\"Ana\" <sip", "1234"], giving 1234.
                    if (AddrFrom.Contains("sip:"))
                    {
                        string[] parteDois = AddrFrom.Split('@');
                        string[] parteUm = parteDois[0].Split(':');
                        ligacao.numero = parteUm[1];
                    }
                }
                ligacao.lineid = LineId;
                AddOrUpdateLigacao(ligacao);
                UpdateUILigacoes();

                // The popup setting "Nao" turns the popup off and "Top" keeps it above other
                // windows. An open popup saves its current content before being cleared for this
                // call; a closed one is cleared, filled and shown owned by this form.
                if (!Program.configuracoes.popup.Equals("Nao"))
                {
                    if (Program.configuracoes.popup.Equals("Top"))
                    {
                        popup.TopMost = true;
                    }
                    if (popup.Visible)
                    {
                        if (popup.WindowState == FormWindowState.Minimized)
                        {
                            popup.WindowState = FormWindowState.Normal;
                        }
                        popup.Save();
                        popup.Limpa();
                        popup.UpdateUI(ligacao);
                    }
                    else
                    {
                        popup.Limpa();
                        popup.UpdateUI(ligacao);
                        popup.Show(this);
                    }
                }



            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no OnEstableConnection: ", e);
            }


        }

        void OnIncomingCall(string AddrFrom, int LineId)
        {
            try
            {
                // Ligacoes.Count is taken before this call is added, so 0 means it is the first
                // call. Any error reading the "ativatoque" setting is only logged, and call
                // handling goes on below.
                if (configX["Configuracoes"]["ativatoque"].IntValue == 1 && Ligacoes.Count <= 1)
                {
                    waveOutDevice.Play();
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no OnIncommingCall, ativatoque: ", e);
            }

            try
            {
                // An incoming call is first looked up by line. A new record gets the line number
                // as its connid too, and the ring time is taken now.
                Ligacao ligacao = getLigacaoByLineID(LineId);
                if (ligacao == null)
                {
                    ligacao = new Ligacao();
                    ligacao.calldate = System.DateTime.Now;
                    ligacao.lineid = LineId;
                    ligacao.connid = LineId;
                }
                ligacao.status = "Tocando";
                ligacao.sentido = Ligacao.ENTRANTE;
                // The server's request headers X-UNIQUE-ID and X-Fila give the call its id and
                // queue. callid is what later ties the call to its history entry and to any
                // schedule made from it.
                ligacao.callid = AbtoPhone.GetSIPHeaderValue("X-UNIQUE-ID");
                ligacao.fila = AbtoPhone.GetSIPHeaderValue("X-Fila");

                //-------- CAMPOS ADICIONAIS -------------
                if (Program.configuracoes.CamposIntegracao != null)
                {
                    Dictionary<string, string> adci = new Dictionary<string, string>();
                    foreach (var item in Program.configuracoes.CamposIntegracao)
                    {
                        try
                        {
                            string valor = Uri.UnescapeDataString(AbtoPhone.GetSIPHeaderValue(item));
                            adci.Add(item, valor);
                        }
                        catch (ArgumentException Ae){}
                    }

                    ligacao.adcionais = adci;
                }
                //-------- POPUP EXE DE INTEGRAÇÃO AUTOMATICA! ---------
                if (Program.configuracoes.popup_extra_exe != null && Program.configuracoes.popup_extra_exe_auto)
                {
                    OpenExeExterno(ligacao);
                }

                if (AddrFrom != null && AddrFrom.Contains("\""))
                {
                    ligacao.nome = AddrFrom.Substring(AddrFrom.IndexOf("\"") + 1, AddrFrom.LastIndexOf("\"") - 1);
                }
                // Without "sip:", the whole AddrFrom string is kept as the number.
                if (AddrFrom != null && AddrFrom.Contains("sip:"))
                {
                    string[] parteDois = AddrFrom.Split('@');
                    string[] parteUm = parteDois[0].Split(':');
                    ligacao.numero = parteUm[1];

                }
                else if (AddrFrom != null)
                {
                    ligacao.numero = AddrFrom;
                }

                
                AddOrUpdateLigacao(ligacao);
                UpdateUILigacoes();
                // The first call becomes the current line and, with auto-answer on, plays its
                // sound and is answered at once. A further call only plays the call-waiting sound,
                // kept in simpleSound so it can be stopped when a call is established or cleared.
                if (Ligacoes.Count == 1)
                {
                    AbtoPhone.SetCurrentLine(LineId);
                    if (autoatendimento)
                    {
                        var soundPlayer = new SoundPlayer("autoatendimento.wav");
                        soundPlayer.Play();
                        AbtoPhone.AnswerCall();
                    }
                }
                else
                {
                    simpleSound = new SoundPlayer("callwating.wav");
                    simpleSound.Play();
                        
                }

                

                // While minimized, a balloon is shown for 30 seconds instead of the popup. The
                // click handler is removed before being added so repeated calls leave it attached
                // once, and a click answers the current call.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    notifyIcon1.BalloonTipTitle = "Nova ligação!";
                    notifyIcon1.BalloonTipClicked -= notifyIcon1_BalloonTipClicked;
                    notifyIcon1.BalloonTipClicked += notifyIcon1_BalloonTipClicked;
                    notifyIcon1.BalloonTipText = ligacao.nome.Length > 0 ? "Ligação de " + ligacao.nome + " (" + ligacao.numero + ")" : "Ligação de " + ligacao.numero;
                    notifyIcon1.BalloonTipText = notifyIcon1.BalloonTipText + Environment.NewLine + Environment.NewLine + "Clique para atender.";
                    notifyIcon1.ShowBalloonTip(30000);
                }
                else if(Program.configuracoes.popup != null && 
                    Program.configuracoes.popup.Length > 0 &&
                    !Program.configuracoes.popup.Equals("Nao"))
                {

                    if (Program.configuracoes.popup.Equals("Top"))
                    {
                        popup.TopMost = true;
                    }

                    if (popup.Visible)
                    {
                        if (popup.WindowState == FormWindowState.Minimized)
                        {
                            popup.WindowState = FormWindowState.Normal;
                        }
                        popup.Save();
                        popup.Limpa();
                        popup.UpdateUI(ligacao);
                    }
                    else
                    {
                        popup.Limpa();
                        popup.UpdateUI(ligacao);
                        popup.Show(this);
                    }
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no OnIncommingCall: ", e);
            }
        }

        public void OpenExeExterno(Ligacao ligacao)
        {
            string aux_pars = Program.configuracoes.popup_extra_exe_par;
            bool abreUrl = Program.configuracoes.popup_extra_exe.Contains("iexplore.exe");
            Process scriptProc = new Process();
            scriptProc.StartInfo.FileName = Program.configuracoes.popup_extra_exe;
            if (aux_pars != null && aux_pars.Length > 0)
            {
                //-------- CAMPOS ADICIONAIS -------------
                if (ligacao.adcionais != null)
                {
                    foreach (var item in ligacao.adcionais)
                    {
                        if (aux_pars.Contains(item.Key))
                        {
                            string valor = item.Value.Trim();
                            valor = abreUrl ? Uri.EscapeDataString(valor) : QuoteArgument(valor);
                            aux_pars = aux_pars.Replace(item.Key, valor);
                        }
                    }
                }

                Program.configuracoes.log.Info("Chamou exe: " + Program.configuracoes.popup_extra_exe + aux_pars);
                scriptProc.StartInfo.Arguments = aux_pars;
            }
            else
            {
                Program.configuracoes.log.Info("Chamou exe sem parametro: " + Program.configuracoes.popup_extra_exe);
            }
            scriptProc.StartInfo.UseShellExecute = false;

            //Como será a janela ?
            if (Program.configuracoes.popup_extra_exe_janela != null && Program.configuracoes.popup_extra_exe_janela.Length > 0)
            {
                if (Program.configuracoes.popup_extra_exe_janela.Equals("Hidden"))
                {
                    scriptProc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                }
                if (Program.configuracoes.popup_extra_exe_janela.Equals("Maximized"))
                {
                    scriptProc.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                }
                if (Program.configuracoes.popup_extra_exe_janela.Equals("Minimized"))
                {
                    scriptProc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                }
                if (Program.configuracoes.popup_extra_exe_janela.Equals("Normal"))
                {
                    scriptProc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                }
            } else
                scriptProc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

            // For iexplore.exe, the built argument string itself is started through the shell, so
            // the URL opens in the system handler and scriptProc is never run. Process.Start
            // returns null when no new process is created, hence the ?. before Dispose.
            if (abreUrl)
            {
                Program.configuracoes.log.Info("Chamou URL " + aux_pars + " DIRETA pois iexplore.exe foi definido");
                System.Diagnostics.Process.Start(aux_pars)?.Dispose();
            }
            else
            {
                scriptProc.Start();
            }
            // Dispose only releases this Process object; a program it started keeps running.
            scriptProc.Dispose();
        }

        /// <summary>
        /// Quotes one value using the Windows command-line rules: backslashes are literal unless
        /// they precede a quote. A value that is empty or has no space, tab, newline, vertical tab
        /// or quote is returned as it is. Example: C:\x y becomes "C:\x y", since the backslash is
        /// followed by x and stays single.
        /// </summary>
        private static string QuoteArgument(string valor)
        {
            if (valor.Length == 0 || valor.IndexOfAny(new[] { ' ', '\t', '\n', '\v', '"' }) < 0)
            {
                return valor;
            }
            var sb = new System.Text.StringBuilder("\"");
            int barras = 0;
            foreach (char ch in valor)
            {
                if (ch == '\\')
                {
                    barras++;
                    continue;
                }
                if (ch == '"')
                {
                    // Backslashes right before a quote are doubled, and one more is added to
                    // escape the quote itself. Example: say "hi" becomes "say \"hi\"", and a\"
                    // becomes "a\\\"".
                    sb.Append('\\', barras * 2 + 1);
                }
                else
                {
                    sb.Append('\\', barras);
                }
                barras = 0;
                sb.Append(ch);
            }
            // Backslashes at the very end are doubled so the closing quote is not escaped.
            // Example: a b\ becomes "a b\\".
            sb.Append('\\', barras * 2);
            sb.Append('"');
            return sb.ToString();
        }


        void OnEstablishedCall(string Msg, int LineId)
        {
            try
            {
                // The display turns OCUPADO, while status_real is left alone, so the status held
                // before the call can be restored when it clears.
                UpdateStatusAgente(User.OCUPADO);
                
                if (simpleSound != null)
                {
                    simpleSound.Stop();
                    simpleSound = null;
                }

                waveOutDevice.Stop();
                // Answering with other calls present puts those on hold, so only the answered line
                // is live.
                if (Ligacoes.Count > 1)
                {
                    HoldAllNotActive(LineId);
                }

                Ligacao ligacao = getLigacaoByLineID(LineId);
                if(ligacao != null){
                    ligacao.status = "Atendida";
                    ligacao.callstable = System.DateTime.Now;
                    // The wait runs from ring to answer. Example: calldate 10:00:00 and answered
                    // 10:00:07 give espera 00:00:07, and callstable is set to the answer time that
                    // OnClearedConnection later uses for falando.
                    ligacao.espera = (DateTime.Now - ligacao.calldate).ToString(@"hh\:mm\:ss");

                    AddOrUpdateLigacao(ligacao);

                    //----------- AUTOPAUSA APOS ATENDIMENTO -------------------------------
                    if (Program.configuracoes.autopausaatendimento &&
                        ligacao.sentido.Equals(Ligacao.ENTRANTE) &&
                        agente.status_descricao != null &&
                        agente.status_descricao.Equals("Pausa"))
                    {
                        // setAutoPausa sends a pause with no reason. Xonline_EventoAgentePausa
                        // then sets the status text to "Pausa", which the auto-unpause in
                        // OnClearedConnection checks for.
                        setAutoPausa();
                    }
                }


                AbtoPhone.SetCurrentLine(LineId);

                UpdateUILigacoes();

                if (popup.Visible)
                {
                    //Restaurar se estiver minimizado
                    if (popup.WindowState == FormWindowState.Minimized)
                    {
                        popup.WindowState = FormWindowState.Normal;
                    }

                    popup.UpdateUI(ligacao);
                }

            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no OnEstableCall: ", e);
            }
        }

        void OnLineSwiched(int LineId)
        {
            // Only the line id is recorded; getLigacaoAtiva and disca read it later.
            m_curLineId = LineId;
        }

        void OnInitialized(string Msg)
        {
        }

        void OnPlayFinished(string Msg)
        {
        }

        void OnUnRegistered(string Msg)
        {
        }

        /// <summary>
        /// A success text triggers the queue login for the ticked queues. Any other text is shown
        /// in a message box, raised on the UI thread because this event may come from elsewhere.
        /// </summary>
        void OnRegistered(string Msg)
        {
            if (Msg.Contains("Registration success"))
            {
                LoginAgente();
            } else
            {
                InvokeGUIThread(() =>
                {
                    MessageBox.Show(this, Msg, "Falha no registro do ramal", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                });
            }
        }

        void OnVolumeUpdated(int IsMicrophone, int level)
        {
            try
            {
                // IsMicrophone 0 feeds the speaker meter and any other value feeds the microphone
                // meter. A level beyond the bar's 0 to 30000 range throws and is only logged.
                if (IsMicrophone == 0)
                {
                    spkVolumeBar.Value = level;
                }
                else
                {
                    micVolumeBar.Value = level;
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no OnVolumeUpdated: ", e);
            }
        }


        /// <summary>
        /// Answering goes by line id, while Desligar and TransferConnection below go by connid, so
        /// both ids must be kept right in each record.
        /// </summary>
        public void Atender(Ligacao l)
        {
            try
            {
                AbtoPhone.AnswerCallLine(l.lineid);
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no atender uma ligação: ", e);
            }
        }

        public void Desligar(Ligacao l)
        {
            try
            {
                AbtoPhone.HangUp(l.connid);
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no desligar uma ligação: ", e);
            }
        }

        public void HoldRetrieveCall(Ligacao l)
        {
            try
            {
                AbtoPhone.HoldRetrieveCall(l.lineid);
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no HoldRetrieveCall: ", e);
            }
        }

        /// <summary>
        /// The call that started earlier is always passed first. Example: l1 rang at 10:00 and l2
        /// at 10:05, so the call is AttendedTransferCallLine(l1.lineid, l2.lineid) whichever order
        /// they arrive in.
        /// </summary>
        public void AttendedTransferCallLine(Ligacao l1, Ligacao l2)
        {
            try
            {
                if (l1.calldate < l2.calldate)
                {
                    AbtoPhone.AttendedTransferCallLine(l1.lineid, l2.lineid);
                }
                else
                {
                    AbtoPhone.AttendedTransferCallLine(l2.lineid, l1.lineid);
                }
                    
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no AttendedTransferCallLine: ", e);
            }
        }

        /// <summary>
        /// Sends the connection to the destination text as given; no check is made on destino here.
        /// </summary>
        public void TransferConnection(Ligacao l, string destino)
        {
            try
            {
                AbtoPhone.TransferConnection(l.connid, destino);
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no TransferCall: ", e);
            }
        }

        public void SendTone(string texto)
        {
            try
            {
                AbtoPhone.SendTone(texto);
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no SendTone: ", e);
            }
        }

        #region MANIPULACAO_DE_LIGAÇÕES

        /// <summary>
        /// Each call gets its own panel, appended as a new auto-sized row of tbAtivas. The panels
        /// are matched to calls by connid in UpdateUILigacoes, not by control name.
        /// </summary>
        private void CallAddDisplay(Ligacao l)
        {
            try
            {
                LigacaoMiniPanel ligacaoDisplay = new LigacaoMiniPanel(l, this);
                ligacaoDisplay.UpdateUI();

                ligacaoDisplay.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                ligacaoDisplay.Location = new System.Drawing.Point(0, 0);
                ligacaoDisplay.Margin = new Padding(0, 0, 0, 0);
                ligacaoDisplay.Name = "ligacaoMiniPanel";
                ligacaoDisplay.Size = new Size(200, 28);
                tbAtivas.Controls.Add(ligacaoDisplay);

                tbAtivas.RowCount++;
                tbAtivas.RowStyles.Add(new RowStyle());
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no CallAddDisplay: ", e);
            }
        }

        /// <summary>
        /// Brings the panels in line with Ligacoes in two passes. First, each call updates the
        /// panel with its connid or gets a new one; then any panel whose connid is gone is removed
        /// and disposed. Example: calls {5, 7} and panels {5, 9}: panel 5 is refreshed, 7 is added
        /// and 9 is removed.
        /// </summary>
        private void UpdateUILigacoes()
        {
            
            try
            {
                if (Ligacoes.Count > 0)
                {
                    foreach(Ligacao l in Ligacoes)
                    {
                        bool encontrada = false;
                        if (tbAtivas.Controls.Count > 0)
                        {
                            foreach (Control c in tbAtivas.Controls)
                            {
                                if (c.GetType() == typeof(LigacaoMiniPanel))
                                {

                                    LigacaoMiniPanel ligacaoDisplay = (LigacaoMiniPanel)c;
                                    if (ligacaoDisplay.getLigacao().connid == l.connid)
                                    {
                                        encontrada = true;
                                        ligacaoDisplay.setLigacao(l);
                                        ligacaoDisplay.UpdateUI();
                                    }
                                }
                            }
                        }
                        if (!encontrada)
                        {
                            this.CallAddDisplay(l);
                        }
                    }
                }

                if (tbAtivas.Controls.Count > 0)
                {
                    foreach(Control c in tbAtivas.Controls){
                        bool encontrada = false;
                        if (c.GetType() == typeof(LigacaoMiniPanel))
                        {
                            LigacaoMiniPanel ligacaoDisplay = (LigacaoMiniPanel)c;
                            foreach (Ligacao l in Ligacoes)
                            {
                                if (ligacaoDisplay.getLigacao().connid == l.connid)
                                {
                                    encontrada = true;
                                }
                            }

                            if (!encontrada)
                            {
                                tbAtivas.Controls.Remove(ligacaoDisplay);
                                ligacaoDisplay.Dispose();
                            }
                        }
                    }
                    
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no UpdateUILigacoes: ", e);
            }
        }

        /// <summary>
        /// Holds every call on another line that does not already show "Em pausa". The loop stops
        /// at the first call that is in a conference (confline above 0).
        /// </summary>
        private void HoldAllNotActive(int LineIdActive)
        {
            try
            {
                if (Ligacoes.Count > 1)
                {
                    foreach (Ligacao l in Ligacoes)
                    {
                        if (l.confline > 0)
                        {
                            break;
                        }

                        if (l.lineid != LineIdActive &&
                        l != null &&
                        !l.status.Equals("Em pausa"))
                        {
                            // HoldRetrieveCall toggles: the same call resumes a held call in
                            // OnClearedConnection. So a call already "Em pausa" is skipped, or it
                            // would be taken off hold.
                            AbtoPhone.HoldRetrieveCall(l.lineid);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no HoldAllNotActive: ", e);
            }
        }

        /// <summary>
        /// Returns the first call on that line, or null. Conference members share their host's line
        /// id, so the first one in the list wins.
        /// </summary>
        private Ligacao getLigacaoByLineID(int lineid)
        {
            foreach (Ligacao l in Ligacoes)
            {
                if (l.lineid == lineid)
                {
                    return l;
                }
            }
            return null;
        }

        private Ligacao getLigacaoByConnID(int connid)
        {
            foreach (Ligacao l in Ligacoes)
            {
                if (l.connid == connid)
                {
                    return l;
                }
            }
            return null;
        }

        private Ligacao getLigacaoAtiva()
        {
            return getLigacaoByLineID(m_curLineId);
        }

        /// <summary>
        /// Stamps total time, talk time if answered, and end time, then takes the record out of
        /// Ligacoes. OnClearedConnection recomputes these fields from the same clock right after.
        /// </summary>
        private void removeLigacaoByConnID(int connid){
            try
            {
                for (int i1 = 0; i1 < Ligacoes.Count; i1++)
                {
                    Ligacao l = Ligacoes[i1];
                    if (l.connid == connid)
                    {
                        l.duracao_total = (DateTime.Now - l.calldate).ToString(@"hh\:mm\:ss");
                        if (l.callstable >= l.calldate)
                        {
                            l.falando = (DateTime.Now - l.callstable).ToString(@"hh\:mm\:ss");
                        }
                        l.callend = DateTime.Now;
                        Ligacoes.RemoveAt(i1);
                    }

                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no removeLigacaoByConnID: ", e);
            }
        }


        public void AddLigacaoConferencia(Ligacao membro)
        {
            try
            {
                Ligacao activa = getLigacaoAtiva();
                AbtoPhone.HoldRetrieveCall(activa.lineid);
                AbtoPhone.JoinToCurrentCall(membro.lineid);
                AbtoPhone.HoldRetrieveCall(activa.lineid);

                activa.confline = activa.lineid;
                membro.confline = activa.confline;
                membro.lineid = activa.lineid;

                AddOrUpdateLigacao(activa);
                AddOrUpdateLigacao(membro);

                UpdateUILigacoes();
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no addLigacaoConferencia: ", e);
            }
        }

        /// <summary>
        /// When status reporting is on, the status is sent before the list is touched, so every add
        /// or update also reaches the server. The match is by connid: a hit is replaced in place
        /// and a miss is appended. Null is returned only if an exception occurs.
        /// </summary>
        private Ligacao AddOrUpdateLigacao(Ligacao l)
        {
            
            if(Program.configuracoes.status_ligacao){
                sendLigacaoStatus(l);  
            }
            try
            {
                if (Ligacoes.Count == 0)
                {
                    Ligacoes.Add(l);
                    return l;
                }

                for (int i1 = 0; i1 < Ligacoes.Count; i1++)
                {
                    Ligacao l1 = Ligacoes[i1];
                    if (l.connid == l1.connid)
                    {
                        Ligacoes[i1] = l;
                        return l;
                    }
                }

                Ligacoes.Add(l);
                return l;
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no AddOrUpdateLigacao: ", e);
                return null;
            }
        }

        private void LimpaLigacoesTela()
        {
            try
            {
                tbAtivas.Controls.Clear();
                tbAtivas.RowStyles.Clear();
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no LimpaLigacoes: ", e);
            }
        }

        /// <summary>
        /// X-Callid is set to a new GUID before StartCall2 so the outgoing request carries the same
        /// id the local record stores as callid. An empty number does nothing.
        /// </summary>
        public void disca(string numero)
        {
            try
            {
                //Primeira ligação
                if (Ligacoes.Count == 0)
                {
                    if (numero.Length == 0) return;

                    string guid = System.Guid.NewGuid().ToString();
                    AbtoPhone.SetSIPHeaderValue("X-Callid", guid);
                    int connid = AbtoPhone.StartCall2(numero);

                    Ligacao l = new Ligacao();
                    l.connid = connid;
                    l.sentido = Ligacao.SAINTE;
                    l.numero = numero;
                    l.calldate = System.DateTime.Now;
                    l.callid = guid;
                    l.nome = "";
                    AddOrUpdateLigacao(l);

                }
                else
                { //Ja existe uma ligação sendo atendida, colocar em espera antes!!!
                    if (numero.Length == 0) return;
                    foreach (var ligasHold in Ligacoes)
                    {
                        AbtoPhone.HoldRetrieveCall(ligasHold.lineid);
                    }
                    m_curLineId++;

                    string guid = System.Guid.NewGuid().ToString();
                    AbtoPhone.SetSIPHeaderValue("X-Callid", guid);
                    int connid = AbtoPhone.StartCall2(numero);
                    AbtoPhone.SetCurrentLine(m_curLineId);

                    Ligacao l = new Ligacao();
                    l.callid = guid;
                    l.nome = "";
                    l.connid = connid;
                    l.lineid = m_curLineId;
                    l.sentido = Ligacao.SAINTE;
                    l.status = "Trying";
                    l.numero = numero;
                    l.calldate = System.DateTime.Now;

                    AddOrUpdateLigacao(l);


                }

            }catch(Exception e){
                Program.configuracoes.log.Error("Erro no Disca: ", e);
            }
        }


        

        #endregion

        #region REQUESTS

        private void getClassificacoes()
        {
            try
            {
                RestClient cliente = new RestClient("http://" + Program.configuracoes.servidor_api + "/xcontact-rest");
                var pedido = new RestRequest("classificacoes_filas", Method.POST);
                pedido.RequestFormat = DataFormat.Json;

                List<string> filas = new List<string>();
                foreach (var f in agente.filas)
                {
                    filas.Add(f.fila);
                }
                // The body is {"filas": [...]} with the names of every queue of the agent, ticked
                // or not.
                pedido.AddBody(new
                {
                    filas = filas.ToArray()
                });

                IRestResponse resposta = cliente.Execute(pedido);
                var deserializer = new JsonDeserializer();

                // The server answers either an error object with "erro" and "msg" or the data
                // itself. A list body fails the dictionary read, or lacks those keys, which throws
                // into the catch, where the real payload is read. If that second read fails too,
                // the outer catch logs it.
                try
                {
                    var respostaErro = deserializer.Deserialize<Dictionary<string, string>>(resposta);
                    String erro = respostaErro["erro"];
                    String strmsg = respostaErro["msg"];
                    Program.configuracoes.log.Error("Erro no getClassificacoes: " + erro + " - " + strmsg);
                }
                catch
                {
                    classificacoes = deserializer.Deserialize<List<Classificacao>>(resposta);
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no getClassificacoes", e);
            }
        }

        /// <summary>
        /// Returns null on an error object or any exception, and the list on success, so callers
        /// must check for null.
        /// </summary>
        public List<Classificacao> getSubClassificacoes(long IDCla)
        {
            try
            {
                RestClient cliente = new RestClient("http://" + Program.configuracoes.servidor_api + "/xcontact-rest");
                var pedido = new RestRequest("subclassificacoes_porcla", Method.POST);
                pedido.RequestFormat = DataFormat.Json;

                pedido.AddBody(new
                {
                    cla_id = IDCla
                });

                IRestResponse resposta = cliente.Execute(pedido);
                var deserializer = new JsonDeserializer();

                try
                {
                    var respostaErro = deserializer.Deserialize<Dictionary<string, string>>(resposta);
                    String erro = respostaErro["erro"];
                    String strmsg = respostaErro["msg"];
                    return null;
                }
                catch
                {
                    return deserializer.Deserialize<List<Classificacao>>(resposta);
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no getSubClassificacoes", e);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the pause submenu from the statuses whose comando is "Pausa" and that are
        /// editavel. The old items are cleared only after a good list arrives, so an error answer
        /// keeps the menu as it was.
        /// </summary>
        private void getMotivosPausas()
        {
            try
            {
                RestClient cliente = new RestClient("http://" + Program.configuracoes.servidor_api + "/xcontact-rest");
                var pedido = new RestRequest("agentes_status_filas", Method.POST);
                pedido.RequestFormat = DataFormat.Json;

                List<string> filas = new List<string>();
                foreach (var f in agente.filas)
                {
                    filas.Add(f.fila);
                }
                pedido.AddBody(new {
                    filas = filas.ToArray()
                });

                pedido.RequestFormat = DataFormat.Json;
                IRestResponse resposta = cliente.Execute(pedido);
                var deserializer = new JsonDeserializer();
                try
                {
                    var respostaErro = deserializer.Deserialize<Dictionary<string, string>>(resposta);
                    String erro = respostaErro["erro"];
                    String strmsg = respostaErro["msg"];
                }
                catch
                {
                    List<AgentesStatus> pausa = deserializer.Deserialize<List<AgentesStatus>>(resposta);
                    MenuPausa.DropDownItems.Clear();
                    foreach (var st in pausa)
                    {
                        if (st.comando.Equals("Pausa"))
                        {
                            if (st.editavel)
                            {
                                ToolStripMenuItem item = new ToolStripMenuItem();
                                item.Text = st.nome;
                                item.BackColor = Color.White;
                                item.Size = new Size(127, 22);
                                item.ToolTipText =
                                    "Você entrará em pausa em todas as filas selecionadas com esse motivo.";
                                // The foreach variable is new on each pass, so each item keeps its
                                // own id and name for PausaClick.
                                item.Click += (sender, e) => { PausaClick(st.id, st.nome); };
                                MenuPausa.DropDownItems.Add(item);
                            }
                        }
                    }
                }
            }
            catch(Exception e){
                Program.configuracoes.log.Error("Erro no getMotivosPausas: ", e);
            }
        }

        /// <summary>
        /// Records the chosen pause id for the agent over REST. The answer is read but not used.
        /// </summary>
        public void sendMotivoPausa(long id_pausa)
        {
            try
            {
                RestClient cliente = new RestClient("http://" + Program.configuracoes.servidor_api + "/xcontact-rest");
                var pedido = new RestRequest("agentes", Method.POST);
                pedido.RequestFormat = DataFormat.Json;
                pedido.AddBody(new
                {
                    agente_id = agente.id,
                    status_id = id_pausa
                });

                IRestResponse resposta = cliente.Execute(pedido);
                var deserializer = new JsonDeserializer();

                try
                {
                    var respostaErro = deserializer.Deserialize<Dictionary<string, string>>(resposta);
                    String erro = respostaErro["erro"];
                    String strmsg = respostaErro["msg"];
                }
                catch
                {
                    var ok = deserializer.Deserialize<Dictionary<string, string>>(resposta);
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no sendMotivoDePausa", e);
            }

        }

        /// <summary>
        /// Asks the version-2 API on port 8001, with the APIKEY as bearer token, for the agent's
        /// latest 15 calls, newest first. Its data field carries a JSON string that Newtonsoft
        /// reads as a list.
        /// </summary>
        private void getLigacoesV2()
        {
            try
            {
                RestClient cliente = new RestClient("http://" + Program.configuracoes.servidor_api +":8001/api/v2");
                var pedido = new RestRequest("filas/ligacoes", Method.GET);
                pedido.AddHeader("Authorization", "Bearer " + Program.configuracoes.APIKEY);
                pedido.AddParameter("max", 15);
                pedido.AddParameter("order", "[{\"campo\":\"calldate\",\"ordem\":\"DESC\"}]");
                pedido.AddParameter("agentes", "[\"" + Program.configuracoes.user.fullname + "\"]");

                IRestResponse resposta = cliente.Execute(pedido);
                if (resposta.StatusCode == HttpStatusCode.OK)
                {
                    JsonDeserializer deserializer = new JsonDeserializer();

                    try
                    {
                        RespostaApiv2 resp = deserializer.Deserialize<RespostaApiv2>(resposta);
                        if (resp.error)
                        {
                            Program.configuracoes.log.Error("Erro ao Buscar ligações na APIv2, ERRO1: " + resp.message);
                        }
                        else
                        {
                            List<LigacaoApiV2> ligsApiV2 = JsonConvert.DeserializeObject<List<LigacaoApiV2>>(resp.dados);
                            List<Ligacao> ligs = new List<Ligacao>();
                            foreach (LigacaoApiV2 l in ligsApiV2)
                            {
                                Ligacao l_temp = new Ligacao();
                                TimeSpan duration = TimeSpan.Parse(l.duracao);
                                TimeSpan delay = TimeSpan.Parse(l.espera);

                                l_temp.calldate = l.calldate;
                                l_temp.callid = l.callid;
                                l_temp.classificacao = l.classificacao;
                                l_temp.id_classificacao = l.id_classificacao != null ? (long)l.id_classificacao : 0;
                                l_temp.id_subclassificacao = l.id_subclassificacao != null ? (long)l.id_subclassificacao : 0;
                                l_temp.obs = l.observacao;
                                l_temp.protocolo = l.protocolo;
                                l_temp.sentido = l.sentido == LigacaoApiV2.ENTRANTE ? Ligacao.ENTRANTE : Ligacao.SAINTE;
                                l_temp.status = Ligacao.FINALIZADA;
                                l_temp.numero = l.numero;

                                l_temp.classificada_server = l.id_classificacao != null && l.id_classificacao > 0; //already has a classification
                                l_temp.falando = l.duracao;
                                l_temp.espera = l.espera;
                                // callstable is set only for calls with talk time. callend is
                                // calldate plus wait plus talk. Example: 09:00:00 with espera
                                // 00:00:20 and duracao 00:02:00 gives callstable 09:00:20 and
                                // callend 09:02:20.
                                if(!l.duracao.Equals("00:00:00"))
                                    l_temp.callstable = l.calldate + delay;
                                l_temp.callend = l.calldate + delay + duration;


                                ligs.Add(l_temp);
                            }

                            // The list came newest first, and updatehistorico appends, so it is
                            // reversed to add the oldest first.
                            ligs.Reverse();
                            foreach (Ligacao l in ligs)
                            {
                                updatehistorico(l);
                            }

                        }


                    }
                    catch (Exception e)
                    {
                        Program.configuracoes.log.Error("Erro ao Buscar ligações na APIv2, ERRO2: " + e.Message);
                    }
                        
                }
                else
                {
                    Program.configuracoes.log.Error("Erro ao Buscar ligações na APIv2, ERRO3: " + resposta.Content);
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro ao Buscar ligações na APIv2, ERRO4: " + e.Message);
            }
        }

        /// <summary>
        /// Asks for the agent's last calls by name, extension number and extension. Each record is
        /// fixed up in its own try, so one bad record is logged and the rest still reach the
        /// history.
        /// </summary>
        private void getLigacoes()
        {
            try
            {
                RestClient cliente = new RestClient("http://" + Program.configuracoes.servidor_api + "/xcontact-rest");
                var pedido = new RestRequest("agenteligacoes", Method.POST);
                pedido.RequestFormat = DataFormat.Json;
                pedido.AddBody(new
                {
                    agentenome = Program.configuracoes.user.fullname,
                    agenteramalnumero = Program.configuracoes.user.ramalnumero(),
                    agenteramalterminal = Program.configuracoes.user.ramal
                });

                IRestResponse resposta = cliente.Execute(pedido);
                var deserializer = new JsonDeserializer();

                try
                {
                    var respostaErro = deserializer.Deserialize<Dictionary<string, string>>(resposta);
                    String erro = respostaErro["erro"];
                    String strmsg = respostaErro["msg"];
                }
                catch
                {
                    List<Ligacao> dttemp = deserializer.Deserialize<List<Ligacao>>(resposta);
                    foreach (var l in dttemp)
                     {

                        try
                        {
                            TimeSpan falando = TimeSpan.Parse(l.falando);
                            TimeSpan espera = TimeSpan.Parse(l.espera);
                            // Same timing rule as the version-2 path. The shown number is the
                            // destination for outgoing calls and the origin for the rest, and a
                            // classification id above 0 marks the call as already classified on
                            // the server.
                            l.callend = l.calldate + espera + falando;
                            if (!l.falando.Equals("00:00:00"))
                                l.callstable = l.calldate + espera;

                            if (l.sentido.Equals(Ligacao.SAINTE)) l.numero = l.destino; else l.numero = l.origem;
                            if (l.id_classificacao > 0) l.classificada_server = true;
                            updatehistorico(l);
                        }
                        catch (Exception e)
                        {
                            Program.configuracoes.log.Error("Erro no getLigacoes: ", e);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no getLigacoes: ", e);
            }
        }

        #endregion

        #region AGENDAMENTO

        /// <summary>
        /// A schedule whose uid already has a panel updates that panel on the UI thread; otherwise
        /// a new row is appended. Either way its Quartz job is rebuilt afterwards.
        /// </summary>
        private void AddAgendamento(Agendamento ag)
        {

                bool encontrado = false;
                foreach (Control c in tbAgendamentos.Controls)
                {
                    if (c.GetType() == typeof(AgendamentoList))
                    {

                        AgendamentoList agendamentoDisplay = (AgendamentoList)c;
                        if (agendamentoDisplay.agendamento != null && agendamentoDisplay.agendamento.uid.Equals(ag.uid))
                        {
                            encontrado = true;
                            InvokeGUIThread(() =>
                            {
                                agendamentoDisplay.agendamento = ag;
                                agendamentoDisplay.UpdateUI();
                            });
                            AddAgendamentoJOB(ag);
                        }
                    }
                }

                if (!encontrado)
                {
                    AgendamentoList agendamentoDisplay = new AgendamentoList(this, ag);
                    agendamentoDisplay.UpdateUI();

                    agendamentoDisplay.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    agendamentoDisplay.Location = new System.Drawing.Point(0, 0);
                    agendamentoDisplay.Margin = new Padding(0, 0, 0, 0);
                    agendamentoDisplay.Size = new Size(125, 28);
                    tbAgendamentos.Controls.Add(agendamentoDisplay);

                    tbAgendamentos.RowCount++;
                    tbAgendamentos.RowStyles.Add(new RowStyle());
                }

            


            try
            {
                AddAgendamentoJOB(ag);
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no AddAgendamentoJOB: ", e);
            }

        }

        /// <summary>
        /// Jobs are keyed by (uid, "agendamentos"). An existing one is deleted first, so saving a
        /// schedule again replaces its job. The trigger has only a start time, set to data_inicial,
        /// and no repeat.
        /// </summary>
        private void AddAgendamentoJOB(Agendamento ag)
        {
            //Em alteração, o JOB deve ser apagado
            if (agendador.CheckExists(new JobKey(ag.uid, "agendamentos")).Result)
            {
                delAgendamentoJOB(ag);
            }

            //Criar o job do agendamento
            IJobDetail job = JobBuilder.Create<AgendamentoJOB>()
                .WithIdentity(ag.uid, "agendamentos")
                .Build();

            ITrigger trigger = TriggerBuilder.Create()
                .WithIdentity(ag.uid, "agendamentos")
                .StartAt(ag.data_inicial)
                .ForJob(ag.uid, "agendamentos")
                .Build();

            // Tell quartz to schedule the job using our trigger
            agendador.ScheduleJob(job, trigger);

            // The listener is bound to this one job key and carries the form and the schedule, so
            // it can reach both when the job runs.
            MyJobListener listener = new MyJobListener();
            listener.parent = this;
            listener.agendamento = ag;
            listener.Name = ag.uid;

            agendador.ListenerManager.AddJobListener(listener, KeyMatcher<JobKey>.KeyEquals(new JobKey(ag.uid, "agendamentos")));
            
            
        }

        private void delAgendamentoJOB(Agendamento ag)
        {
            agendador.DeleteJob(new JobKey(ag.uid, "agendamentos"));
        }

        /// <summary>
        /// The panel and job are updated locally first, then the schedule is posted to the server.
        /// </summary>
        public void SaveAgendamento(Agendamento ag)
        {
            AddAgendamento(ag); 
            sendAgendamento(ag);
            
        }

        public void RemoveAgendamento(Agendamento ag)
        {

            foreach (Control c in tbAgendamentos.Controls)
            {
                if (c.GetType() == typeof(AgendamentoList))
                {

                    AgendamentoList agendamentoDisplay = (AgendamentoList)c;
                    if (agendamentoDisplay.agendamento != null && agendamentoDisplay.agendamento.uid.Equals(ag.uid))
                    {
                        tbAgendamentos.Controls.Remove(c);
                        tbAgendamentos.RowCount -= 1;
                        c.Dispose();
                    }
                }
            }

            // History entries share their callid with schedules made from them, since SaveLigacao
            // uses the call's callid as the schedule uid. So the matching entry has its reagendada
            // flag cleared and is redrawn.
            foreach (Control c in tbHistorico.Controls)
            {
                if (c.GetType() == typeof(HistoricoLigacaoTodas))
                {

                    HistoricoLigacaoTodas hist = (HistoricoLigacaoTodas)c;
                    if (hist.ligacao != null && hist.ligacao.callid.Equals(ag.uid))
                    {
                        Ligacao l = hist.ligacao;
                        l.reagendada = false;
                        
                        InvokeGUIThread(() =>
                        {
                            hist.ligacao = l;
                            hist.UpdateUI();
                        });
                    }
                }
            }
            // delAgendamento deletes the schedule on the server and then removes its job whatever
            // the server said.
            delAgendamento(ag);
        }

        private void getAgendamentos()
        {
            try
            {
                RestClient cliente = new RestClient("http://" + Program.configuracoes.servidor_api + "/xcontact-rest");
                // Schedules are fetched per extension number, not per agent name.
                var pedido = new RestRequest("agendamentos/" + agente.ramalnumero(), Method.GET);
                pedido.RequestFormat = DataFormat.Json;

                IRestResponse resposta = cliente.Execute(pedido);
                var deserializer = new JsonDeserializer();

                try
                {
                    var respostaErro = deserializer.Deserialize<Dictionary<string, string>>(resposta);
                    String erro = respostaErro["erro"];
                    String strmsg = respostaErro["msg"];
                    Program.configuracoes.log.Error("Erro no getAgendamentos: " + erro);
                }
                catch
                {
                    List<Agendamento> listags = deserializer.Deserialize<List<Agendamento>>(resposta);
                    foreach (Agendamento ag in listags)
                    {
                        AddAgendamento(ag);
                    }
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no getAgendamentos", e);
            }
        }

        public void sendAgendamento(Agendamento ag)
        {
            try
            {
                RestClient cliente = new RestClient("http://" + Program.configuracoes.servidor_api + "/xcontact-rest");
                var pedido = new RestRequest("agendamento", Method.POST);
                pedido.RequestFormat = DataFormat.Json;

                // The date goes out as local time in 24-hour form. Example: 5 March, 2:30:00 PM is
                // sent as the date followed by "14:30:00" in yyyy-MM-dd HH:mm:ss.
                pedido.AddBody(new
                {
                    id = ag.uid,
                    date = ag.data_inicial.ToString("yyyy-MM-dd HH:mm:ss"),
                    numero = ag.numero,
                    nome = ag.nome,
                    ramal_agendador = ag.ramal_agendador,
                    agente_agendador = ag.agente_agendador,
                    efetuado = ag.efetuado
                });


                IRestResponse resposta = cliente.Execute(pedido);
                var deserializer = new JsonDeserializer();

                try
                {
                    var respostaErro = deserializer.Deserialize<Dictionary<string, string>>(resposta);
                    String erro = respostaErro["erro"];
                    String strmsg = respostaErro["msg"];
                }
                catch
                {
                    var o = deserializer.Deserialize<Dictionary<string, string>>(resposta);
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no sendAgendamento", e);
            }
        }

        public void delAgendamento(Agendamento ag)
        {
            try
            {
                RestClient cliente = new RestClient("http://" + Program.configuracoes.servidor_api + "/xcontact-rest");
                var pedido = new RestRequest("agendamento/" + ag.uid, Method.DELETE);
                pedido.RequestFormat = DataFormat.Json;

                IRestResponse resposta = cliente.Execute(pedido);
                var deserializer = new JsonDeserializer();

                try
                {
                    var respostaErro = deserializer.Deserialize<Dictionary<string, string>>(resposta);
                    String erro = respostaErro["erro"];
                    String strmsg = respostaErro["msg"];
                    Program.configuracoes.log.Error("Erro no delAgendamento: " + strmsg);
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no delAgendamento", e);
            }

            delAgendamentoJOB(ag);
        }

        #endregion

        #region EXTERNAL_REQUESTS

        /// <summary>
        /// Nothing is sent until the call has both a callid and a status. The send itself is left
        /// to EnviarLigacaoStatus.start.
        /// </summary>
        public void sendLigacaoStatus(Ligacao ligacao)
        {
            try
            {
                if(ligacao.callid != null && ligacao.status != null){
                    EnviarLigacaoStatus envia = new EnviarLigacaoStatus(this, ligacao, agente);
                    envia.start();
                }
                
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no sendLigação status", e);
            }
        }

        #endregion

        #region XCONTACT_ONLINE

        /// <summary>
        /// Connects to iourl, then attaches the handlers. The status, pause, add and remove
        /// handlers below react only to events for this agent's extension.
        /// </summary>
        public void ConectaOnline()
        {
            Xonline = new XcontactOnline();
            Xonline.Conectar(Program.configuracoes.iourl);

            Xonline.EventoConexao += Xonline_EventoConexao;
            Xonline.EventoAgenteAdicionado += Xonline_EventoAgenteAdicionado;
            Xonline.EventoAgentePausa += Xonline_EventoAgentePausa;
            Xonline.EventoAgenteRemovido += Xonline_EventoAgenteRemovido;
            Xonline.EventoFilasStatus += Xonline_EventoFilasStatus;
            Xonline.EventoAgenteStatus += Xonline_EventoAgenteStatus;
            Xonline.EventoHangup += Xonline_EventoHangup;
            Xonline.EventoNewstate += Xonline_EventoNewstate;
        }

        void Xonline_EventoNewstate(object sender, XcontactOnlineLib.Eventos.Newstate e)
        {
            
        }

        void Xonline_EventoHangup(object sender, XcontactOnlineLib.Eventos.Hangup e)
        {
            
        }

        void Xonline_ErroConversao(object sender, XcontactOnlineLib.Erros.EventoErroConversao e)
        {
        }

        void Xonline_Debug(object sender, string e)
        {
        }

        void Xonline_EventoDesconhecido(object sender, XcontactOnlineLib.Erros.EventoDesconhecido e)
        {
        }

        /// <summary>
        /// DISPONIVEL gives ONLINE with the queue ticked. DESCONHECIDO, INDISPONIVEL and INVALIDO
        /// give OFFLINE with it unticked. EM_PAUSA gives PAUSA with the reason, or "Pausa", and the
        /// queue stays ticked. OCUPADO only changes the display.
        /// </summary>
        void Xonline_EventoAgenteStatus(object sender, XcontactOnlineLib.Eventos.AgenteStatus e)
        {
            if (e.agente == null)
            {
                return;
            }

            if (e.agente.ramal.Equals(this.agente.ramal))
            {
                if (e.agente.status == Agente.DISPONIVEL)
                {
                    status_real = User.ONLINE;
                    UpdateStatusAgente(User.ONLINE);
                    MarcaDesmarcaAgenteFila(e.agente.fila, true);
                }
                if (e.agente.status == Agente.DESCONHECIDO)
                {
                    status_real = User.OFFLINE;
                    UpdateStatusAgente(User.OFFLINE);
                    MarcaDesmarcaAgenteFila(e.agente.fila, false);
                }
                if (e.agente.status == Agente.EM_PAUSA)
                {

                    //Evita que fique aberto enviando status de agente em pausa!
                    if (agente.status_descricao != null && e.agente.motivo != null && agente.status_descricao.Equals(e.agente.motivo))
                    {
                        return;
                    }
                    this.agente.status_descricao = e.agente.motivo != null && e.agente.motivo.Length > 0 ? e.agente.motivo : "Pausa";
                    status_real = User.PAUSA;
                    UpdateStatusAgente(User.PAUSA);
                    MarcaDesmarcaAgenteFila(e.agente.fila, true);
                }
                if (e.agente.status == Agente.INDISPONIVEL)
                {
                    status_real = User.OFFLINE;
                    UpdateStatusAgente(User.OFFLINE);
                    MarcaDesmarcaAgenteFila(e.agente.fila, false);
                }
                if (e.agente.status == Agente.INVALIDO)
                {
                    status_real = User.OFFLINE;
                    UpdateStatusAgente(User.OFFLINE);
                    MarcaDesmarcaAgenteFila(e.agente.fila, false);
                }
                if (e.agente.status == Agente.OCUPADO)
                {
                    // Busy during a pause leaves status_real at PAUSA, so the pause comes back
                    // when the call ends. Example: paused for lunch, a call arrives: the display
                    // shows OCUPADO and status_real stays PAUSA.
                    status_real = status_real == User.PAUSA ? User.PAUSA : User.OCUPADO;
                    UpdateStatusAgente(User.OCUPADO);
                }
            }
        }

        /// <summary>
        /// Sets the tick of every queue with that name and redraws its panel.
        /// </summary>
        private void MarcaDesmarcaAgenteFila(string fila, bool marq)
        {
            foreach(var f in agente.filas){
                if (f.fila.Equals(fila)){
                    f.ativada = marq;
                    UpdateUiFila(f);
                }
            }
        }

        /// <summary>
        /// The counters are copied by matching queue names first. Then the agent's own entry is
        /// looked for in each queue's member list. A return ends the whole handler, so once an
        /// entry matches the current status, no later queue is looked at.
        /// </summary>
        void Xonline_EventoFilasStatus(object sender, XcontactOnlineLib.Eventos.FilasStatus e)
        {
            foreach (var f in agente.filas)
            {
                foreach (var fi in e.Filas)
                {
                    if (fi.nome.Equals(f.fila))
                    {
                        f.abandonadas = fi.abandonadas;
                        f.aguardando = fi.aguardando;
                        f.completadas = fi.atendidas;
                    }
                }
            }
            UpdateUIFilas();

            foreach (var f in e.Filas)
            {
                foreach (var agt in f.agentes)
                {
                    if (agt.ramal.Equals(this.agente.ramal))
                    {
                        //situacao do agente na fila

                        if (agt.status == agente.status)
                        {
                            return;
                        }
                        
                        //status 10 e 3 são iguais. se o agente estiver com 3 e chegar status 10 é repetido
                        if (agt.status == Agente.EM_PAUSA && agente.status == User.PAUSA)
                        {
                            return;
                        }

                        if (agt.status == Agente.DISPONIVEL)
                        {
                            status_real = User.ONLINE;
                            UpdateStatusAgente(User.ONLINE);
                            MarcaDesmarcaAgenteFila(agt.fila, true);
                        }
                        if (agt.status == Agente.DESCONHECIDO)
                        {
                            status_real = User.OFFLINE;
                            UpdateStatusAgente(User.OFFLINE);
                            MarcaDesmarcaAgenteFila(agt.fila, false);
                        }
                        if (agt.status == Agente.EM_PAUSA)
                        {
                            //Evita que fique aberto enviando status de agente em pausa!
                            if (agente.status_descricao != null && agt.motivo != null && agente.status_descricao.Equals(agt.motivo))
                            {
                                return;
                            }
                            this.agente.status_descricao = agt.motivo != null && agt.motivo.Length > 0 ? agt.motivo : "Pausa";
                            status_real = User.PAUSA;
                            UpdateStatusAgente(User.PAUSA);
                            MarcaDesmarcaAgenteFila(agt.fila, true);
                        }
                        if (agt.status == Agente.INDISPONIVEL)
                        {
                            status_real = User.OFFLINE;
                            UpdateStatusAgente(User.OFFLINE);
                            MarcaDesmarcaAgenteFila(agt.fila, false);
                        }
                        if (agt.status == Agente.INVALIDO)
                        {
                            status_real = User.OFFLINE;
                            UpdateStatusAgente(User.OFFLINE);
                            MarcaDesmarcaAgenteFila(agt.fila, false);
                        }
                        if (agt.status == Agente.OCUPADO)
                        {
                            status_real = status_real == User.PAUSA ? User.PAUSA : User.OCUPADO; //Se já estiver em pausa dá preferencia
                            UpdateStatusAgente(User.OCUPADO);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unticks the queue the agent left. Only when no ticked queue remains does the status go
        /// OFFLINE. Example: ticked A and B, removed from A, B is still ticked so nothing changes;
        /// removed from B too, then OFFLINE.
        /// </summary>
        void Xonline_EventoAgenteRemovido(object sender, XcontactOnlineLib.Eventos.AgenteRemovido e)
        {
            if (e.agente.ramal.Equals(this.agente.ramal))
            {
                bool marcado = false;
                foreach (var f in agente.filas)
                {
                    if (f.fila.Equals(e.agente.fila))
                    {
                        f.ativada = false;
                        UpdateUiFila(f);
                    }
                }
                 
                foreach (var f in agente.filas)
                {
                    marcado = f.ativada;
                    if (f.ativada)
                        break;
                }
                if(!marcado){
                    status_real = User.OFFLINE;
                    UpdateStatusAgente(User.OFFLINE);
                }
                
            }
        }

        void Xonline_EventoAgentePausa(object sender, XcontactOnlineLib.Eventos.AgentePausa e)
        {
            if (e.agente.ramal.Equals(this.agente.ramal))
            {
                //Evita que fique aberto enviando status de agente em pausa!
                if (agente.status_descricao != null && e.agente.motivo != null && agente.status_descricao.Equals(e.agente.motivo))
                {
                    return;
                }

                // The status text is set before the checks below, so even a pause that returns
                // early leaves "Pausa" or the reason in status_descricao.
                this.agente.status_descricao = e.agente.motivo != null && e.agente.motivo.Length > 0 ? e.agente.motivo : "Pausa";
                if (e.agente.pausa == 1)
                {
                    // With auto-pause timing on, a pause with no reason (what setAutoPausa sends)
                    // leaves the shown status alone; only its text became "Pausa", which
                    // OnClearedConnection checks for.
                    if (Program.configuracoes.tempoautopausa > 0)
                    {
                        if (e.agente.motivo == null || e.agente.motivo.Length <= 0)
                        {
                            return;
                        }
                    }
                    status_real = User.PAUSA;
                    UpdateStatusAgente(User.PAUSA);
                }
                else
                {
                    status_real = User.ONLINE;
                    UpdateStatusAgente(User.ONLINE);
                }
            }
        }

        /// <summary>
        /// Only a DISPONIVEL add sets the agent ONLINE and ticks the queue. Any other status is
        /// shown to the agent as a warning and changes nothing.
        /// </summary>
        void Xonline_EventoAgenteAdicionado(object sender, XcontactOnlineLib.Eventos.AgenteAdicionado e)
        {
            if (e.agente.ramal.Equals(this.agente.ramal))
            {
                if (e.agente.status == Agente.DISPONIVEL)
                {
                        status_real = User.ONLINE;
                        UpdateStatusAgente(User.ONLINE);

                        foreach (var f in agente.filas)
                        {
                            if (f.fila.Equals(e.agente.fila))
                            {
                                f.ativada = true;
                                UpdateUiFila(f);
                            }
                        }
                }
                else
                {
                    InvokeGUIThread(() =>
                    {
                        MessageBox.Show(this, "Agente adicionado a fila com status " + e.agente.statusnome + ", não receberá ligações com esse status.", "Falha ao logar o agente", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    });
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. The icon and tooltip follow the connection, and the status button
        /// works only while connected, since every status change goes through this connection.
        /// Tooltip errors are ignored.
        /// </summary>
        void Xonline_EventoConexao(object sender, XcontactOnlineLib.Eventos.ConexaoEvento e)
        {
            InvokeGUIThread(() =>
            {
                if (e.Status == ConexaoEvento.CONECTADO)
                {
                    ImgOnlineStatus.BackgroundImage = Resources.online_8;
                    try
                    {
                        toolTip1.SetToolTip(this.ImgOnlineStatus, Textos.ConectadoOnline);
                    }
                    catch (Exception ex) { }

                    btStatus.Enabled = true;
                }
                else
                {
                    ImgOnlineStatus.BackgroundImage = Resources.offline_8;
                    try
                    {
                        toolTip1.SetToolTip(this.ImgOnlineStatus, Textos.DesconectadoOnline);
                    }
                    catch (Exception ex) { }

                    btStatus.Enabled = false;
                }
            });
        }

        /// <summary>
        /// Sends one status request per queue of the agent, ticked or not. Each send swallows its
        /// own errors.
        /// </summary>
        public void sendQueueStatus()
        {
            foreach (var f in agente.filas)
            {
                sendQueueStatus(f.fila);
            }
        }

        public void sendQueueStatus(string fila)
        {
            try
            {
                QueueStatus acao = new QueueStatus();
                acao.queue = fila;
                Xonline.enviaAcao(acao);
            }
            catch(Exception e){
            }
        }

        public void LoginAgente(string fila)
        {
            try
            {
                QueueAdd acao = new QueueAdd();
                acao.membername = agente.fullname;
                acao.location = agente.ramal;
                acao.queue = fila;
                Xonline.enviaAcao(acao);
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no LoginAgente: ", e);
            }
        }
        /// <summary>
        /// Sends one multi-queue add with the agent's name and extension for the ticked queues
        /// only. Nothing is sent when none is ticked. OnRegistered calls this once the extension is
        /// registered.
        /// </summary>
        public void LoginAgente()
        {
            List<string> filas = new List<string>();
            foreach (var f in agente.filas)
            {
                if (f.ativada)
                {
                    filas.Add(f.fila);
                }
            }
            
            if (filas.Count > 0)
            {
                try
                {
                    QueueAddMultiple acao = new QueueAddMultiple();
                    acao.membername = agente.fullname;
                    acao.location = agente.ramal;
                    acao.queue = filas;
                    Xonline.enviaAcao(acao);
                }
                catch (Exception e)
                {
                    Program.configuracoes.log.Error("Erro no LoginAgente: ", e);
                }
            }
        }

        public void LogoffAgente(string fila)
        {
            try
            {
                QueueRemove acao = new QueueRemove();
                acao.queue = fila;
                acao.location = agente.ramal;
                Xonline.enviaAcao(acao);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Removal only carries the extension and the ticked queues, and errors are swallowed. The
        /// form's closing path relies on this.
        /// </summary>
        public void LogoffAgente()
        {
            List<string> filas = new List<string>();
            foreach (var f in agente.filas)
            {
                if (f.ativada)
                {
                    filas.Add(f.fila);
                }
            }

            if (filas.Count > 0)
            {
                try
                {
                    QueueRemoveMultiple acao = new QueueRemoveMultiple();
                    acao.location = agente.ramal;
                    acao.queue = filas;
                    Xonline.enviaAcao(acao);
                }
                catch (Exception e)
                {

                }
            }
        }

        /// <summary>
        /// The pause goes to the queues with the text reason, then the pause id is recorded over
        /// REST for the agent.
        /// </summary>
        public void PausaAgente(long motivo, string desc)
        {
            try
            {
                QueuePause acao = new QueuePause();
                acao.location = agente.ramal;
                acao.reason = desc;
                Xonline.enviaAcao(acao);
                sendMotivoPausa(motivo);
            }
            catch (Exception e)
            {

            }
        }

        public void PausaAgente(string desc)
        {
            try
            {
                QueuePause acao = new QueuePause();
                acao.location = agente.ramal;
                acao.reason = desc;
                Xonline.enviaAcao(acao);
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Unlike PausaAgente, no reason is set on the action.
        /// </summary>
        public void setAutoPausa()
        {
            try
            {
                QueuePause acao = new QueuePause();
                acao.location = agente.ramal;
                Xonline.enviaAcao(acao);
            }
            catch (Exception e)
            {

            }
        }
        public void TiraPausaAgente()
        {
            try
            {
                QueueUnpause acao = new QueueUnpause();
                acao.location = agente.ramal;
                Xonline.enviaAcao(acao);
            }
            catch (Exception e)
            {

            }
        }
        #endregion

        /// <summary>
        /// Invoke waits until the UI thread has run the action, so the caller blocks meanwhile. Any
        /// exception, from the marshalling or from the action, is logged and not passed on.
        /// </summary>
        private void InvokeGUIThread(Action action)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(action);
                }
                else
                {
                    action();
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no InvokeGUIThread: ", e);
            }
        }

        /// <summary>
        /// History entries are matched by callid, and a match is only redrawn. A new entry takes a
        /// width of the form minus 140 if it is the first; later ones are anchored left and right.
        /// In a top-down FlowLayoutPanel this stretches them to the widest control in the column.
        /// OnResize keeps that first width in step.
        /// </summary>
        private void updatehistorico(Ligacao l)
        {
            bool encontrado = false;
            foreach (Control c in tbHistorico.Controls)
            {
                if (c.GetType() == typeof(HistoricoLigacaoTodas))
                {

                    HistoricoLigacaoTodas hist = (HistoricoLigacaoTodas)c;
                    if (hist.ligacao != null && hist.ligacao.callid.Equals(l.callid))
                    {
                        encontrado = true;
                        InvokeGUIThread(() =>
                        {
                            hist.ligacao = l;
                            hist.UpdateUI();
                        });
                    }
                }
            }

            if (!encontrado)
            {
                HistoricoLigacaoTodas histList = new HistoricoLigacaoTodas(this, l);

                histList.Location = new System.Drawing.Point(0, 0);
                histList.Margin = new Padding(0, 0, 0, 0);
                
                if (tbHistorico.Controls.Count == 0)
                {
                    histList.Size = new Size(this.Width - 140, 28);
                }
                else
                {
                    histList.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                }
                histList.UpdateUI();

                tbHistorico.Controls.Add(histList);
            }
        }

        private void SaveHistorico(Ligacao ligacao)
        {
            try
            {
                if (ligacao == null) return;
                updatehistorico(ligacao);
  
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no SaveHistorico: ", e);
            }

        }

        
        /// <summary>
        /// A call marked for rescheduling becomes a schedule whose uid is the call's callid, with
        /// the agent as the scheduler, and it is saved locally and on the server.
        /// </summary>
        public void SaveLigacao(Ligacao ligacao)
        {

            try
            {
                if (ligacao.reagendada)
                {
                    Agendamento ag = new Agendamento();
                    ag.uid = ligacao.callid;
                    ag.numero = ligacao.numero;
                    ag.nome = ligacao.nome;
                    ag.data_inicial = ligacao.ReagendaIni;
                    ag.ramal_agendador = agente.ramalnumero();
                    ag.agente_agendador = agente.fullname;

                    SaveAgendamento(ag);
                }

                
            }catch(Exception e){
                Program.configuracoes.log.Error("Erro no SaveLigacao - Agendamento: ", e);
            }

            try
            {
                // A call still in Ligacoes is only replaced and the method returns, so
                // classification and history wait until OnClearedConnection removes the call and
                // calls this again.
                for (int i1 = 0; i1 < Ligacoes.Count; i1++)
                {
                    Ligacao l = Ligacoes[i1];
                    if (ligacao.connid == l.connid)
                    {
                        Ligacoes[i1] = ligacao;
                        return;
                    }
                }

                //Tem dados de classificação, enviar para o servidor
                if (ligacao.id_classificacao > 0  || 
                    (ligacao.obs != null && ligacao.obs.Length > 0) ||
                    (ligacao.protocolo != null && ligacao.protocolo.Length > 0))
                {
                    Classificar classificar = new Classificar(this, ligacao);
                    classificar.start();
                }
                SaveHistorico(ligacao);
            }catch(Exception e){
                Program.configuracoes.log.Error("Erro no SaveLigacao: ", e);
            }
        }

        #region EVENTOS
        
        private void tmrCronometro_Tick(object sender, EventArgs e)
        {
            // Only the Hours, Minutes and Seconds parts are shown, so 1 h 2 min 5 s reads
            // 01:02:05, and a full day wraps back to 00.
            lbRelogio.Text = String.Format("{0:00}:{1:00}:{2:00}",
                           cronometro.Elapsed.Hours, cronometro.Elapsed.Minutes, cronometro.Elapsed.Seconds);
        }

        #endregion

        public void toggleFila(string fila, bool status)
        {
            // In single-queue mode the queues are left while still ticked, as LogoffAgente()
            // leaves the ticked ones.
            if (agente.modo.Equals(User.FILAUNICA) && !status)
            {
                LogoffAgente();
            }
            // In single-queue mode every queue takes the new tick. Otherwise only the named queue
            // does, and a login or logoff is sent for it only when its tick actually changed.
            foreach (var f in agente.filas)
            {
                bool temp = f.ativada;
                if (agente.modo.Equals(User.FILAUNICA))
                {
                    f.ativada = status;
                }
                else if (fila.Equals(f.fila))
                {
                    f.ativada = status;
                    if (temp != status)
                    {
                        if (status)
                        {
                            LoginAgente(f.fila);
                        }
                        else
                        {
                            LogoffAgente(f.fila);
                        }
                    }
                }
            }


            // In single-queue mode ticking sends one multi-queue login once every flag is set, so
            // all queues go in together.
            if (agente.modo.Equals(User.FILAUNICA))
            {
                if (status)
                {
                    LoginAgente();
                }
            }
        }

        private void UpdateStatusAgente(int status)
        {

            // A repeat of the same status returns early, except PAUSA, which always goes through
            // so a new reason text gets shown.
            if ((agente.status == status) && (status != User.PAUSA))
            {
                return;
            }

            InvokeGUIThread(() =>
            {
                if (status != agente.status)
                {

                    // The clock is not restarted when going busy during a pause, nor when leaving
                    // busy while status_real is still PAUSA. Example: paused 5 minutes, a call
                    // makes it OCUPADO with no restart, the call ends and PAUSA returns with no
                    // restart, so the clock keeps counting the pause.
                    if (status != User.OCUPADO || status_real != User.PAUSA)
                    {
                        if (agente.status != User.OCUPADO || status_real != User.PAUSA)
                        {
                            cronometro.Restart();
                        }
                    }
                }
                if (status == User.ONLINE)
                {
                    agente.status = User.ONLINE;
                    btStatus.BackColor = Color.LimeGreen;
                    btStatus.Text = Textos.txtDisponivel;
                    return;
                }
                if (status == User.OFFLINE)
                {
                    agente.status = User.OFFLINE;
                    btStatus.BackColor = Color.Red;
                    btStatus.Text = Textos.txtIndisponivel;
                    return;
                }
                if (status == User.PAUSA)
                {
                    agente.status = User.PAUSA;
                    btStatus.BackColor = Color.Gold;
                    btStatus.Text = agente.status_descricao;
                    return;
                }
                if (status == User.OCUPADO)
                {
                    agente.status = User.OCUPADO;
                    btStatus.BackColor = Color.Orange;
                    btStatus.Text = Textos.txtOcupado;
                    return;
                }

            });
        }

        /// <summary>
        /// Each queue of the agent refreshes every panel of the same name. The == compares the
        /// strings by value.
        /// </summary>
        public void UpdateUIFilas()
        {
            foreach (Class.Fila fila in agente.filas)
            {
                if (tbFilas.Controls.Count > 0)
                {
                    foreach (Control c in tbFilas.Controls)
                    {
                        if (c.GetType() == typeof(UserFilaForm))
                        {

                            UserFilaForm filaDisplay = (UserFilaForm)c;

                            if (filaDisplay.fila.fila == fila.fila)
                            {
                                InvokeGUIThread(() =>
                                {
                                    filaDisplay.UpdateUI(fila);
                                });
                            }
                        }
                    }
                }
            }
        }

        public void UpdateUiFila(Class.Fila fila)
        {
            foreach (Control c in tbFilas.Controls)
            {
                if (c.GetType() == typeof(UserFilaForm))
                {

                    UserFilaForm filaDisplay = (UserFilaForm)c;
                    if (filaDisplay.fila.fila == fila.fila)
                    {
                        InvokeGUIThread(() =>
                        {
                            filaDisplay.UpdateUI(fila);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the queue panels from scratch. Single-queue mode ticks every queue and shows
        /// one panel for the first queue, so an empty list throws here and is logged by
        /// Principal_Load's catch. Otherwise each queue gets a panel, and a lone queue is ticked.
        /// </summary>
        private void PopulateFilas()
        {
            tbFilas.Controls.Clear();
            tbFilas.RowStyles.Clear();
            int vertScrollWidth = SystemInformation.VerticalScrollBarWidth;
            tbFilas.Padding = new Padding(0, 0, vertScrollWidth, 0);

            if (agente.modo.Equals(User.FILAUNICA))
            {
                foreach (Class.Fila fila in agente.filas)
                {
                    fila.ativada = true;
                }
                UserFilaForm user = new UserFilaForm(agente.filas[0], this);
             
                user.Dock = DockStyle.Fill;
                user.Location = new Point(3, 3);
                user.Name = "userFilaForm";
                user.Size = new Size(490, 25);
                user.TabIndex = 0;

                tbFilas.Controls.Add(user);

                tbFilas.RowCount++;
                tbFilas.RowStyles.Add(new RowStyle());
            }
            else
            {
                foreach (Class.Fila fila in agente.filas)
                {

                    if (agente.filas.Count == 1)
                    {
                        fila.ativada = true;
                    }
                    UserFilaForm user = new UserFilaForm(fila, this);

                    user.Dock = DockStyle.Fill;
                    user.Location = new Point(3, 3);
                    user.Name = "userFilaForm";
                    user.Size = new Size(490, 25);
                    user.TabIndex = 0;

                    tbFilas.Controls.Add(user);

                    tbFilas.RowCount++;
                    tbFilas.RowStyles.Add(new RowStyle());
                }
            }
        }

        /// <summary>
        /// Any positive RecordMuted counts as muted and is set back to 0; otherwise it becomes 1.
        /// The button turns red while muted, and the new value is returned. MuteUnMuteSpk does the
        /// same for playback.
        /// </summary>
        public int MuteUnMuteMic()
        {
            if (AbtoPhone.RecordMuted > 0)
            {
                this.btMicMute.BackColor = System.Drawing.Color.White;
                btMicMute.Image = Resources.Microphone_18;
                AbtoPhone.RecordMuted =  0;
            }
            else
            {
                this.btMicMute.BackColor = System.Drawing.Color.Red;
                btMicMute.Image = Resources.mute_18;
                AbtoPhone.RecordMuted = 1;
            }

            return AbtoPhone.RecordMuted;
        }

        public int MuteUnMuteSpk()
        {
            if (AbtoPhone.PlaybackMuted > 0)
            {
                this.btSpkMute.BackColor = System.Drawing.Color.White;
                btSpkMute.Image = Resources.Speaker_18;
                AbtoPhone.PlaybackMuted = 0;
            }
            else
            {
                this.btSpkMute.BackColor = System.Drawing.Color.Red;
                btSpkMute.Image = Resources.No_Audio_18;
                AbtoPhone.PlaybackMuted = 1;
            }

            return AbtoPhone.PlaybackMuted;
        }
        #region MENUS DE OPÇÔES
        /// <summary>
        /// While paused, this only lifts the pause. Otherwise a login is sent for the ticked
        /// queues, and with none ticked the agent is told to pick one.
        /// </summary>
        private void MenuDisponivel_Click(object sender, EventArgs e)
        {
            if (agente.status == User.PAUSA)
            {
                TiraPausaAgente();
                return;
            } else {
                bool marcou = false;
                //verifica se marcou alguma fila!
                foreach (var f in agente.filas)
                {
                    if (f.ativada)
                    {
                        marcou = true;

                        if (agente.modo.Equals(User.FILAUNICA))
                        {
                            LoginAgente();
                        }
                        else
                        {
                            LoginAgente(f.fila);
                        }
                    }
                }

                if (!marcou)
                {
                    MessageBox.Show(Textos.txtNaoMarcouFila);
                }
            }
        }

        /// <summary>
        /// The status menu opens at the button's top-left corner.
        /// </summary>
        private void btStatus_Click(object sender, EventArgs e)
        {
            MenuStatus.Show(btStatus, new Point(0, 0));
        }

        /// <summary>
        /// Sends a logoff per ticked queue but leaves ativada as it is; the ticks are only cleared
        /// by the Xonline handlers.
        /// </summary>
        private void MenuIndisponivel_Click(object sender, EventArgs e)
        {
            foreach (var f in agente.filas)
            {
                if (f.ativada)
                {
                    LogoffAgente(f.fila);
                }
            }
        }

        /// <summary>
        /// A pause is refused while the agent is OFFLINE, since there would be no queue to pause
        /// in.
        /// </summary>
        private void PausaClick(long id, string motivo)
        {
            if (agente.status == User.OFFLINE)
            {
                MessageBox.Show(Textos.txtNaoPauseOff);
                return;
            }
            PausaAgente(id, motivo);
        }

        private void MenuGetPausas_Click(object sender, EventArgs e)
        {
            getMotivosPausas();
        }

        #endregion

        private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            // Answers whatever call the phone treats as current, which OnIncomingCall made the new
            // one when it was the only call.
            AbtoPhone.AnswerCall();
        }

        private void metroTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl tc = (TabControl)sender;
            if (tc.SelectedTab.Name.Equals("PageHistorico"))
            {
                
            }
        }

        private void btOpcoes_Click(object sender, EventArgs e)
        {
            // The dialog edits the live phoneCfg. OK applies and stores it and reloads the extras,
            // which rebuilds the ring player in case its device changed; Cancel calls CancelConfig
            // instead of ApplyConfig.
            Configuracoes setup = new Configuracoes();
            setup.phoneCfg = phoneCfg;

            if (setup.ShowDialog() == DialogResult.OK)
            {
                autoatendimento = setup.autoatendimento != 0;
                // The ring is played by waveOutDevice in OnIncomingCall, so the phone's own ring
                // tone stays off here as in ConfigurePhone.
                phoneCfg.RingToneEnabled = 0;
                phoneCfg.Store(this.cfgFileName);
                AbtoPhone.ApplyConfig();
                LoadConfigX();
            }
            else
            {
                AbtoPhone.CancelConfig();
            }
        }

        /// <summary>
        /// Subscribes the phone events, registers the agent's extension on servidor:porta and
        /// prepares the ring player.
        /// </summary>
        private void ConfigurePhone()
        {
            AbtoPhone.OnHoldCall += OnHoldCall;
            AbtoPhone.OnRemoteAlerting += OnRemoteAlerting;
            AbtoPhone.OnPhoneNotify += OnPhoneNotify;
            AbtoPhone.OnClearedConnection += OnClearedConnection;
            AbtoPhone.OnClearedCall += OnClearedCall;
            AbtoPhone.OnEstablishedConnection += OnEstablishedConnection;
            AbtoPhone.OnIncomingCall += OnIncomingCall;
            AbtoPhone.OnEstablishedCall += OnEstablishedCall;
            AbtoPhone.OnLineSwiched += OnLineSwiched;
            AbtoPhone.OnInitialized += OnInitialized;
            AbtoPhone.OnPlayFinished += OnPlayFinished;
            AbtoPhone.OnUnRegistered += OnUnRegistered;
            AbtoPhone.OnRegistered += OnRegistered;
            AbtoPhone.OnVolumeUpdated += OnVolumeUpdated;

            // The ini is loaded first and the registration fields are then overwritten from the
            // program settings, so the ini never decides the server, user or password. ApplyConfig
            // comes before Initialize, and LoadConfigX comes last because it opens
            // phoneCfg.RingToneFile.
            phoneCfg = AbtoPhone.Config;
            phoneCfg.Load(cfgFileName);
            phoneCfg.RegDomain = Program.configuracoes.servidor + ":" + Program.configuracoes.porta;
            phoneCfg.RegUser = agente.ramalnumero();
            phoneCfg.RegPass = agente.senha_ramal;
            phoneCfg.RingToneEnabled = 0;
            AbtoPhone.ApplyConfig();
            AbtoPhone.Initialize();
            LoadConfigX();
        }

        /// <summary>
        /// Reads the extras file (auto-answer, ring device) and re-creates the ring player.
        /// </summary>
        private void LoadConfigX()
        {
            try
            {
                configX = Configuration.LoadFromFile(Program.configuracoes.XConfigFileName);
                Section configxs = configX["Configuracoes"];
                // A missing or failed extras file falls back to toquedevice -1. In the catch,
                // configX is whatever object it held before, at first the empty one from the
                // field.
                autoatendimento = configxs["autoatendimento"].IntValue != 0;

                if (!configxs.Contains("toquedevice"))
                {
                    configX["Configuracoes"]["toquedevice"].IntValue = -1;
                }
            }
            catch (Exception exc)
            {
                configX["Configuracoes"]["toquedevice"].IntValue = -1;
                Program.configuracoes.log.Warn("Erro no load das configurações extras ", exc);
            }

            // The old output and reader are disposed before the new ones are built, so reloading
            // from the options dialog does not leave the old device or file open.
            waveOutDevice?.Dispose();
            toqueReader?.Dispose();
            waveOutDevice = new WaveOut(WaveCallbackInfo.FunctionCallback()) { DeviceNumber = configX["Configuracoes"]["toquedevice"].IntValue };
            LoopStream loop = new LoopStream(toqueReader = new AudioFileReader(phoneCfg.RingToneFile));
            waveOutDevice.Init(loop);
        }

        private void btMicMute_Click(object sender, EventArgs e)
        {
            MuteUnMuteMic();
        }

        private void btSpkMute_Click(object sender, EventArgs e)
        {
            MuteUnMuteSpk();
        }

        #region EVENTOS

        private void micVolume_Scroll(object sender, EventArgs e)
        {
            // The slider runs 0 to 100 and its value goes straight into the phone's volume; the
            // speaker slider does the same.
            AbtoPhone.RecordVolume = micVolume.Value;
        }

        private void spkVolume_Scroll(object sender, EventArgs e)
        {
            AbtoPhone.PlaybackVolume = spkVolume.Value;
        }

        private void btDisca_Click(object sender, EventArgs e)
        {
            // The button and Enter in the number box share this check and then dial the text as
            // typed.
            if (tfNumero.Text.Length == 0)
            {
                MessageBox.Show(Textos.txtInformeNumero);
                return;
            }
            disca(tfNumero.Text);
        }

        private void tfNumero_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (tfNumero.Text.Length == 0)
                {
                    MessageBox.Show(Textos.txtInformeNumero);
                    return;
                }
                disca(tfNumero.Text);
            }
        }

        #endregion

        private void tbHistorico_ControlAdded(object sender, ControlEventArgs e)
        {

        }

        /// <summary>
        /// base.OnResize runs first so the Resize event still fires. Then the first entry of the
        /// history and schedule panels is stretched to the panel width minus 20, which is the width
        /// the anchored entries after it follow.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (tbHistorico.Controls.Count > 0)
            {
                tbHistorico.Controls[0].Size = new Size(tbHistorico.Width - 20, tbHistorico.Controls[0].Height);
            }

            if (tbAgendamentos.Controls.Count > 0)
            {
                tbAgendamentos.Controls[0].Size = new Size(tbAgendamentos.Width - 20, tbAgendamentos.Controls[0].Height);
            }
        }

        private void tbHistorico_ControlAdded_1(object sender, ControlEventArgs e)
        {
            //remove antigas
            if (tbHistorico.Controls.Count > 15)
            {
                try
                {
                    tbHistorico.Controls[1].Dispose();
                }
                catch (Exception exc)
                {
                    Program.configuracoes.log.Error("Erro ao remover uma ligação do histórico: ", exc);
                }
            }
        }

        private void tbAgendamentos_ControlAdded(object sender, ControlEventArgs e)
        {
            //remove antigas
            if (tbAgendamentos.Controls.Count > 15)
            {
                try
                {
                    tbAgendamentos.Controls[1].Dispose();
                }
                catch (Exception exc)
                {
                    Program.configuracoes.log.Error("Erro ao remover um agendamento: ", exc);
                }
            }
        }

        private void btAddAgendamento_Click(object sender, EventArgs e)
        {
            // The editor is shown modeless and gets this form, so the rest of the window stays
            // usable while it is open.
            AgendamentoEdit ageEdit = new AgendamentoEdit(this);
            ageEdit.Show();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            RamaisMonitor ram = new RamaisMonitor();
            // The monitor window opens 10 pixels to the right of this window, level with its top.
            ram.Location = new Point(this.Location.X + this.Width + 10, this.Location.Y);
            ram.StartPosition = FormStartPosition.Manual;
            ram.Show();
        }

        /// <summary>
        /// Does nothing unless the abrigacampos setting is on. true locks status, queues and
        /// dialing and pauses with reason "Classificando"; false unlocks them and lifts the pause.
        /// </summary>
        public void ToggleObriga(bool obriga)
        {
            if (!Program.configuracoes.abrigacampos) return;
            if(obriga){
                btStatus.Enabled = false;
                tbFilas.Enabled = false;
                tfNumero.Enabled = false;
                btDisca.Enabled = false;
                PausaAgente("Classificando");
            }else{
                btStatus.Enabled = true;
                tbFilas.Enabled = true;
                tfNumero.Enabled = true;
                btDisca.Enabled = true;
                TiraPausaAgente();
            }
        }
    }
}
