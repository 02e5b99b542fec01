/*
 * Implements a borderless settings dialog for sound devices, the ring tone, auto-answer,
 * auto-pause and the form's colours. The constructor applies the current colours and fills the
 * colour lists. Load then fills the device lists from phoneCfg and NAudio, and SetDataToControls
 * selects the stored values from the settings file and from phoneCfg. The save button calls
 * GetDataFromControls, which writes the controls back to phoneCfg and to the same file, then
 * closes with DialogResult.OK. The caller must assign phoneCfg before the form loads, and configX
 * carries the loaded file from SetDataToControls to the save.
 */
using NAudio.Wave;
using SharpConfig;
using SIPVoipSDK;
using static Xcontact_Agente.Program;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Xcontact_Agente
{
    public partial class Configuracoes : Form
    {
        /// <summary>
        /// Set by the caller before Load, which dereferences it right away; edits land here only
        /// when the user saves.
        /// </summary>
        public CConfig phoneCfg;
        /// <summary>
        /// Holds the file loaded in SetDataToControls, so saving rewrites only the keys this form
        /// sets and keeps any others.
        /// </summary>
        Configuration configX;

        /// <summary>
        /// Either 0 or 1 after a save; it mirrors CkAutoatendimento so the caller can read it once
        /// the dialog closes.
        /// </summary>
        public int autoatendimento;

        public Configuracoes()
        {
            InitializeComponent();

            Color myFundo = Color.FromName(configuracoes.cordefundo);
            Color myFonte = Color.FromName(configuracoes.cordotexto);

            this.BackColor = myFundo;
            this.ForeColor = myFonte;

            foreach (Control ctl in Controls)
            {
                configuracoes.UpdateColorControls(ctl, myFundo, myFonte);
            }

            // Lists the public static properties declared on Color itself, which are its named
            // colours; Transparent is left out as a choice.
            PropertyInfo[] colorInfoArr = typeof(Color).GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);

            cbCorDeFundo.Items.Clear();
            cbCorDoTexto.Items.Clear();
            foreach (PropertyInfo colorInfo in colorInfoArr)
            {
                if (colorInfo.Name.Equals("Transparent"))
                    continue;
                cbCorDeFundo.Items.Add(colorInfo.Name);
                cbCorDoTexto.Items.Add(colorInfo.Name);
            }
            // These defaults hold only until Load, where SetDataToControls replaces them with any
            // colours stored in the file.
            cbCorDeFundo.SelectedItem = "White";
            cbCorDoTexto.SelectedItem = "Black";

        }

        private void cmbboxClr_DrawItem(object sender, DrawItemEventArgs e)
        {
            var graphics = e.Graphics;
            var rectangle = e.Bounds;

            // Index is -1 when there is no item to draw, so nothing is painted then.
            if (e.Index >= 0)
            {
                // Use the name to get the defined color.
                var item = ((ComboBox)sender).Items[e.Index].ToString();

                var color = Color.FromName(item);


                using (var fonte = new Font("Segoe UI", 9.75f, FontStyle.Regular))
                    graphics.DrawString(item, fonte, Brushes.Black, rectangle.X, rectangle.Top);

                // The swatch starts 110 pixels from the left so it sits beside the colour name
                // drawn just above.
                using (var pincel = new SolidBrush(color))
                    graphics.FillRectangle(pincel, rectangle.X + 110, rectangle.Y + 5, rectangle.Width - 10, rectangle.Height - 10);
            }
        }

        /// <summary>
        /// The form has no border style, so a light gray frame is drawn around the client area
        /// instead.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle,
                Color.LightGray, ButtonBorderStyle.Solid);
        }
        protected override void WndProc(ref Message m)
        {
            // For WM_NCHITTEST, answering HTCAPTION lets the user drag the borderless form from
            // any bare part of its surface.
            if (m.Msg == 0x84)
            {
                m.Result = (IntPtr)2;//htcaption
            }
            else
                base.WndProc(ref m);
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            // The lists must be filled before SetDataToControls, which can only select entries
            // that already exist.
            for (int i = 0; i < phoneCfg.PlaybackDeviceCount; i++)
            {
                cbSomSaida.Items.Add(phoneCfg[i]);
            }

            for (int i = 0; i < phoneCfg.RecordDeviceCount; i++)
            {
                cbMicrofone.Items.Add(phoneCfg.get_RecordDevice(i));
            }

            // The Default entry carries id -1 and is preselected, so cbToque has a selection even
            // without a stored device.
            cbToque.Items.Add(new devicestoque(-1, "Default"));
            cbToque.SelectedIndex = 0;
            for (int n = 0; n < WaveOut.DeviceCount; n++)
            {
                WaveOutCapabilities caps = WaveOut.GetCapabilities(n);
                cbToque.Items.Add(new devicestoque(n, caps.ProductName));
            }


            SetDataToControls();
        }

        private void SetDataToControls()
        {
            try
            {
                // If the file cannot be loaded for any reason, an empty configuration is used and
                // every control keeps its current value.
                configX = Configuration.LoadFromFile(configuracoes.XConfigFileName);
            }
            catch (Exception)
            {
                configX = new Configuration();
            }

            Section section = configX["Configuracoes"];
            if (section.Contains("autoatendimento"))
            {
                autoatendimento = section["autoatendimento"].IntValue;
            }
            if (section.Contains("cordefundo"))
            {
                cbCorDeFundo.SelectedItem = section["cordefundo"].StringValue;
            }
            if (section.Contains("cordotexto"))
            {
                cbCorDoTexto.SelectedItem = section["cordotexto"].StringValue;
            }
            if (section.Contains("autopausaagendamento"))
            {
                cbAutoPausaAgendamento.Checked = section["autopausaagendamento"].BoolValue;
            }
            CkAutoatendimento.Checked = autoatendimento != 0 ? true : false;
            if (section.Contains("toquedevice"))
            {
                // Example: with items Default(-1), 0, 1 and 2 and a stored value of 2, index 3 is
                // selected; a stored id that matches no device leaves Default selected.
                for(int i = 0; i < cbToque.Items.Count; i++)
                {
                    devicestoque device = ((devicestoque)cbToque.Items[i]);
                    if(section["toquedevice"].IntValue == device.id)
                    {
                        cbToque.SelectedIndex = i;
                    }
                }
            }

            // IndexOf gives -1 when the active device is not in the list, which leaves the box
            // with no selection.
            cbSomSaida.SelectedIndex = cbSomSaida.Items.IndexOf(phoneCfg.ActivePlaybackDevice);
            cbMicrofone.SelectedIndex = cbMicrofone.Items.IndexOf(phoneCfg.ActiveRecordDevice);
            ckCancelaEco.Checked = phoneCfg.EchoCancelationEnabled != 0 ? true : false;
            ckReducaoRuido.Checked = phoneCfg.NoiseReductionEnabled != 0 ? true : false;
            ckAutoGanho.Checked = phoneCfg.AutoGainControlEnabled != 0 ? true : false;
            if (section.Contains("ativatoque"))
            {
                // The checkbox starts checked, so only a stored 0 turns it off.
                ativarring.Checked = section["ativatoque"].IntValue == 0 ? false : true;
            }
            tfRingFile.Text = phoneCfg.RingToneFile;
        }

        private void GetDataFromControls()
        {
            // An empty selection is written as an empty device name.
            phoneCfg.ActivePlaybackDevice = cbSomSaida.SelectedItem != null ? cbSomSaida.SelectedItem.ToString() : "";
            phoneCfg.ActiveRecordDevice = cbMicrofone.SelectedItem != null ? cbMicrofone.SelectedItem.ToString() : "";
            phoneCfg.EchoCancelationEnabled = ckCancelaEco.Checked ? 1 : 0;
            phoneCfg.NoiseReductionEnabled = ckReducaoRuido.Checked ? 1 : 0;
            phoneCfg.AutoGainControlEnabled = ckAutoGanho.Checked ? 1 : 0;
            // An empty path falls back to telephone-ring.wav.
            phoneCfg.RingToneFile = tfRingFile.Text != "" ? tfRingFile.Text : ("telephone-ring.wav");

            try
            {
                configX["Configuracoes"]["autoatendimento"].IntValue = CkAutoatendimento.Checked ? 1 : 0;
                configX["Configuracoes"]["autopausaagendamento"].BoolValue = cbAutoPausaAgendamento.Checked;
                autoatendimento = CkAutoatendimento.Checked ? 1 : 0;
                configX["Configuracoes"]["cordefundo"].StringValue = (string)cbCorDeFundo.SelectedItem;
                configX["Configuracoes"]["cordotexto"].StringValue = (string)cbCorDoTexto.SelectedItem;
                // Load always gives cbToque a selection; if it had none, the cast would yield
                // null, the next line would throw, and the handler below would report it without
                // saving.
                devicestoque device = ((devicestoque)cbToque.SelectedItem);
                configX["Configuracoes"]["toquedevice"].IntValue = device.id;
                configX["Configuracoes"]["ativatoque"].IntValue = ativarring.Checked ? 1 : 0;
                // Saves to the same path it was loaded from.
                configX.SaveToFile(configuracoes.XConfigFileName);


            }
            catch (Exception ex)
            {
                MessageBox.Show("ERRO AO SALVAR ARQUIVO DE CONFIGURAÇÕES: \n" + ex.Message);
                configuracoes.log.Error("ERRO AO SALVAR ARQUIVO DE CONFIGURAÇÕES: ", ex);
            }
            
        }

        /// <summary>
        /// The dialog closes with OK even when writing the file failed; phoneCfg has already been
        /// updated by then.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            GetDataFromControls();
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes without saving and without setting DialogResult to OK.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Previews the chosen colours on this form only; they are stored only when the user saves.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string sFundo = (string)cbCorDeFundo.SelectedItem;
            string sFonte = (string)cbCorDoTexto.SelectedItem;

            Color myFundo = Color.FromName(sFundo);
            Color myFonte = Color.FromName(sFonte);

            this.BackColor = myFundo;
            this.ForeColor = myFonte;

            //Como as demais cores não alteram a partir do controle pai Configuracoes, então é preciso fazer a alteração manualmente nos demain controles.
            foreach (Control ctl in this.Controls)
            {
                UpdateColorControls(ctl, myFundo, myFonte);
            }

        }

        private void UpdateColorControls(Control myControl, Color fundo, Color fonte)
        {
            // Only these control types are recoloured; buttons, check boxes, combo boxes and text
            // boxes keep their own colours.
            if (myControl is Label || myControl is RichTextBox || myControl is TabControl || myControl is TabPage || myControl is GroupBox)
            {
                myControl.BackColor = fundo;
                myControl.ForeColor = fonte;
            }


            // Every child is visited whatever its type, so nested labels are reached, e.g. form →
            // tabControl1 → tabPage1 → groupBox3 → metroLabel14.
            foreach (Control ctl in myControl.Controls)
            {
                UpdateColorControls(ctl, fundo, fonte);
            }
        }

        private void btMudarRing_Click_1(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                openFileDialog1.Filter = "Arquivos de áudio (*.wav;*.mp3)|*.wav;*.mp3";

                // Cancelling leaves the current path as it was.
                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                    return;


                tfRingFile.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Pairs an output device number with its name for cbToque: -1 for Default, otherwise the
        /// NAudio WaveOut device number; ToString supplies the text the combo box shows.
        /// </summary>
        private class devicestoque
        {
            public int id;
            public string nome;

            public devicestoque(int id, string nome)
            {
                this.id = id;
                this.nome = nome;
            }

            public override string ToString()
            {
                return nome;
            }
        }
    }
}
