// Stands in for the online-server client library: events received from the server.
using System.Collections.Generic;
using XcontactOnlineLib.Objetos;

namespace XcontactOnlineLib.Eventos
{
    public class ConexaoEvento
    {
        public const int CONECTADO = 1;
        public int Status;
    }
    public class AgenteStatus { public Agente agente; }
    public class AgenteAdicionado { public Agente agente; }
    public class AgenteRemovido { public Agente agente; }
    public class AgentePausa { public Agente agente; }
    public class FilasStatus { public List<Fila> Filas; }
    public class Newstate { public string ramal, estado, numero, nome; }
    public class Hangup { public string ramal, numero; }
}

namespace XcontactOnlineLib.Erros
{
    public class EventoErroConversao { public string evento, mensagem; }
    public class EventoDesconhecido { public string evento; }
}
