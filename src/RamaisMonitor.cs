/*
 * Shows extension activity live as the online server reports it. Load creates an XcontactOnline
 * client, subscribes to its two events and connects to Program.configuracoes.iourl. Each handler
 * posts SetRamal to the UI thread, and SetRamal finds or adds the row for that extension and
 * overwrites its state and number columns. FormClosed detaches both handlers.
 */
using System;
using System.Windows.Forms;
using XcontactOnlineLib;
using XcontactOnlineLib.Eventos;

namespace Xcontact_Agente
{
    /// <summary>
    /// Extension monitor: each extension's state and number, from the online server's Newstate and Hangup events.
    /// </summary>
    public partial class RamaisMonitor : Form
    {
        private XcontactOnline online;

        public RamaisMonitor()
        {
            InitializeComponent();
        }

        private void RamaisMonitor_Load(object sender, EventArgs e)
        {
            // Connected once the handle exists, since the events are marshalled with BeginInvoke.
            online = new XcontactOnline();
            online.EventoNewstate += Online_EventoNewstate;
            online.EventoHangup += Online_EventoHangup;
            online.Conectar(Program.configuracoes.iourl);
        }

        private void RamaisMonitor_FormClosed(object sender, FormClosedEventArgs e)
        {
            online.EventoNewstate -= Online_EventoNewstate;
            online.EventoHangup -= Online_EventoHangup;
        }

        private void Online_EventoNewstate(object sender, Newstate e)
        {
            BeginInvoke((MethodInvoker)(() => SetRamal(e.ramal, e.estado, e.numero)));
        }

        private void Online_EventoHangup(object sender, Hangup e)
        {
            // Hangup carries no state, so the row is reset by hand: extension 2001 shows "Livre"
            // and its number column is cleared.
            BeginInvoke((MethodInvoker)(() => SetRamal(e.ramal, "Livre", "")));
        }

        private void SetRamal(string ramal, string estado, string numero)
        {
            // The string indexer looks up the item whose Name equals the key and gives null when
            // there is none. Add(ramal, ramal, -1) sets that Name to the extension, so each
            // extension keeps exactly one row.
            ListViewItem item = lvRamais.Items[ramal];
            if (item == null)
            {
                item = lvRamais.Items.Add(ramal, ramal, -1);
                // The two empty subitems make indexes 1 (state) and 2 (number) exist before they
                // are written below.
                item.SubItems.Add("");
                item.SubItems.Add("");
            }
            item.SubItems[1].Text = estado;
            item.SubItems[2].Text = numero;
        }
    }
}
