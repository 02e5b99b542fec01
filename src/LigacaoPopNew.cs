using System;
using System.Windows.Forms;
using Xcontact_Agente.Lang;

namespace Xcontact_Agente
{
    /// <summary>
    /// New call from the call popup (a second call allows conference and attended transfer).
    /// </summary>
    public partial class LigacaoPopNew : Form
    {
        public LigacaoPopNew()
        {
            InitializeComponent();
        }

        private void btDiscar_Click(object sender, EventArgs e)
        {
            if (tfNumero.Text.Trim().Length == 0)
            {
                MessageBox.Show(Textos.txtInformeNumero);
                return;
            }
            Program.mainform.disca(tfNumero.Text.Trim());
            Close();
        }
    }
}
