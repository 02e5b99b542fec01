// Stands in for the online-server client library: socket.io connection to the agent event server.
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Quobject.SocketIoClientDotNet.Client;
using XcontactOnlineLib.Erros;
using XcontactOnlineLib.Eventos;

namespace XcontactOnlineLib
{
    public class XcontactOnline
    {
        private Socket socket;

        public event EventHandler<ConexaoEvento> EventoConexao;
        public event EventHandler<AgenteAdicionado> EventoAgenteAdicionado;
        public event EventHandler<AgentePausa> EventoAgentePausa;
        public event EventHandler<AgenteRemovido> EventoAgenteRemovido;
        public event EventHandler<FilasStatus> EventoFilasStatus;
        public event EventHandler<AgenteStatus> EventoAgenteStatus;
        public event EventHandler<Hangup> EventoHangup;
        public event EventHandler<Newstate> EventoNewstate;
        public event EventHandler<EventoErroConversao> ErroConversao;
        public event EventHandler<string> Debug;
#pragma warning disable 67 // the socket.io client does not report unknown event names
        public event EventHandler<EventoDesconhecido> EventoDesconhecido;
#pragma warning restore 67

        // Connects in the background; events come on the socket's threads.
        public void Conectar(string url)
        {
            socket = IO.Socket(url);
            socket.On(Socket.EVENT_CONNECT, () => Conexao(ConexaoEvento.CONECTADO));
            socket.On(Socket.EVENT_DISCONNECT, () => Conexao(0));
            socket.On(Socket.EVENT_CONNECT_ERROR, () => Conexao(0));
            socket.On("AgenteAdicionado", d => Recebe("AgenteAdicionado", d, EventoAgenteAdicionado));
            socket.On("AgentePausa", d => Recebe("AgentePausa", d, EventoAgentePausa));
            socket.On("AgenteRemovido", d => Recebe("AgenteRemovido", d, EventoAgenteRemovido));
            socket.On("FilasStatus", d => Recebe("FilasStatus", d, EventoFilasStatus));
            socket.On("AgenteStatus", d => Recebe("AgenteStatus", d, EventoAgenteStatus));
            socket.On("Hangup", d => Recebe("Hangup", d, EventoHangup));
            socket.On("Newstate", d => Recebe("Newstate", d, EventoNewstate));
        }

        // Sends {"acao":"<type name>", ...fields} as the socket.io event "acao".
        public void enviaAcao(object acao)
        {
            JObject j = JObject.FromObject(acao);
            j["acao"] = acao.GetType().Name;
            Debug?.Invoke(this, "acao " + j.ToString(Formatting.None));
            socket.Emit("acao", j);
        }

        private void Conexao(int status)
        {
            Debug?.Invoke(this, status == ConexaoEvento.CONECTADO ? "conectado" : "desconectado");
            EventoConexao?.Invoke(this, new ConexaoEvento { Status = status });
        }

        private void Recebe<T>(string evento, object dados, EventHandler<T> handler)
        {
            string json = dados is JToken t ? t.ToString(Formatting.None) : Convert.ToString(dados);
            Debug?.Invoke(this, evento + " " + json);
            T e;
            try
            {
                e = JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception ex)
            {
                ErroConversao?.Invoke(this, new EventoErroConversao { evento = evento, mensagem = ex.Message });
                return;
            }
            handler?.Invoke(this, e);
        }
    }
}
