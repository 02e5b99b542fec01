/*
 * Shows one row of the call history for a single call: it picks a direction icon and tooltip, the
 * talk or wait time, the contact name or number, the classification and the call time, and lets
 * the user redial or open the call's popup. The constructor only stores the parent window and the
 * call, so the labels keep their designer values until UpdateUI is called. Clicks on any label go
 * through OpenPopup, which reuses the parent's single popup window. All child controls share one
 * pair of mouse handlers, so the whole row highlights together.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Xcontact_Agente;
using System.Resources;
using System.Reflection;

namespace Xcontact_Agente
{
    public class HistoricoLigacaoTodas : UserControl
    {

        /// <summary>
        /// The call this row displays; UpdateUI reads all of its text and images from here.
        /// </summary>
        public Xcontact_Agente.Class.Ligacao ligacao { get; set; }
        /// <summary>
        /// Background color saved on MouseEnter and put back on MouseLeave.
        /// </summary>
        private Color corfundo;
        /// <summary>
        /// Owner window; it provides the shared popup and the dialing call.
        /// </summary>
        private Principal2 parent;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btDisca;
        private System.Windows.Forms.Label lbSentido;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lbDuracao;
        private System.Windows.Forms.Label lbData;
        private System.Windows.Forms.Label lbNome;
        private System.Windows.Forms.Label lbClassificacao;

        public HistoricoLigacaoTodas(Principal2 parent, Xcontact_Agente.Class.Ligacao l)
        {
            this.parent = parent;
            ligacao = l;
            InitializeComponent();
        }


        /// <summary>
        /// Fills every label and tooltip from the call. Each text starts as a built-in Portuguese
        /// default and is then replaced by the matching entry in the Lang.Textos resources.
        /// </summary>
        public void UpdateUI()
        {

            //Ligação efetuada com sucesso
            String txtEfetuadaSucesso = "Ligação efetuada com sucesso";

            //Ligação recebida
            String txtRecebida = "Ligação recebida";

            //Duração da chamada
            String txtDuracao = "Duração da chamada";

            //Ligação efetuada mas não completada
            String txtSainteFalha = "Ligação efetuada mas não completada";

            //Ligação não atendida
            String txtNaoAtendida = "Ligação não atendida";

            //Tempo de espera
            String txtEspera = "Tempo de espera";

            //Não classificada
            String txtNaocla = "Não classificada";

            // Each lookup below is wrapped on its own, so a missing resource set or key keeps that
            // one default while the other strings still load; ?? also keeps the default when
            // GetString returns null.
            ResourceManager resManager = new ResourceManager("Xcontact_Agente.Lang.Textos", typeof(HistoricoLigacaoTodas).Assembly);

            try
            {
                txtEfetuadaSucesso = resManager.GetString("txtEfetuadaSucesso") ?? txtEfetuadaSucesso;
            }
            catch (Exception)
            {
            }

            try
            {
                txtRecebida = resManager.GetString("txtRecebida") ?? txtRecebida;
            }
            catch (Exception)
            {
            }

            try
            {
                txtDuracao = resManager.GetString("txtDuracao") ?? txtDuracao;
            }
            catch (Exception)
            {
            }

            try
            {
                txtSainteFalha = resManager.GetString("txtSainteFalha") ?? txtSainteFalha;
            }
            catch (Exception)
            {
            }

            try
            {
                txtNaoAtendida = resManager.GetString("txtNaoAtendida") ?? txtNaoAtendida;
            }
            catch (Exception)
            {
            }

            try
            {
                txtEspera = resManager.GetString("txtEspera") ?? txtEspera;
            }
            catch (Exception)
            {
            }

            try
            {
                txtNaocla = resManager.GetString("txtNaocla") ?? txtNaocla;
            }
            catch (Exception)
            {
            }

            // Mostrar tempo de duração da chamada, caso a chamada tenha sido atendida (Fonte Asterisco)
            if (ligacao.callstable >= ligacao.calldate)
            {
                // The equal-timestamp case also takes this branch, so a call whose stable time
                // equals its start time counts as answered and shows falando rather than espera.
                lbDuracao.Text = ligacao.falando;

                // A direction of "Sainte" uses the callout images and any other value uses the
                // callin images; the same test picks the tooltip text.
                lbSentido.Image = (ligacao.sentido.Equals("Sainte") ? Xcontact_Agente.Properties.Resources.callout_nova18 : Xcontact_Agente.Properties.Resources.callin_nova18);
                toolTip1.SetToolTip(lbSentido, ligacao.sentido.Equals("Sainte") ? txtEfetuadaSucesso : txtRecebida);

                toolTip1.SetToolTip(lbDuracao, txtDuracao);
            }
            else
            {
                // Unanswered branch: the label shows the wait time, and the icons switch to the
                // failure variants.
                lbDuracao.Text = ligacao.espera;
                lbSentido.Image = (ligacao.sentido.Equals("Sainte") ? Xcontact_Agente.Properties.Resources.callout_nova_falha_v18 : Xcontact_Agente.Properties.Resources.callin_nova_falha_v18);
                toolTip1.SetToolTip(lbSentido, ligacao.sentido.Equals("Sainte") ? txtSainteFalha : txtNaoAtendida);

                toolTip1.SetToolTip(lbDuracao, txtEspera);
            }


            // Name is preferred when it is non-null and non-empty; otherwise the number is shown.
            if (ligacao.nome != null && ligacao.nome.Length > 0)
            {
                lbNome.Text = ligacao.nome;
            }
            else
            {
                lbNome.Text = ligacao.numero;
            }


            // Only a positive id counts as classified. Its text uses the configured text color by
            // name, while unclassified rows show the localized default in red.
            if (ligacao.id_classificacao > 0)
            {
                lbClassificacao.Text = ligacao.classificacao;
                lbClassificacao.ForeColor = Color.FromName(Program.configuracoes.cordotexto);
            }
            else
            {
                lbClassificacao.Text = txtNaocla;
                lbClassificacao.ForeColor = System.Drawing.Color.Red;
            }



            // For outgoing calls this overrides the name chosen above, so the number is always
            // shown.
            if (ligacao.sentido.Equals("Sainte"))
            {
                lbNome.Text = ligacao.numero;
            }

            // Day/month with 24-hour time; the year is not shown.
            lbData.Text = ligacao.calldate.ToString("dd/MM HH:mm");
        }


        /// <summary>
        /// If the shared popup is already open, it is only restored from minimized and keeps its
        /// current call. Otherwise it is loaded with this row's call and shown owned by the parent.
        /// </summary>
        private void OpenPopup()
        {
            if (parent.popup.Visible)
            {
                if (parent.popup.WindowState == FormWindowState.Minimized)
                {
                    parent.popup.WindowState = FormWindowState.Normal;
                }
                return;
            }
            parent.popup.UpdateUI(ligacao);

            // Manual start position is required for the Location assignment below to take effect
            // when Show is called.
            parent.popup.StartPosition = FormStartPosition.Manual;
            parent.popup.Location = new Point(parent.Location.X + parent.Width / 2 - parent.Width / 2, parent.Location.Y + parent.Height / 2 - parent.Height / 2);
            parent.popup.Show(parent);
        }

        private void HistoricoLigacaoTodas_MouseEnter(object sender, EventArgs e)
        {
            // Saving before highlighting lets MouseLeave restore whatever color the row had,
            // rather than a fixed one.
            corfundo = this.BackColor;
            this.BackColor = System.Drawing.Color.WhiteSmoke;

        }

        private void HistoricoLigacaoTodas_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = corfundo;

        }

        private void lbNome_Click(object sender, EventArgs e)
        {
            OpenPopup();
        }

        private void lbSentido_Click(object sender, EventArgs e)
        {
            OpenPopup();
        }

        private void lbLetra_Click(object sender, EventArgs e)
        {
            OpenPopup();
        }

        private void lbData_Click(object sender, EventArgs e)
        {
            OpenPopup();
        }

        private void lbDuracao_Click(object sender, EventArgs e)
        {
            OpenPopup();
        }

        /// <summary>
        /// Redials the stored number through the parent, whatever the call's direction was.
        /// </summary>
        private void btDisca_Click(object sender, EventArgs e)
        {
            parent.disca(ligacao.numero);
        }

        private void lbClassificacao_Click(object sender, EventArgs e)
        {
            OpenPopup();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls, with sizes, positions and texts applied from this control's
        /// resource file. Every label and the dial button are wired to the shared highlight
        /// handlers, and clickable labels open the popup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoricoLigacaoTodas));
            this.lbClassificacao = new System.Windows.Forms.Label();
            this.lbDuracao = new System.Windows.Forms.Label();
            this.lbData = new System.Windows.Forms.Label();
            this.lbNome = new System.Windows.Forms.Label();
            this.lbSentido = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btDisca = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbClassificacao
            // 
            resources.ApplyResources(this.lbClassificacao, "lbClassificacao");
            this.lbClassificacao.BackColor = System.Drawing.Color.Transparent;
            this.lbClassificacao.Name = "lbClassificacao";
            this.toolTip1.SetToolTip(this.lbClassificacao, resources.GetString("lbClassificacao.ToolTip"));
            this.lbClassificacao.Click += new System.EventHandler(this.lbClassificacao_Click);
            this.lbClassificacao.MouseEnter += new System.EventHandler(this.HistoricoLigacaoTodas_MouseEnter);
            this.lbClassificacao.MouseLeave += new System.EventHandler(this.HistoricoLigacaoTodas_MouseLeave);
            // 
            // lbDuracao
            // 
            this.lbDuracao.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbDuracao, "lbDuracao");
            this.lbDuracao.Name = "lbDuracao";
            this.lbDuracao.Click += new System.EventHandler(this.lbDuracao_Click);
            this.lbDuracao.MouseEnter += new System.EventHandler(this.HistoricoLigacaoTodas_MouseEnter);
            this.lbDuracao.MouseLeave += new System.EventHandler(this.HistoricoLigacaoTodas_MouseLeave);
            // 
            // lbData
            // 
            this.lbData.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbData, "lbData");
            this.lbData.Name = "lbData";
            this.lbData.Click += new System.EventHandler(this.lbData_Click);
            this.lbData.MouseEnter += new System.EventHandler(this.HistoricoLigacaoTodas_MouseEnter);
            this.lbData.MouseLeave += new System.EventHandler(this.HistoricoLigacaoTodas_MouseLeave);
            // 
            // lbNome
            // 
            this.lbNome.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbNome, "lbNome");
            this.lbNome.Name = "lbNome";
            this.lbNome.Click += new System.EventHandler(this.lbNome_Click);
            this.lbNome.MouseEnter += new System.EventHandler(this.HistoricoLigacaoTodas_MouseEnter);
            this.lbNome.MouseLeave += new System.EventHandler(this.HistoricoLigacaoTodas_MouseLeave);
            // 
            // lbSentido
            // 
            resources.ApplyResources(this.lbSentido, "lbSentido");
            this.lbSentido.BackColor = System.Drawing.Color.Transparent;
            this.lbSentido.Name = "lbSentido";
            this.lbSentido.Click += new System.EventHandler(this.lbSentido_Click);
            this.lbSentido.MouseEnter += new System.EventHandler(this.HistoricoLigacaoTodas_MouseEnter);
            this.lbSentido.MouseLeave += new System.EventHandler(this.HistoricoLigacaoTodas_MouseLeave);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.Name = "panel1";
            // 
            // btDisca
            // 
            resources.ApplyResources(this.btDisca, "btDisca");
            this.btDisca.BackColor = System.Drawing.Color.Transparent;
            this.btDisca.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.btDisca.FlatAppearance.BorderSize = 0;
            this.btDisca.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.btDisca.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.btDisca.Image = Xcontact_Agente.Properties.Resources.Phone_181;
            this.btDisca.Name = "btDisca";
            this.toolTip1.SetToolTip(this.btDisca, resources.GetString("btDisca.ToolTip"));
            this.btDisca.UseVisualStyleBackColor = false;
            this.btDisca.Click += new System.EventHandler(this.btDisca_Click);
            this.btDisca.MouseEnter += new System.EventHandler(this.HistoricoLigacaoTodas_MouseEnter);
            this.btDisca.MouseLeave += new System.EventHandler(this.HistoricoLigacaoTodas_MouseLeave);
            // 
            // HistoricoLigacaoTodas
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btDisca);
            this.Controls.Add(this.lbClassificacao);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbDuracao);
            this.Controls.Add(this.lbSentido);
            this.Controls.Add(this.lbNome);
            this.Controls.Add(this.lbData);
            this.Name = "HistoricoLigacaoTodas";
            this.MouseEnter += new System.EventHandler(this.HistoricoLigacaoTodas_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.HistoricoLigacaoTodas_MouseLeave);
            this.ResumeLayout(false);
        }
    }
}
