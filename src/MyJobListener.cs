/*
 * Quartz calls JobWasExecuted on its own thread after the schedule's job has run; the listener
 * hands the work to the UI thread through BeginInvoke and returns at once, while the other two
 * callbacks do nothing. Executa pauses the agent first when configured, then dials, marks the
 * schedule efetuado, removes its row and sends it to the server; any exception is logged with the
 * schedule's uid.
 */
using Quartz;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xcontact_Agente.Class;

namespace Xcontact_Agente
{
    /// <summary>
    /// Listens to one schedule's job: when it has run, the callback is dialled on the UI thread,
    /// marked efetuado on the server and its row leaves the list.
    /// </summary>
    public class MyJobListener : IJobListener
    {
        public Principal2 parent;
        public Agendamento agendamento;

        public string Name { get; set; }

        public Task JobToBeExecuted(IJobExecutionContext context, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.CompletedTask;
        }

        public Task JobExecutionVetoed(IJobExecutionContext context, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.CompletedTask;
        }

        public Task JobWasExecuted(IJobExecutionContext context, JobExecutionException jobException, CancellationToken cancellationToken = default(CancellationToken))
        {
            parent.BeginInvoke(new Action(Executa));
            return Task.CompletedTask;
        }

        private void Executa()
        {
            try
            {
                SharpConfig.Section configxs = parent.configX["Configuracoes"];
                // A missing key counts as false, so the pause only happens when the option is
                // present and true.
                if (configxs.Contains("autopausaagendamento") && configxs["autopausaagendamento"].BoolValue)
                {
                    parent.PausaAgente("Agendamento");
                }
                parent.disca(agendamento.numero);
                // Set before sending so the server receives the schedule as done.
                agendamento.efetuado = true;
                parent.RemoveAgendamento(agendamento);
                parent.sendAgendamento(agendamento);
            }
            catch (Exception e)
            {
                Program.configuracoes.log.Error("Erro no agendamento " + agendamento.uid, e);
            }
        }
    }
}
