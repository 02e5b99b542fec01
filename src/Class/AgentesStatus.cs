/*
 * Plain data class holding an id, name, command string and an editable flag.
 */
using System;
using XcontactOnlineLib;

namespace Xcontact_Agente.Class
{
    class AgentesStatus
    {
        public Int64 id { get; set; }
        public string nome { get; set; }
        public string comando { get; set; }
        public Boolean editavel { get; set; }
    }
}
