/*
 * Starts the desktop application: it stamps the version into the shared configuration and logs
 * startup, then either loads saved settings, applies their UI language and runs the main form
 * after a successful login, or, when no configuration exists, offers to open the server
 * configuration form. Any exception escaping this path is logged as fatal and the user may
 * restart.
 */
using log4net;
using System;
using System.Windows.Forms;
using Xcontact_Agente.Class;

namespace Xcontact_Agente
{
    internal static class Program
    {
        /// <summary>
        /// Assigned only after the login dialog returns OK; otherwise it stays null.
        /// </summary>
        public static Principal2 mainform;

        /// <summary>
        ///  Configurações da aplicação
        /// </summary>
        public static Xcontact_Agente.Class.XConfig configuracoes = new XConfig();

        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                configuracoes.versao = "Dorlelix Agente .NET v" + Application.ProductVersion;
                
                Console.WriteLine(Application.ProductName + " iniciado na versão " + configuracoes.versao);
                configuracoes.log.Info(Application.ProductName + " iniciado na versão " + configuracoes.versao);
               
                // load must come before the culture line, since lang is read from the loaded
                // settings.
                if (configuracoes.isConfigurado())
                {
                    configuracoes.load();
                    // Set before Login is created so the forms built afterwards use this language.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(configuracoes.lang);

                    Login frmlogin = new Login();
                    if (frmlogin.ShowDialog() == DialogResult.OK)
                    {
                        mainform = new Principal2();
                        // Blocks until the main form closes, then Main returns.
                        Application.Run(mainform);
                    }

                }
                else
                {
                    if (System.Windows.Forms.MessageBox.Show("Nenhum arquivo de configuração foi encontrado. Gostária de configurar agora?",
                        "Dorlelix Agente SIP - Configurações não encontrada.",MessageBoxButtons.YesNo)==DialogResult.Yes)
                    {
                        // When this form closes the application ends without showing the login.
                        Application.Run(new ServerConfig());
                    }

                }

                
            }
            catch (Exception ex)
            {
                configuracoes.log.Fatal("Erro fatal na aplicação: ",ex);
                if (MessageBox.Show(ex.Message + Environment.NewLine +"Esse erro foi registrado em log. Gostaria de reiniciar o aplicativo?", "Xcontact agente SIP - Desculpe, ocorreu um erro",
                    MessageBoxButtons.YesNo,MessageBoxIcon.Hand) == DialogResult.Yes) 
                {
                     Application.Restart();
                }
                
            }

            

        }



    }
}
