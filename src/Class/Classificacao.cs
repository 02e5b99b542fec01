/*
 * Two data shapes: an item with id, queue and name, and a payload that refers to classification
 * and subclassification by nullable id alongside a uniqueid, notes and protocol.
 */
using Newtonsoft.Json;

namespace Xcontact_Agente.Class
{
    public class Classificacao
    {
        public long id { get; set; }
        public string fila { get; set; }
        public string nome { get; set; }
    }

    public class ClassificacaoSend
    {
        public string uniqueid { get; set; }
        public long? id_classificacao { get; set; }
        public long? id_subclassificacao { get; set; }
        public string obs { get; set; }
        public string protocolo { get; set; }
        public long? id_origem { get; set; }
        public string luc { get; set; }
    }
}
