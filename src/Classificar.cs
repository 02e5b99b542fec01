/*
 * Builds the classification body from a Ligacao and posts it on a thread-pool task, so the caller
 * does not wait for the network. Envia is the shared sender, also used by EnviarLigacaoStatus: it
 * serializes any object to JSON, posts it to the given resource under the configured API server,
 * and logs any exception instead of throwing it.
 */
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Serialization.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xcontact_Agente.Class;

namespace Xcontact_Agente
{
    /// <summary>
    /// Sends a call's classification, notes and protocol to the server in the background.
    /// </summary>
    public class Classificar
    {
        private Principal2 parent;
        private Ligacao ligacao;

        public Classificar(Principal2 parent, Ligacao ligacao)
        {
            this.parent = parent;
            this.ligacao = ligacao;
        }

        public void start()
        {
            ClassificacaoSend envio = new ClassificacaoSend();
            envio.uniqueid = ligacao.callid;
            // Zero or negative ids become null, so a call without a classification sends null
            // instead of 0; e.g. id_classificacao 0 gives null and 7 gives 7.
            envio.id_classificacao = ligacao.id_classificacao > 0 ? ligacao.id_classificacao : (long?)null;
            envio.id_subclassificacao = ligacao.id_subclassificacao > 0 ? ligacao.id_subclassificacao : (long?)null;
            envio.obs = ligacao.obs;
            envio.protocolo = ligacao.protocolo;
            Task.Run(() => Envia("classificacao", envio));
        }

        /// <summary>
        /// Posts the body as JSON (Json.NET) to the REST server; an "erro" answer is logged.
        /// </summary>
        public static void Envia(string recurso, object corpo)
        {
            try
            {
                RestClient cliente = new RestClient("http://" + Program.configuracoes.servidor_api + "/xcontact-rest");
                var pedido = new RestRequest(recurso, Method.POST);
                pedido.AddParameter("application/json", JsonConvert.SerializeObject(corpo), ParameterType.RequestBody);
                IRestResponse resposta = cliente.Execute(pedido);
                // The reply is read as a flat string map, and an error is logged only when it has
                // an erro key, using its msg text.
                var respostaErro = new JsonDeserializer().Deserialize<Dictionary<string, string>>(resposta);
                if (respostaErro.ContainsKey("erro"))
                {
                    Program.configuracoes.log.Error("Erro no envio de " + recurso + ": " + respostaErro["msg"]);
                }
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no envio de " + recurso, e);
            }
        }
    }
}
