using System.Collections.Generic;

namespace Xcontact_Agente.Class
{
    /// <summary>
    /// Agent returned by the login. Status numbers follow the server's device states, with PAUSA
    /// standing for the server's paused state (10).
    /// </summary>
    public class User
    {
        public const int OFFLINE = 0;
        public const int ONLINE = 1;
        public const int OCUPADO = 2;
        public const int PAUSA = 3;
        public const string FILAUNICA = "FILAUNICA";

        public long id { get; set; }
        public string fullname { get; set; }
        /// <summary>
        /// Asterisk interface, e.g. "SIP/1001".
        /// </summary>
        public string ramal { get; set; }
        public string senha_ramal { get; set; }
        public string modo { get; set; }
        public int status { get; set; }
        public string status_descricao { get; set; } = "Pausa";
        public List<Fila> filas { get; set; }

        public string ramalnumero()
        {
            return ramal.Substring(ramal.IndexOf('/') + 1);
        }
    }
}
