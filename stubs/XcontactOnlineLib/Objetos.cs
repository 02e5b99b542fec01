// Stands in for the online-server client library: agents and queues as the server reports them.
using System.Collections.Generic;

namespace XcontactOnlineLib.Objetos
{
    public class Agente
    {
        public const int DESCONHECIDO = 0, DISPONIVEL = 1, OCUPADO = 2, INVALIDO = 4, INDISPONIVEL = 5, EM_PAUSA = 10;
        public string ramal, fila, motivo, statusnome;
        public int status, pausa;
    }

    public class Fila
    {
        public string nome;
        public int abandonadas, aguardando, atendidas;
        public List<Agente> agentes;
    }
}
