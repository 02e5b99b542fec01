/*
 * Displays one queue's counters (waiting, received, abandoned) and a login checkbox in a row,
 * tinting the row while the agent is logged in to it. The constructor and UpdateUI copy the same
 * Fila fields into the controls. Clicking the checkbox recolors the row and asks the owning
 * Principal2 to toggle that queue, unless the user is paused and tries to log in.
 */
using System;
using System.Windows.Forms;

using Xcontact_Agente.Class;
using System.Drawing;

namespace Xcontact_Agente
{

    public partial class UserFilaForm : UserControl
    {
        /// <summary>
        /// Owner that receives the toggleFila calls; set once in the constructor.
        /// </summary>
        private Principal2 principal;

        public Fila fila { get; private set; }

        public UserFilaForm(Fila fila, Principal2 parent)
        {
            this.fila = fila;
            this.principal = parent;

            // Must run before the lines below, because it creates the controls they write to.
            InitializeComponent();

            lbFila.Text = fila.fila;
            btAbandonadas.Text = fila.abandonadas.ToString();
            btAguardando.Text = fila.aguardando.ToString();
            btRecebidas.Text = fila.completadas.ToString();
            btLogin.Checked = fila.ativada;

            if (fila.ativada)
            {
                this.BackColor = Color.Honeydew;
            }
            else
            {
                this.BackColor = Color.Transparent;
            }

            // The label, icon and checkbox copy the row color so the whole row shares the tint.
            lbFila.BackColor = this.BackColor;
            this.pictureBox1.BackColor = this.BackColor;
            btLogin.BackColor = this.BackColor;
        }

        /// <summary>
        /// Repeats the constructor's display logic. Setting Checked here does not raise Click, so
        /// refreshing never calls toggleFila.
        /// </summary>
        public void UpdateUI(Fila fila)
        {
            this.fila = fila;
            lbFila.Text = fila.fila;
            btAbandonadas.Text = fila.abandonadas.ToString();
            btAguardando.Text = fila.aguardando.ToString();
            btRecebidas.Text = fila.completadas.ToString();
            btLogin.Checked = fila.ativada;

            if (fila.ativada)
            {
                this.BackColor = Color.Honeydew;
            }
            else
            {
                this.BackColor = Color.Transparent;
            }

            lbFila.BackColor = this.BackColor;
            this.pictureBox1.BackColor = this.BackColor;
            btLogin.BackColor = this.BackColor;
        }

        private void btLogin_CheckedChanged(object sender, EventArgs e)
        {

        }


        private void btLogin_Click(object sender, EventArgs e)
        {            
            // When Click fires, Checked already holds the new state, so only a login attempt while
            // paused is refused and undone.
            if ((Program.configuracoes.user.status == User.PAUSA) && btLogin.Checked)
            {
                MessageBox.Show("Para logar em uma nova fila você não pode estar em pausa em outras.");
                btLogin.Checked = false;
                return;
            }

            if (btLogin.Checked)
            {
                this.BackColor = Color.Honeydew;
                lbFila.BackColor = this.BackColor;
                this.pictureBox1.BackColor = this.BackColor;
                btLogin.BackColor = this.BackColor;
                // The queue is identified by its name string.
                principal.toggleFila(fila.fila, true);
            }
            else
            {
                this.BackColor = Color.Transparent;
                lbFila.BackColor = this.BackColor;
                this.pictureBox1.BackColor = this.BackColor;
                btLogin.BackColor = this.BackColor;
                principal.toggleFila(fila.fila, false);
            }
        }
    }
}
