/*
 * Data shapes for calls: Ligacao for calls the agent handles, LigacaoApiV2 for one entry of an API
 * v2 listing, and RespostaApiv2 for the reply that wraps that listing, which must be parsed a
 * second time to get the entries. The classes are plain property bags with no behaviour beyond
 * default values.
 */
using System;
using System.Collections.Generic;

namespace Xcontact_Agente.Class
{
    /// <summary>
    /// A call, live or from the history. Times are kept as DateTime; espera, falando and
    /// duracao_total as "hh:mm:ss".
    /// </summary>
    public class Ligacao
    {
        public const string ENTRANTE = "Entrante";
        public const string SAINTE = "Sainte";
        public const string FINALIZADA = "Finalizada";

        public int connid { get; set; }
        public int lineid { get; set; }
        public int confline { get; set; }
        public string sentido { get; set; }
        public string status { get; set; }
        public DateTime calldate { get; set; }
        public DateTime callstable { get; set; }
        public DateTime callend { get; set; }
        public string espera { get; set; }
        public string falando { get; set; }
        public string duracao_total { get; set; }
        public string nome { get; set; }
        public string numero { get; set; }
        public string callid { get; set; }
        public string fila { get; set; }
        public string origem { get; set; }
        public string destino { get; set; }
        public Dictionary<string, string> adcionais { get; set; }
        public string classificacao { get; set; }
        /// <summary>
        /// Classificar treats zero or less as no choice and sends null for these.
        /// </summary>
        public long id_classificacao { get; set; }
        public long id_subclassificacao { get; set; }
        public string obs { get; set; }
        public string protocolo { get; set; }
        public bool classificada_server { get; set; }
        public bool reagendada { get; set; }
        /// <summary>
        /// The default window runs from 08:00 to 18:00 of the day the object is created, because
        /// DateTime.Today is read at construction, not when the value is used.
        /// </summary>
        public DateTime ReagendaIni { get; set; } = DateTime.Today.AddHours(8);
        public DateTime ReagendaFim { get; set; } = DateTime.Today.AddHours(18);
    }

    /// <summary>
    /// A call as the API v2 lists it.
    /// </summary>
    public class LigacaoApiV2
    {
        public const string ENTRANTE = "Entrante";

        public DateTime calldate { get; set; }
        public string callid { get; set; }
        public string classificacao { get; set; }
        /// <summary>
        /// Nullable here, unlike in Ligacao, so an absent classification can stay null instead of
        /// becoming zero.
        /// </summary>
        public long? id_classificacao { get; set; }
        public long? id_subclassificacao { get; set; }
        public string observacao { get; set; }
        public string protocolo { get; set; }
        public string numero { get; set; }
        public string sentido { get; set; }
        public string duracao { get; set; }
        public string espera { get; set; }
    }

    /// <summary>
    /// API v2 envelope: dados carries the JSON text of the list.
    /// </summary>
    public class RespostaApiv2
    {
        public bool error { get; set; }
        public string message { get; set; }
        public string dados { get; set; }
    }
}
