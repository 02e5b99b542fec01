/*
 * Reads a destination number and passes it, with the call given by the opener, to
 * Principal2.TransferConnection, then closes.
 */
using System;
using System.Windows.Forms;
using Xcontact_Agente.Class;
using Xcontact_Agente.Lang;

namespace Xcontact_Agente
{
    /// <summary>
    /// Blind transfer of a call to a number typed by the agent.
    /// </summary>
    public partial class TransferPopup : Form
    {
        private Principal2 parent;
        private Ligacao ligacao;

        public TransferPopup(Principal2 parent, Ligacao l)
        {
            this.parent = parent;
            this.ligacao = l;
            InitializeComponent();
        }

        private void btTransferir_Click(object sender, EventArgs e)
        {
            // A blank or all-space entry shows the localized prompt and leaves the popup open.
            // Otherwise the trimmed text is sent, so " 2001 " transfers to 2001.
            if (tfDestino.Text.Trim().Length == 0)
            {
                MessageBox.Show(Textos.txtInformeNumero);
                return;
            }
            parent.TransferConnection(ligacao, tfDestino.Text.Trim());
            Close();
        }
    }
}
