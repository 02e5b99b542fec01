/*
 * Shows one schedule as a row and forwards its buttons to Principal2: dial its number, open an
 * AgendamentoEdit on the same Agendamento object, or remove it. The constructor only stores the
 * schedule, so UpdateUI must be called to fill the labels.
 */
using System;
using System.Windows.Forms;
using Xcontact_Agente.Class;

namespace Xcontact_Agente
{
    /// <summary>
    /// One schedule row in the Agendamentos tab: date, name or number, dial, edit and delete.
    /// </summary>
    public partial class AgendamentoList : UserControl
    {
        private Principal2 parent;

        public Agendamento agendamento { get; set; }

        public AgendamentoList(Principal2 parent, Agendamento ag)
        {
            this.parent = parent;
            this.agendamento = ag;

            InitializeComponent();
        }

        public void UpdateUI()
        {
            lbData.Text = agendamento.data_inicial.ToString("dd/MM HH:mm");
            // Falls back to the number when the name is null or empty.
            lbNome.Text = string.IsNullOrEmpty(agendamento.nome) ? agendamento.numero : agendamento.nome;
        }

        private void btDisca_Click(object sender, EventArgs e)
        {
            parent.disca(agendamento.numero);
        }

        private void btEdit_Click(object sender, EventArgs e)
        {
            new AgendamentoEdit(parent, agendamento).Show();
        }

        private void btApagar_Click(object sender, EventArgs e)
        {
            parent.RemoveAgendamento(agendamento);
        }
    }
}
