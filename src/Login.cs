/*
 * Shows a borderless login window that posts the typed username and password as JSON to the REST
 * server and, on success, stores the returned User in Program.configuracoes and closes with
 * DialogResult.OK. InitForm builds the controls, sets the language flag and, when the saved config
 * has autologin on, fills in the decrypted credentials and starts a ten-second countdown that
 * submits the login by itself. Picking a language sets the thread UI culture, persists it, then
 * clears and rebuilds every control so the resources load in that culture.
 */
using Xcontact_Agente.Class;
using Xcontact_Agente.Componentes;
using Xcontact_Agente.Properties;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serialization.Json;
using SharpConfig;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xcontact_Agente
{
    public class Login : Form {
        private String lang = null;
        Configuration configX;
        private IContainer components;
        private Button metroButton1;
        private TextBox tfSenha;
        private TextBox tfNome;
        private Label lbMsg;
        private Label lbVersao;
        private Label label1;
        private Label label2;
        private Button btClose;
        private Panel panel1;
        private ImagedComboBox imagedComboBox1;
        private CheckBox SalvarLogin;
        private Button BtLanguage;
        private ContextMenuStrip MenuLanguage;
        private ToolStripMenuItem MenuBR;
        private ToolStripMenuItem MenuES;
        private ToolStripMenuItem MenuUS;
        private Label lbAutoTime;
        private Timer timer1;
        /// <summary>
        /// Seconds left in the autologin countdown; timer1_Tick takes one off per tick and submits
        /// at 0.
        /// </summary>
        int login_time = 10; //10sec

        public Login(){
            XConfig xConfig = new XConfig();
            xConfig.load();
            this.lang = xConfig.lang;
            InitForm();
        }

        /// <summary>
        /// Called from the constructor and again after each language change; the culture must
        /// already be set, since InitializeComponent reads localized resources.
        /// </summary>
        private void InitForm() {
            InitializeComponent();
            //Versão
            lbVersao.Text = Program.configuracoes.versao;
            // A null lang keeps the flag and text from InitializeComponent; any other value not
            // matched below, such as "pt-BR", takes the Brazil default.
            if (lang != null) {
                switch (lang) {
                    case "en-US":
                        BtLanguage.Image = Resources.flag_usa;
                        BtLanguage.Text = "English - US";
                    break;
                    case "es-CL":
                        BtLanguage.Image = Resources.flag_chile;
                        BtLanguage.Text = "Español - Chile";
                    break;
                    default:
                        //Language Default
                        BtLanguage.Image = Resources.flag_brazil;
                        BtLanguage.Text = "Português - Brasil";
                    break;
                }
            }
            //Load configurações
            try {
                configX = Configuration.LoadFromFile(Program.configuracoes.XConfigFileName);
                var section = configX["Configuracoes"];
                // The countdown and the pre-filled fields start only when the autologin key exists
                // and is true.
                if(section.Contains("autologin")){
                    if (configX["Configuracoes"]["autologin"].BoolValue.Equals(true)) {
                        timer1.Start();
                        SalvarLogin.Checked = true;
                        tfNome.Text = section["x_username"].StringValue;
                        tfSenha.Text = EncryptionHelper.Decrypt(section["x_password"].StringValue);
                    }
                }
            } catch(Exception error) {
                Program.configuracoes.log.Error("Erro ao obter configurações do usuário: ", error);
            }
        }

        /// <summary>
        /// Does not call base.OnPaint, so handlers on the Paint event are not raised.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
        }



        // Make Form Movable
        protected override void WndProc(ref Message m) {
            const int WM_NCHITTEST = 0x84;

            // Answering every hit test with HTCAPTION (2) makes the client area act as a title
            // bar, so the borderless form can be dragged.
            if (m.Msg == WM_NCHITTEST) {
                m.Result = (IntPtr)2; //HTCAPTION;
                return;
            }
            base.WndProc(ref m);
        }


        // Evento de clique do botão de login
        private void metroButton1_Click(object sender, EventArgs e) {
            try {
                string urlHostConfig = (Program.configuracoes.servidor_api != null ? Program.configuracoes.servidor_api : Program.configuracoes.servidor);
                var cliente = new RestClient("http://" + urlHostConfig + "/xcontact-rest");
                var request = new RestRequest("login", Method.POST);
                request.RequestFormat = DataFormat.Json;
                var dados = new { username = tfNome.Text, password = tfSenha.Text };
                request.AddBody(dados);
                var response = cliente.Execute(request);
                JsonDeserializer deserializeJson = new JsonDeserializer();
                try {
                    // Erro
                    Dictionary<string, string> error_msg = deserializeJson.Deserialize<Dictionary<string, string>>(response);
                    if (error_msg.ContainsKey("erro")) {
                        string msg = error_msg["msg"];
                        lbMsg.Text = msg;
                    } else {
                        // Sucesso
                        User user = deserializeJson.Deserialize<User>(response);
                        // The user always starts OFFLINE after login, whatever the server sent.
                        user.status = User.OFFLINE;
                        Program.configuracoes.log.Info("Login do usuário: " + user.fullname);
                        Program.configuracoes.user = user;
                        //Save Config:
                        try {
                            // If the config file cannot be loaded, an empty Configuration is used
                            // so the keys below are created from scratch.
                            configX = Configuration.LoadFromFile(Program.configuracoes.XConfigFileName);
                        } catch {
                            configX = new Configuration();
                        }
                        try {
                            // Username and encrypted password are written on each successful
                            // login; only the autologin flag follows the checkbox.
                            configX["Configuracoes"]["autologin"].BoolValue = SalvarLogin.Checked;
                            configX["Configuracoes"]["x_username"].StringValue = tfNome.Text;
                            configX["Configuracoes"]["x_password"].StringValue = EncryptionHelper.Encrypt(tfSenha.Text);
                            // Save Config
                            configX.SaveToFile(Program.configuracoes.XConfigFileName);
                        } catch(Exception error) {
                            Program.configuracoes.log.Error("ERRO AO SALVAR ARQUIVO DE CONFIGURAÇÕES: ", error);
                        }
                        // Reached even when saving the config failed, since that error is only
                        // logged.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }

                } catch(Exception er) {
                    Program.configuracoes.log.Error("Erro na obtenção de dados do webservice: ", er);
                    lbMsg.Text = "Falha ao conectar o servidor. Erro: " + er.Message;
                }
            } catch (Exception er) {
                Program.configuracoes.log.Error("Erro na obtenção de dados do webservice: ", er);
                lbMsg.Text = "Falha ao conectar o servidor. Erro: " + er.Message;
            }
        }


        // Login da enter no campo da senha
        private void tfSenha_KeyDown(object sender, KeyEventArgs e) {
            // Also wired to tfNome, so Enter in either field submits.
            if (e.KeyCode == Keys.Return) {
                metroButton1_Click(sender, e);
            }
        }


        // Fechar formulário
        private void btClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Keeps the field and the XConfig file in step so the next start uses the same language.
        /// </summary>
        private void SaveLang(String lang) {
            this.lang = lang;
            XConfig xConfig = new XConfig();
            xConfig.load();
            xConfig.lang = lang;
            xConfig.Save();
        }

        private void imagedComboBox1_SelectedValueChanged(object sender, EventArgs e) {
            ComboBoxItem selected = (ComboBoxItem)((ImagedComboBox)sender).SelectedItem;
            if (!this.lang.Equals(selected.sigla)) { 
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(selected.sigla);
                SaveLang(selected.sigla);
                // The old timer is disposed before InitForm, which through InitializeComponent
                // creates a new one.
                timer1.Dispose();
                this.Controls.Clear();
                InitForm();
            }
        }

        private void BtLanguage_Click(object sender, EventArgs e) {
            MenuLanguage.Show(BtLanguage, 0,0);
        }

        private void MenuBR_Click(object sender, EventArgs e) {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pt-BR");
            SaveLang("pt-BR");
            timer1.Dispose();
            this.Controls.Clear();
            InitForm();
        }

        private void MenuES_Click(object sender, EventArgs e) {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es-CL");
            SaveLang("es-CL");
            timer1.Dispose();
            this.Controls.Clear();
            InitForm();
        }

        private void MenuUS_Click(object sender, EventArgs e) {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            SaveLang("en-US");
            timer1.Dispose();
            this.Controls.Clear();
            InitForm();
        }

        /// <summary>
        /// Interval is 1000 ms, so with login_time at 10 the tenth tick brings it to 0, stops the
        /// timer and logs in.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            login_time--;
            lbAutoTime.Text = login_time.ToString();
            if (login_time.Equals(0)) { // stop timer
                timer1.Stop();
                metroButton1_Click(sender, e);
            }
        }

        /// <summary>
        /// Bound to Click, not CheckedChanged, so only a user click stops the countdown; InitForm
        /// setting Checked does not.
        /// </summary>
        private void SalvarLogin_CheckedChanged(object sender, EventArgs e) {
            timer1.Stop();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources reads each control's text and layout by name for the current UI culture,
        /// which is why a language change reruns this method.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.metroButton1 = new System.Windows.Forms.Button();
            this.tfSenha = new System.Windows.Forms.TextBox();
            this.tfNome = new System.Windows.Forms.TextBox();
            this.lbMsg = new System.Windows.Forms.Label();
            this.lbVersao = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SalvarLogin = new System.Windows.Forms.CheckBox();
            this.BtLanguage = new System.Windows.Forms.Button();
            this.MenuLanguage = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuBR = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuES = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuUS = new System.Windows.Forms.ToolStripMenuItem();
            this.lbAutoTime = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.MenuLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // metroButton1
            // 
            this.metroButton1.BackColor = System.Drawing.Color.DimGray;
            this.metroButton1.FlatAppearance.BorderSize = 0;
            this.metroButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.metroButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.metroButton1, "metroButton1");
            this.metroButton1.ForeColor = System.Drawing.Color.White;
            this.metroButton1.Name = "metroButton1";
            this.metroButton1.UseVisualStyleBackColor = false;
            this.metroButton1.Click += new System.EventHandler(this.metroButton1_Click);
            // 
            // tfSenha
            // 
            resources.ApplyResources(this.tfSenha, "tfSenha");
            this.tfSenha.Name = "tfSenha";
            this.tfSenha.UseSystemPasswordChar = true;
            this.tfSenha.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tfSenha_KeyDown);
            // 
            // tfNome
            // 
            resources.ApplyResources(this.tfNome, "tfNome");
            this.tfNome.Name = "tfNome";
            this.tfNome.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tfSenha_KeyDown);
            // 
            // lbMsg
            // 
            this.lbMsg.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbMsg, "lbMsg");
            this.lbMsg.ForeColor = System.Drawing.Color.OrangeRed;
            this.lbMsg.Name = "lbMsg";
            // 
            // lbVersao
            // 
            resources.ApplyResources(this.lbVersao, "lbVersao");
            this.lbVersao.BackColor = System.Drawing.Color.Transparent;
            this.lbVersao.ForeColor = System.Drawing.Color.DimGray;
            this.lbVersao.Name = "lbVersao";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.BackColor = System.Drawing.Color.Transparent;
            this.btClose.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btClose.FlatAppearance.BorderSize = 0;
            this.btClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.btClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.OrangeRed;
            this.btClose.Image = Resources.Close_18_b;
            this.btClose.Name = "btClose";
            this.btClose.TabStop = false;
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.LightSlateGray;
            this.panel1.Name = "panel1";
            // 
            // SalvarLogin
            // 
            this.SalvarLogin.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.SalvarLogin, "SalvarLogin");
            this.SalvarLogin.ForeColor = System.Drawing.Color.Black;
            this.SalvarLogin.Name = "SalvarLogin";
            this.SalvarLogin.UseVisualStyleBackColor = false;
            this.SalvarLogin.Click += new System.EventHandler(this.SalvarLogin_CheckedChanged);
            // 
            // BtLanguage
            // 
            this.BtLanguage.BackColor = System.Drawing.Color.Transparent;
            this.BtLanguage.FlatAppearance.BorderSize = 0;
            this.BtLanguage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.BtLanguage, "BtLanguage");
            this.BtLanguage.ForeColor = System.Drawing.Color.White;
            this.BtLanguage.Image = Resources.flag_brazil;
            this.BtLanguage.Name = "BtLanguage";
            this.BtLanguage.UseVisualStyleBackColor = false;
            this.BtLanguage.Click += new System.EventHandler(this.BtLanguage_Click);
            // 
            // MenuLanguage
            // 
            this.MenuLanguage.BackColor = System.Drawing.Color.White;
            this.MenuLanguage.ImageScalingSize = new System.Drawing.Size(24, 16);
            this.MenuLanguage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuBR,
            this.MenuES,
            this.MenuUS});
            this.MenuLanguage.Name = "MenuLanguage";
            resources.ApplyResources(this.MenuLanguage, "MenuLanguage");
            // 
            // MenuBR
            // 
            this.MenuBR.Image = Resources.flag_brazil;
            this.MenuBR.Name = "MenuBR";
            resources.ApplyResources(this.MenuBR, "MenuBR");
            this.MenuBR.Click += new System.EventHandler(this.MenuBR_Click);
            // 
            // MenuES
            // 
            this.MenuES.Image = Resources.flag_chile;
            this.MenuES.Name = "MenuES";
            resources.ApplyResources(this.MenuES, "MenuES");
            this.MenuES.Click += new System.EventHandler(this.MenuES_Click);
            // 
            // MenuUS
            // 
            this.MenuUS.Image = Resources.flag_usa;
            this.MenuUS.Name = "MenuUS";
            resources.ApplyResources(this.MenuUS, "MenuUS");
            this.MenuUS.Click += new System.EventHandler(this.MenuUS_Click);
            // 
            // lbAutoTime
            // 
            this.lbAutoTime.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbAutoTime, "lbAutoTime");
            this.lbAutoTime.ForeColor = System.Drawing.Color.White;
            this.lbAutoTime.Name = "lbAutoTime";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Login
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = Resources.login_fundo;
            this.Controls.Add(this.lbAutoTime);
            this.Controls.Add(this.BtLanguage);
            this.Controls.Add(this.SalvarLogin);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbVersao);
            this.Controls.Add(this.lbMsg);
            this.Controls.Add(this.metroButton1);
            this.Controls.Add(this.tfSenha);
            this.Controls.Add(this.tfNome);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.MenuLanguage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
