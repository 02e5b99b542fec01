// Stands in for the outside softphone SDK (COM): plain SIP over UDP, six lines, no audio, events on the creating thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SIPVoipSDK
{
    public delegate void _IAbtoPhoneEvents_OnPhoneNotifyEventHandler(string Msg);
    public delegate void _IAbtoPhoneEvents_OnEstablishedConnectionEventHandler(string AddrFrom, string AddrTo, int ConnectionId, int LineId);
    public delegate void _IAbtoPhoneEvents_OnIncomingCallEventHandler(string AddrFrom, int LineId);
    public delegate void _IAbtoPhoneEvents_OnEstablishedCallEventHandler(string Msg, int LineId);
    public delegate void _IAbtoPhoneEvents_OnInitializedEventHandler(string Msg);
    public delegate void _IAbtoPhoneEvents_OnPlayFinishedEventHandler(string Msg);
    public delegate void _IAbtoPhoneEvents_OnUnRegisteredEventHandler(string Msg);
    public delegate void _IAbtoPhoneEvents_OnRegisteredEventHandler(string Msg);

    public class CAbtoPhone
    {
#pragma warning disable CS0067 // sem áudio nem desregistro: nunca disparados
        public event _IAbtoPhoneEvents_OnHoldCallEventHandler OnHoldCall;
        public event _IAbtoPhoneEvents_OnRemoteAlertingEventHandler OnRemoteAlerting;
        public event _IAbtoPhoneEvents_OnPhoneNotifyEventHandler OnPhoneNotify;
        public event _IAbtoPhoneEvents_OnClearedConnectionEventHandler OnClearedConnection;
        public event _IAbtoPhoneEvents_OnClearedCallEventHandler OnClearedCall;
        public event _IAbtoPhoneEvents_OnEstablishedConnectionEventHandler OnEstablishedConnection;
        public event _IAbtoPhoneEvents_OnIncomingCallEventHandler OnIncomingCall;
        public event _IAbtoPhoneEvents_OnEstablishedCallEventHandler OnEstablishedCall;
        public event _IAbtoPhoneEvents_OnLineSwichedEventHandler OnLineSwiched;
        public event _IAbtoPhoneEvents_OnInitializedEventHandler OnInitialized;
        public event _IAbtoPhoneEvents_OnPlayFinishedEventHandler OnPlayFinished;
        public event _IAbtoPhoneEvents_OnUnRegisteredEventHandler OnUnRegistered;
        public event _IAbtoPhoneEvents_OnRegisteredEventHandler OnRegistered;
        public event _IAbtoPhoneEvents_OnVolumeUpdatedEventHandler OnVolumeUpdated;
#pragma warning restore CS0067

        public int PlaybackVolume { get; set; } = 50;
        public int RecordVolume { get; set; } = 50;
        public int PlaybackMuted { get; set; }
        public int RecordMuted { get; set; }
        public CConfig Config { get; } = new CConfig();

        const int SAINDO = 1, TOCANDO = 2, ATENDENDO = 3, ATIVA = 4;
        const string CT = "Content-Type: application/sdp\r\n";

        class Linha
        {
            public int id, cseq, estado;
            public string callId, lhdr, rhdr, alvo, branch;   // lhdr/rhdr: From/To local e remoto com tag
            public bool espera, cancelado;
            public Msg convite;
            public Dictionary<int, bool> reinvites = new Dictionary<int, bool>();
        }

        class Msg
        {
            public string linha, corpo = "";
            public List<string[]> hs = new List<string[]>();
            public Msg(string t)
            {
                int i = t.IndexOf("\r\n\r\n");
                if (i >= 0) { corpo = t.Substring(i + 4); t = t.Substring(0, i); }
                var ls = t.Split(new[] { "\r\n" }, StringSplitOptions.None);
                linha = ls[0];
                foreach (var l in ls.Skip(1))
                {
                    int p = l.IndexOf(':');
                    if (p > 0) hs.Add(new[] { l.Substring(0, p).Trim(), l.Substring(p + 1).Trim() });
                }
            }
            public string H(string n) { var h = hs.FirstOrDefault(x => x[0].Equals(n, StringComparison.OrdinalIgnoreCase)); return h != null ? h[1] : ""; }
            public bool Resposta { get { return linha.StartsWith("SIP/2.0"); } }
            public int Codigo { get { return int.Parse(linha.Split(' ')[1]); } }
            public string Razao { get { var p = linha.Split(new[] { ' ' }, 3); return p.Length > 2 ? p[2] : ""; } }
            public string Metodo { get { return Resposta ? H("CSeq").Split(' ').Last() : linha.Split(' ')[0]; } }
            public int CSeq { get { return int.Parse(H("CSeq").Split(' ')[0]); } }
        }

        readonly Linha[] linhas = new Linha[7];
        readonly Dictionary<string, string> sipOut = new Dictionary<string, string>();
        Msg sipIn;
        int linhaAtual = 1, porta, regCseq;
        bool regAuth;
        string host, regCallId = Guid.NewGuid() + "@127.0.0.1", regTag = Tag(), snapshot;
        UdpClient sock;
        IPEndPoint srv;
        SynchronizationContext ctx;

        /// <summary>
        /// In this stub ApplyConfig only keeps a text copy of Config for CancelConfig to restore,
        /// and nothing is reapplied; settings take effect only when Initialize reads them. The SDK
        /// applies the settings when ApplyConfig is called.
        /// </summary>
        public void ApplyConfig() { snapshot = Config.Texto(); }

        public void CancelConfig() { if (snapshot != null) Config.Ler(snapshot); }

        public void Initialize()
        {
            ctx = SynchronizationContext.Current;
            var d = Config.RegDomain.Split(':');
            host = d[0];
            // RegDomain goes through IPAddress.Parse, so this stub accepts only a numeric address
            // with an optional port (default 5060), and a host name throws here. The SDK also
            // accepts a domain name.
            srv = new IPEndPoint(IPAddress.Parse(host), d.Length > 1 ? int.Parse(d[1]) : 5060);
            sock = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            porta = ((IPEndPoint)sock.Client.LocalEndPoint).Port;
            new Thread(Receber) { IsBackground = true }.Start();
            Raise(() => OnInitialized?.Invoke("Initialized"));
            lock (this) Registrar("");
        }

        public void SetCurrentLine(int lineId)
        {
            if (lineId == linhaAtual) return;
            linhaAtual = lineId;
            Raise(() => OnLineSwiched?.Invoke(lineId));
        }

        public string GetSIPHeaderValue(string name) { lock (this) return sipIn != null ? sipIn.H(name) : ""; }

        public void SetSIPHeaderValue(string name, string value) { lock (this) sipOut[name] = value; }

        public int StartCall2(string numero)
        {
            lock (this)
            {
                int id = Livre();
                if (id == 0) return -1;
                var l = linhas[id] = new Linha { id = id, estado = SAINDO, callId = Guid.NewGuid() + "@127.0.0.1",
                    alvo = "sip:" + numero + "@" + host, lhdr = "<sip:" + Config.RegUser + "@" + host + ">;tag=" + Tag() };
                l.rhdr = "<" + l.alvo + ">";
                Convidar(l, string.Concat(sipOut.Select(h => h.Key + ": " + h.Value + "\r\n")));
                sipOut.Clear();
                SetCurrentLine(id);
                return id;
            }
        }

        public void AnswerCall() { AnswerCallLine(linhaAtual); }

        public void AnswerCallLine(int lineId)
        {
            lock (this)
            {
                var l = linhas[lineId];
                if (l == null || l.estado != TOCANDO) return;
                l.estado = ATENDENDO;   // estabelecida no ACK
                Resp(l.convite, l.lhdr, 200, "OK", Sdp(false));
            }
        }

        public void HangUp(int connectionId)
        {
            lock (this)
            {
                var l = linhas[connectionId];
                if (l == null) return;
                if (l.estado == SAINDO)
                {
                    l.cancelado = true;   // termina no 487
                    Req("CANCEL", l.alvo, l.branch, l.lhdr, l.rhdr, l.callId, l.cseq, "", "");
                }
                else if (l.estado == TOCANDO)
                {
                    Resp(l.convite, l.lhdr, 486, "Busy Here", "");
                    Fim(l, "Rejected", 0);
                }
                else
                {
                    NoDialogo(l, "BYE", "", "");
                    Fim(l, "Hangup", 0);
                }
            }
        }

        public void HoldRetrieveCall(int lineId)
        {
            lock (this)
            {
                var l = Ativa(lineId);
                if (l == null) return;
                l.espera = !l.espera;
                Convidar(l, "");
                l.reinvites[l.cseq] = l.espera;
            }
        }

        // Conferência sem áudio: basta retomar a linha se estiver em espera
        public void JoinToCurrentCall(int lineId)
        {
            lock (this)
            {
                var l = Ativa(lineId);
                if (l != null && l.espera) HoldRetrieveCall(lineId);
            }
        }

        public void TransferConnection(int connectionId, string destino)
        {
            lock (this)
            {
                var l = Ativa(connectionId);
                if (l != null) NoDialogo(l, "REFER", "Refer-To: <sip:" + destino + "@" + host + ">\r\nReferred-By: " + SemTag(l.lhdr) + "\r\n", "");
            }
        }

        public void AttendedTransferCallLine(int lineId1, int lineId2)
        {
            lock (this)
            {
                Linha l1 = Ativa(lineId1), l2 = Ativa(lineId2);
                if (l1 == null || l2 == null) return;
                string replaces = Uri.EscapeDataString(l2.callId + ";to-tag=" + TagDe(l2.rhdr) + ";from-tag=" + TagDe(l2.lhdr));
                NoDialogo(l1, "REFER", "Refer-To: <" + UriDe(l2.rhdr) + "?Replaces=" + replaces + ">\r\nReferred-By: " + SemTag(l1.lhdr) + "\r\n", "");
            }
        }

        public void SendTone(string tons)
        {
            lock (this)
            {
                var l = Ativa(linhaAtual);
                if (l != null)
                    foreach (char c in tons)
                        NoDialogo(l, "INFO", "Content-Type: application/dtmf-relay\r\n", "Signal=" + c + "\r\nDuration=160\r\n");
            }
        }

        void Receber()
        {
            var de = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                byte[] b;
                try { b = sock.Receive(ref de); }
                catch (SocketException) { continue; }
                try { lock (this) Tratar(new Msg(Encoding.UTF8.GetString(b))); }
                catch (Exception) { }   // mensagem malformada: descartada
            }
        }

        void Tratar(Msg m)
        {
            string cid = m.H("Call-ID");
            var l = linhas.FirstOrDefault(x => x != null && x.callId == cid);
            if (m.Resposta)
            {
                int c = m.Codigo;
                if (cid == regCallId)
                    TratarRegistro(m, c);
                else if (l != null && m.Metodo == "INVITE" && c < 200)
                {
                    if (c > 100 && l.estado == SAINDO) Raise(() => OnRemoteAlerting?.Invoke(l.id, c, m.Razao));
                }
                else if (l != null && m.Metodo == "INVITE")
                    TratarFinal(l, m, c);
                return;
            }
            string met = m.Metodo;
            if (met == "INVITE" && l == null)
            {
                int id = Livre();
                if (id == 0) { Resp(m, m.H("To") + ";tag=" + Tag(), 486, "Busy Here", ""); return; }
                l = linhas[id] = new Linha { id = id, estado = TOCANDO, callId = cid, convite = m,
                    lhdr = m.H("To") + ";tag=" + Tag(), rhdr = m.H("From"), alvo = UriDe(m.H("Contact") != "" ? m.H("Contact") : m.H("From")) };
                sipIn = m;
                Resp(m, l.lhdr, 180, "Ringing", "");
                Raise(() => OnIncomingCall?.Invoke(SemTag(l.rhdr), l.id));
            }
            else if (met == "ACK")
            {
                if (l != null && l.estado == ATENDENDO) { l.estado = ATIVA; Estabelecida(l); }
            }
            else if (met == "CANCEL")
            {
                Resp(m, m.H("To"), 200, "OK", "");
                if (l != null && l.estado == TOCANDO)
                {
                    Resp(l.convite, l.lhdr, 487, "Request Terminated", "");
                    Fim(l, "Cancelled", 0);
                }
            }
            else if (met == "INVITE") { }   // INVITE repetido
            else
            {
                Resp(m, m.H("To"), 200, "OK", "");
                if (met == "BYE" && l != null) Fim(l, "Disconnected", 0);
            }
        }

        void TratarFinal(Linha l, Msg m, int c)
        {
            if (l.estado == SAINDO) l.rhdr = m.H("To");
            if (c < 300)
            {
                if (m.H("Contact") != "") l.alvo = UriDe(m.H("Contact"));
                Req("ACK", l.alvo, Branch(), l.lhdr, l.rhdr, l.callId, m.CSeq, "", "");
            }
            else
                Req("ACK", l.alvo, l.branch, l.lhdr, m.H("To"), l.callId, m.CSeq, "", "");
            bool espera;
            if (l.reinvites.TryGetValue(m.CSeq, out espera))
            {
                l.reinvites.Remove(m.CSeq);
                if (c < 300) Raise(() => OnHoldCall?.Invoke(l.id, espera ? 1 : 0));
            }
            else if (l.estado == SAINDO && c < 300 && !l.cancelado)
            {
                l.estado = ATIVA;
                Estabelecida(l);
            }
            else if (l.estado == SAINDO)
            {
                if (c < 300) NoDialogo(l, "BYE", "", "");
                if (l.cancelado) Fim(l, "Cancelled", 0);
                else Fim(l, c + " " + m.Razao, c);
            }
        }

        void TratarRegistro(Msg m, int c)
        {
            if (c < 200) return;
            if (c == 401 && !regAuth)
            {
                regAuth = true;
                string w = m.H("WWW-Authenticate"), uri = "sip:" + host;
                string realm = Regex.Match(w, "realm=\"([^\"]*)\"").Groups[1].Value, nonce = Regex.Match(w, "nonce=\"([^\"]*)\"").Groups[1].Value;
                string resposta = Md5(Md5(Config.RegUser + ":" + realm + ":" + Config.RegPass) + ":" + nonce + ":" + Md5("REGISTER:" + uri));
                Registrar("Authorization: Digest username=\"" + Config.RegUser + "\", realm=\"" + realm + "\", nonce=\"" + nonce +
                    "\", uri=\"" + uri + "\", response=\"" + resposta + "\", algorithm=MD5\r\n");
            }
            else
                Raise(() => OnRegistered?.Invoke(c < 300 ? "Registration success" : "Registration failed: " + c + " " + m.Razao));
        }

        void Registrar(string auth)
        {
            string aor = "<sip:" + Config.RegUser + "@" + host + ">";
            // The stub registers once with Expires 3600 and never refreshes. Because of regAuth it
            // answers a 401 only once, and a second 401 is reported as a failure. The SDK keeps
            // the registration alive.
            Req("REGISTER", "sip:" + host, Branch(), aor + ";tag=" + regTag, aor, regCallId, ++regCseq, "Expires: 3600\r\n" + auth, "");
        }

        void Estabelecida(Linha l)
        {
            Raise(() => OnEstablishedConnection?.Invoke(SemTag(l.rhdr), SemTag(l.lhdr), l.id, l.id));
            Raise(() => OnEstablishedCall?.Invoke("Established", l.id));
        }

        void Fim(Linha l, string msg, int status)
        {
            linhas[l.id] = null;
            Raise(() => OnClearedCall?.Invoke(msg, status, l.id));
            Raise(() => OnClearedConnection?.Invoke(l.id, l.id));
        }

        // INVITE inicial (com os cabeçalhos extras) ou re-INVITE de espera/retomada
        void Convidar(Linha l, string extra)
        {
            l.branch = Branch();
            Req("INVITE", l.alvo, l.branch, l.lhdr, l.rhdr, l.callId, ++l.cseq, extra + CT, Sdp(l.espera));
        }

        void NoDialogo(Linha l, string met, string extra, string corpo)
        {
            Req(met, l.alvo, Branch(), l.lhdr, l.rhdr, l.callId, ++l.cseq, extra, corpo);
        }

        void Req(string met, string uri, string branch, string from, string to, string cid, int cseq, string extra, string corpo)
        {
            Enviar(met + " " + uri + " SIP/2.0", "Via: SIP/2.0/UDP 127.0.0.1:" + porta + ";branch=" + branch + ";rport\r\nMax-Forwards: 70\r\nFrom: " +
                from + "\r\nTo: " + to + "\r\nCall-ID: " + cid + "\r\nCSeq: " + cseq + " " + met + "\r\n" + extra, corpo);
        }

        void Resp(Msg r, string to, int cod, string razao, string corpo)
        {
            var cab = new StringBuilder();
            foreach (var h in r.hs)
                if (new[] { "via", "from", "call-id", "cseq" }.Contains(h[0].ToLowerInvariant())) cab.Append(h[0] + ": " + h[1] + "\r\n");
            Enviar("SIP/2.0 " + cod + " " + razao, cab + "To: " + to + "\r\n" + (corpo != "" ? CT : ""), corpo);
        }

        void Enviar(string inicio, string cab, string corpo)
        {
            var b = Encoding.UTF8.GetBytes(inicio + "\r\n" + cab + "Contact: <sip:" + Config.RegUser + "@127.0.0.1:" + porta +
                ">\r\nContent-Length: " + Encoding.UTF8.GetByteCount(corpo) + "\r\n\r\n" + corpo);
            sock.Send(b, b.Length, srv);
        }

        string Sdp(bool espera)
        {
            return "v=0\r\no=- 1 1 IN IP4 127.0.0.1\r\ns=-\r\nc=IN IP4 127.0.0.1\r\nt=0 0\r\nm=audio " + (porta + 2) +
                " RTP/AVP 0\r\na=" + (espera ? "sendonly" : "sendrecv") + "\r\n";
        }

        void Raise(Action a)
        {
            if (ctx != null) ctx.Post(_ => a(), null);
            else a();
        }

        int Livre() { for (int i = 1; i < linhas.Length; i++) if (linhas[i] == null) return i; return 0; }
        Linha Ativa(int id) { var l = id > 0 && id < linhas.Length ? linhas[id] : null; return l != null && l.estado == ATIVA ? l : null; }
        static string Tag() { return Guid.NewGuid().ToString("N").Substring(0, 10); }
        static string Branch() { return "z9hG4bK" + Tag(); }
        static string TagDe(string h) { return Regex.Match(h, ";tag=([^;>\\s]+)").Groups[1].Value; }
        static string SemTag(string h) { return Regex.Replace(h, ";tag=[^;]*", ""); }
        static string UriDe(string h) { int a = h.IndexOf('<'); return a >= 0 ? h.Substring(a + 1, h.IndexOf('>') - a - 1) : h.Split(';')[0].Trim(); }
        static string Md5(string s)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(x => x.ToString("x2")));
        }
    }
}
