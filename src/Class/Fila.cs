/*
 * Holds one queue's name, enabled flag and abandoned, waiting and completed call counts.
 */
namespace Xcontact_Agente.Class
{
    public class Fila
    {
        public string fila { get; set; }
        public bool ativada { get; set; }
        public int abandonadas { get; set; }
        public int aguardando { get; set; }
        public int completadas { get; set; }
    }
}
