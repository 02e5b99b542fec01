/*
 * Collects a callback's number, name, date and time and hands the result to
 * Principal2.SaveAgendamento. The one-argument constructor starts both pickers at the current
 * moment. The two-argument one chains to it, then overwrites the fields with an existing schedule,
 * and that same object is filled and saved instead of a new one with a fresh uid.
 */
using System;
using System.Windows.Forms;
using Xcontact_Agente.Class;
using Xcontact_Agente.Lang;

namespace Xcontact_Agente
{
    /// <summary>
    /// New or edited schedule (callback): number, name, date and time.
    /// </summary>
    public partial class AgendamentoEdit : Form
    {
        private Principal2 parent;
        private Agendamento ag;

        public AgendamentoEdit(Principal2 parent)
        {
            this.parent = parent;
            InitializeComponent();
            dtData.Value = DateTime.Now;
            dtHora.Value = DateTime.Now;
        }

        public AgendamentoEdit(Principal2 parent, Agendamento ag) : this(parent)
        {
            this.ag = ag;
            tfNumero.Text = ag.numero;
            tfNome.Text = ag.nome;
            dtData.Value = ag.data_inicial;
            dtHora.Value = ag.data_inicial;
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            if (tfNumero.Text.Trim().Length == 0)
            {
                MessageBox.Show(Textos.txtInformeNumero);
                return;
            }

            // An edited schedule keeps its uid, so Principal2 updates its row and job.
            Agendamento a = ag ?? new Agendamento { uid = Guid.NewGuid().ToString() };
            a.numero = tfNumero.Text.Trim();
            a.nome = tfNome.Text;
            // Only the date part of dtData and the hour and minute of dtHora are used, and seconds
            // become zero; e.g. a date of the 5th and a time of 14:30:47 give the 5th at 14:30:00.
            a.data_inicial = dtData.Value.Date + new TimeSpan(dtHora.Value.Hour, dtHora.Value.Minute, 0);
            a.ramal_agendador = parent.agente.ramalnumero();
            a.agente_agendador = parent.agente.fullname;
            parent.SaveAgendamento(a);
            Close();
        }
    }
}
