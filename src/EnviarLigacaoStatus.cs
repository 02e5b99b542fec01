/*
 * Snapshots a call's state and the agent's extension and name into an anonymous object and posts
 * it to the ligacao_status resource through Classificar.Envia on a thread-pool task, so failures
 * end up in the log, not with the caller.
 */
using System.Threading.Tasks;
using Xcontact_Agente.Class;

namespace Xcontact_Agente
{
    /// <summary>
    /// Sends a call's state change to the server in the background (status_ligacao).
    /// </summary>
    public class EnviarLigacaoStatus
    {
        private Principal2 parent;
        private Ligacao ligacao;
        private User agente;

        public EnviarLigacaoStatus(Principal2 parent, Ligacao ligacao, User agente)
        {
            this.parent = parent;
            this.ligacao = ligacao;
            this.agente = agente;
        }

        public void start()
        {
            // Values are read here, on the calling thread, so later changes to the Ligacao do not
            // alter what is sent.
            var corpo = new
            {
                callid = ligacao.callid,
                status = ligacao.status,
                sentido = ligacao.sentido,
                numero = ligacao.numero,
                nome = ligacao.nome,
                fila = ligacao.fila,
                ramal = agente.ramal,
                agente = agente.fullname
            };
            Task.Run(() => Classificar.Envia("ligacao_status", corpo));
        }
    }
}
