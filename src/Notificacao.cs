using System;
using System.Windows.Forms;

namespace Xcontact_Agente
{
    /// <summary>
    /// Small notice at the bottom right (failed call). Principal2 reuses one instance, so closing hides it.
    /// </summary>
    public partial class Notificacao : Form
    {
        public Notificacao()
        {
            InitializeComponent();
        }

        public void UpdateMsg(string msg)
        {
            lbMsg.Text = msg;
        }

        private void btFechar_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void Notificacao_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
