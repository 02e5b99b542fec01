/*
 * Checks the server and port typed on first run, stores them in the shared Program.configuracoes
 * and saves them, then closes and asks the user to reopen the application.
 */
using System;
using System.Windows.Forms;

namespace Xcontact_Agente
{
    /// <summary>
    /// First run: asks for the SIP server and port and writes Config.cfg.
    /// </summary>
    public partial class ServerConfig : Form
    {
        public ServerConfig()
        {
            InitializeComponent();
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            int porta;
            // Both fields are trimmed first. A blank server, or a port that int.TryParse rejects
            // such as "50a" or "", stops here with nothing saved. Any integer passes, including 0.
            if (tfServidor.Text.Trim().Length == 0 || !int.TryParse(tfPorta.Text.Trim(), out porta))
            {
                MessageBox.Show("Informe o servidor e uma porta numérica.");
                return;
            }

            Program.configuracoes.servidor = tfServidor.Text.Trim();
            Program.configuracoes.porta = porta;
            Program.configuracoes.Save();

            MessageBox.Show("Configuração salva. Abra o aplicativo novamente.");
            Close();
        }
    }
}
