/*
 * Holds a record with a start time, number, name, two creator fields and a done flag, plus a
 * Quartz job whose Execute does no work.
 */
using Quartz;
using Quartz.Impl;
using System;
using System.Threading.Tasks;

namespace Xcontact_Agente.Class
{
    public class Agendamento
    {  
        public string uid { get; set; }
        public DateTime data_inicial { get; set; }
        public string numero { get; set; }
        public string nome { get; set; }
        public string ramal_agendador { get; set; }
        public string agente_agendador { get; set; }
        public bool efetuado { get; set; }

    }

    public class AgendamentoJOB : IJob
    {
        /// <summary>
        /// Completes immediately, so each firing of this job ends at once without reading the
        /// context.
        /// </summary>
        public Task Execute(IJobExecutionContext context)
        {
            return Task.CompletedTask;
        }
    }
}
