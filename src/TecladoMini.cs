using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xcontact_Agente
{
    /// <summary>
    /// DTMF keypad for the current call: each key (button or keyboard) is sent with SendTone.
    /// </summary>
    public partial class TecladoMini : Form
    {
        private const string Teclas = "123456789*0#";
        private Principal2 parent;

        public TecladoMini(Principal2 parent)
        {
            this.parent = parent;
            InitializeComponent();

            // The 12 keys, 3 per row, below the digits label.
            for (int i = 0; i < Teclas.Length; i++)
            {
                Button bt = new Button();
                bt.Text = Teclas[i].ToString();
                bt.Location = new Point(12 + (i % 3) * 43, 38 + (i / 3) * 43);
                bt.Size = new Size(40, 40);
                bt.TabStop = false;
                bt.Click += (s, e) => Envia(((Button)s).Text);
                Controls.Add(bt);
            }
        }

        private void Envia(string tecla)
        {
            lbDigitos.Text += tecla;
            parent.SendTone(tecla);
        }

        private void TecladoMini_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Teclas.IndexOf(e.KeyChar) >= 0)
            {
                Envia(e.KeyChar.ToString());
            }
        }
    }
}
