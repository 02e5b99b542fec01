/*
 * Runs one xUnit test per feature of the agent window against the shared, logged-in Principal2
 * from App. The tests drive it by setting private fields and calling private handlers through H,
 * then check both the controls and the local server's log. xUnit disposes each test's class
 * instance, and Dispose calls H.Limpar, so every test starts with no calls, a cleared hidden popup
 * and no extra forms. Tests that change Program.configuracoes, Config.cfg or the agent's status
 * undo it in finally, because later tests share that state. Log checks first take H.Marca so that
 * only entries from the same test count.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xcontact_Agente;
using Xcontact_Agente.Class;
using Xcontact_Agente.Lang;
using Xunit;

namespace Xcontact_Agente.Tests
{
    /// <summary>
    /// One test per job of the agent desktop, through the running program and the replacement
    /// server.
    /// </summary>
    [Collection("app")]
    public class Jobs : IDisposable
    {
        private readonly App app;
        private readonly Principal2 p;

        /// <summary>
        /// The App arrives from the collection fixture, so main is already logged in and ONLINE.
        /// </summary>
        public Jobs(App app)
        {
            this.app = app;
            p = app.main;
        }

        public void Dispose()
        {
            H.Limpar(p);
        }

        [Fact]
        public void PrimeiraExecucaoGravaConfigCfg()
        {
            string original = File.ReadAllText(H.Cfg);
            try
            {
                // With Config.cfg gone, isConfigurado must report false, as on a first run.
                File.Delete(H.Cfg);
                Assert.False(Program.configuracoes.isConfigurado());
                var form = H.Ui(() => new ServerConfig());
                H.Ui(() =>
                {
                    H.Campo<TextBox>(form, "tfServidor").Text = "127.0.0.1";
                    H.Campo<TextBox>(form, "tfPorta").Text = "5070";
                });
                // The save handler shows a message box, so it is queued with UiAsync and
                // FecharMensagem closes the box. A blocking Ui call would wait on the modal box
                // forever.
                H.UiAsync(() => H.Chamar(form, "btSalvar_Click", form, EventArgs.Empty));
                H.FecharMensagem();
                Assert.True(Program.configuracoes.isConfigurado());
                // Expects the port written in the "name = value" form the settings file uses.
                Assert.Contains("porta = 5070", File.ReadAllText(H.Cfg));
            }
            finally
            {
                // Puts back the original file and reloads it, so later tests keep the server
                // settings the run started with.
                File.WriteAllText(H.Cfg, original);
                Program.configuracoes.load();
            }
        }

        [Fact]
        public void LoginErradoMostraMensagemESalvarLoginPreencheOProximo()
        {
            // Entrar creates a form, so it runs inside H.Ui.
            var errado = H.Ui(() => H.Entrar("maria", "errada"));
            Assert.NotEqual(DialogResult.OK, errado.DialogResult);
            Assert.Equal("Usuário ou senha inválidos", H.Ui(() => H.Campo<Label>(errado, "lbMsg").Text));

            var certo = H.Ui(() =>
            {
                var l = new Login();
                H.Campo<TextBox>(l, "tfNome").Text = "maria";
                H.Campo<TextBox>(l, "tfSenha").Text = "1234";
                // Ticking SalvarLogin makes the successful login store its data. The next Login is
                // then expected to open with the password filled in and timer1 running.
                H.Campo<CheckBox>(l, "SalvarLogin").Checked = true;
                H.Chamar(l, "metroButton1_Click", l, EventArgs.Empty);
                return l;
            });
            Assert.Equal(DialogResult.OK, certo.DialogResult);
            var proximo = H.Ui(() => new Login());
            Assert.Equal("1234", H.Ui(() => H.Campo<TextBox>(proximo, "tfSenha").Text));
            Assert.True(H.Ui(() => H.Campo<System.Windows.Forms.Timer>(proximo, "timer1").Enabled));
            // Stops timer1 so the leftover form does not act on its own during later tests.
            H.Ui(() => H.Campo<System.Windows.Forms.Timer>(proximo, "timer1").Stop());
        }

        [Fact]
        public void IdiomaGravaLangETrocaOsTextos()
        {
            var login = H.Ui(() => new Login());
            try
            {
                // The culture set by the click holds for the rest of that UI call.
                var textos = H.Ui(() =>
                {
                    H.Chamar(login, "MenuUS_Click", login, EventArgs.Empty);
                    // The LigacaoPopNew is built in the same UI call, so its button text comes
                    // from the culture just set. It is disposed straight away.
                    using (var nova = new LigacaoPopNew()) return new[] { Textos.Sair_Titulo, H.Campo<Button>(nova, "btDiscar").Text };
                });
                Assert.Equal(new[] { "Exit!", "Dial" }, textos);
                string cfg = File.ReadAllText(H.Cfg);
                Assert.Contains("lang = en-US", cfg);
                // Changing the language must rewrite lang while keeping servidor_api in
                // Config.cfg.
                Assert.Contains("servidor_api = 127.0.0.1:8080", cfg);
                Assert.Equal("English - US", H.Ui(() => H.Campo<Button>(login, "BtLanguage").Text));
                Assert.Equal("User", H.Ui(() => H.Campo<Label>(login, "label1").Text));
            }
            finally
            {
                // Switches back through MenuBR_Click, so later tests compare against texts in the
                // starting language.
                H.Ui(() => H.Chamar(login, "MenuBR_Click", login, EventArgs.Empty));
            }
        }

        [Fact]
        public void InicioCarregaDadosDoServidorERegistra()
        {
            // Name, extension and the counts below come from what the server returns at login. At
            // least 3 history entries, 1 schedule and 3 pause reasons are expected.
            Assert.Equal("Maria Souza", H.Ui(() => H.Campo<Label>(p, "lbNomeAgente").Text));
            Assert.Equal("1001", H.Ui(() => H.Campo<Label>(p, "lbRamal").Text));
            Assert.Equal(2, H.Ui(() => H.Campo<TableLayoutPanel>(p, "tbFilas").Controls.Count));
            Assert.True(H.Ui(() => H.Campo<FlowLayoutPanel>(p, "tbHistorico").Controls.Count) >= 3);
            Assert.True(H.Ui(() => H.Campo<TableLayoutPanel>(p, "tbAgendamentos").Controls.OfType<AgendamentoList>().Count()) >= 1);
            Assert.NotEmpty(p.classificacoes);
            Assert.True(H.Ui(() => H.Campo<ToolStripMenuItem>(p, "MenuPausa").DropDownItems.Count) >= 3);
            Assert.Equal(User.ONLINE, p.agente.status);
            Assert.True(H.Ui(() => H.Campo<Button>(p, "btStatus").Enabled));
            // Start-up shows Splash2 windows; none may still be visible once loading has ended.
            H.Esperar(() => !Application.OpenForms.OfType<Splash2>().Any(s => s.Visible));

            // A start that fails part way closes its splash and still has the call list and popup.
            string iourl = Program.configuracoes.iourl;
            // An unusable iourl makes the second window's load fail partway.
            Program.configuracoes.iourl = "sem url";
            try
            {
                // Principal_Load is called directly because this form is never shown.
                var falhou = H.Ui(() => { var f = new Principal2(); H.Chamar(f, "Principal_Load", f, EventArgs.Empty); return f; });
                H.Esperar(() => !Application.OpenForms.OfType<Splash2>().Any(s => s.Visible));
                Assert.NotNull(falhou.Ligacoes);
                Assert.NotNull(falhou.popup);
                // Disposes the second window and its popup so they do not stay open through later
                // tests.
                H.Ui(() => { falhou.popup.Dispose(); falhou.Dispose(); });
            }
            finally
            {
                Program.configuracoes.iourl = iourl;
            }
        }

        private UserFilaForm Linha(string fila)
        {
            // Finds the UserFilaForm row for a queue name. First throws when the agent has no row
            // for that queue.
            return H.Ui(() => H.Campo<TableLayoutPanel>(p, "tbFilas").Controls.OfType<UserFilaForm>().First(u => u.fila.fila == fila));
        }

        private void Marcar(string fila, bool marcar)
        {
            var linha = Linha(fila);
            // Sets the checkbox and then calls its click handler, as a user click would. It is
            // queued because a refused entry shows a message box.
            H.UiAsync(() =>
            {
                H.Campo<CheckBox>(linha, "btLogin").Checked = marcar;
                H.Chamar(linha, "btLogin_Click", linha, EventArgs.Empty);
            });
        }

        [Fact]
        public void MarcarFilaEntraEDesmarcarSai()
        {
            int marca = H.Marca();
            Marcar("vendas", true);
            H.Esperar(() => p.agente.filas.First(f => f.fila == "vendas").ativada);
            // QueueAdd is the action sent for entering a queue, logged by the server.
            H.EsperarLog(marca, "QueueAdd");
            Marcar("vendas", false);
            // Waiting for the AgenteRemovido event and only then asserting QueueRemove relies on
            // the server logging the action no later than the event it answers with.
            H.EsperarLog(marca, "AgenteRemovido");
            Assert.Contains("QueueRemove", H.Log(marca));
            Assert.False(H.Ui(() => p.agente.filas.First(f => f.fila == "vendas").ativada));
        }

        [Fact]
        public void EmPausaNaoEntraEmOutraFila()
        {
            H.Ui(() => p.PausaAgente("Teste"));
            H.Esperar(() => p.agente.status == User.PAUSA);
            // The mark is taken after the pause, so the pause's own log entries cannot match.
            int marca = H.Marca();
            try
            {
                Marcar("vendas", true);
                Assert.Contains("em pausa", H.FecharMensagem());
                // Linha calls H.Ui from inside a condition that already runs on the UI thread;
                // Invoke from that thread runs the delegate directly. The refused row's box must
                // end up unchecked.
                H.Esperar(() => !H.Campo<CheckBox>(Linha("vendas"), "btLogin").Checked);
                Assert.DoesNotContain("QueueAdd", H.Log(marca));
            }
            finally
            {
                H.Ui(() => p.TiraPausaAgente());
                H.Esperar(() => p.agente.status == User.ONLINE);
            }
        }

        [Fact]
        public void PausaComMotivoEVoltaDisponivel()
        {
            int marca = H.Marca();
            // Pause reasons are menu items built from server data, and "Almoço" must be among
            // them.
            H.Ui(() => H.Campo<ToolStripMenuItem>(p, "MenuPausa").DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Almoço").PerformClick());
            H.Esperar(() => p.agente.status == User.PAUSA);
            Assert.Equal("Almoço", H.Ui(() => H.Campo<Button>(p, "btStatus").Text));
            // The trailing space keeps the match from taking longer paths that begin the same way.
            H.EsperarLog(marca, "/xcontact-rest/agentes ");
            H.Ui(() => H.Campo<ToolStripMenuItem>(p, "MenuDisponivel").PerformClick());
            H.Esperar(() => p.agente.status == User.ONLINE);
            // LimeGreen on btStatus marks ONLINE, as Red marks OFFLINE below.
            Assert.Equal(System.Drawing.Color.LimeGreen, H.Ui(() => H.Campo<Button>(p, "btStatus").BackColor));
        }

        [Fact]
        public void IndisponivelSaiDeTodasAsFilasEPausaERecusada()
        {
            H.Ui(() => H.Campo<ToolStripMenuItem>(p, "MenuIndisponivel").PerformClick());
            try
            {
                H.Esperar(() => p.agente.status == User.OFFLINE);
                Assert.Equal(System.Drawing.Color.Red, H.Ui(() => H.Campo<Button>(p, "btStatus").BackColor));
                // Going unavailable must leave every queue inactive.
                Assert.DoesNotContain(p.agente.filas, f => f.ativada);
                // While OFFLINE any pause item is refused, the first one here. The refusal is a
                // message box, hence UiAsync.
                H.UiAsync(() => H.Campo<ToolStripMenuItem>(p, "MenuPausa").DropDownItems[0].PerformClick());
                Assert.Equal(Textos.txtNaoPauseOff, H.FecharMensagem());
            }
            finally
            {
                // Entering "suporte" again brings the agent back to ONLINE, the state later tests
                // start from.
                H.Ui(() => p.toggleFila("suporte", true));
                H.Esperar(() => p.agente.status == User.ONLINE);
            }
        }

        [Fact]
        public void ContadoresDaFilaSeguemAChamada()
        {
            // The agent's queue object is changed as server events arrive, so the waits below read
            // it live.
            var fila = p.agente.filas.First(f => f.fila == "suporte");
            // Completed count before the call, to compare with afterwards.
            int atendidas = H.Ui(() => fila.completadas);
            string callid = H.Entrante(p, "5511000006", "Fila");
            H.Esperar(() => fila.aguardando == 1);
            Assert.Equal("1", H.Ui(() => H.Campo<Button>(Linha("suporte"), "btAguardando").Text));
            H.Ui(() => p.Atender(p.Ligacoes[0]));
            // Answering must move the call from waiting to completed: with atendidas at 5 before,
            // the wait expects completadas 6 and aguardando 0.
            H.Esperar(() => fila.completadas == atendidas + 1 && fila.aguardando == 0);
            // Ends the call at the server.
            H.Post("/pbx/desligar", new { callid });
        }

        [Fact]
        public void DiscarEDesligar()
        {
            H.UiAsync(() => H.Chamar(p, "btDisca_Click", p, EventArgs.Empty));
            // Dialing with an empty number field is refused with txtInformeNumero.
            Assert.Equal(Textos.txtInformeNumero, H.FecharMensagem());

            H.Ui(() =>
            {
                H.Campo<TextBox>(p, "tfNumero").Text = "5500";
                // Return in tfNumero dials the number typed, the same as the dial button.
                H.Chamar(p, "tfNumero_KeyDown", p, new KeyEventArgs(Keys.Return));
            });
            H.Esperar(() => p.Ligacoes.Count == 1 && p.Ligacoes[0].status == "Atendida");
            Assert.Equal(1, H.Ui(() => H.Campo<TableLayoutPanel>(p, "tbAtivas").Controls.OfType<LigacaoMiniPanel>().Count()));
            H.Ui(() => p.Desligar(p.Ligacoes[0]));
            H.Esperar(() => p.Ligacoes.Count == 0);
            // Hanging up must also remove the call's panel from tbAtivas.
            Assert.Equal(0, H.Ui(() => H.Campo<TableLayoutPanel>(p, "tbAtivas").Controls.Count));
        }

        [Fact]
        public void ChamadaEntranteAbrePopupComCampos()
        {
            // A fresh temporary folder, so the file made by the external command cannot be left
            // over from another run.
            string destino = Path.Combine(Path.GetTempPath(), "exe_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(destino);
            Program.configuracoes.popup_extra_exe = "touch";
            Program.configuracoes.popup_extra_exe_par = destino + "/X-Cpf";
            try
            {
                H.Entrante(p, "5511000008", "Cliente Oito", new System.Collections.Generic.Dictionary<string, string> { { "X-Cpf", "123" } });
                H.Esperar(() => p.popup.Visible);
                Assert.Equal("5511000008", H.Ui(() => p.popup.lbNumero.Text));
                Assert.Equal("Cliente Oito", H.Ui(() => p.popup.lbNome.Text));
                Assert.Equal("suporte", H.Ui(() => p.popup.lbFila.Text));
                Assert.Contains("123", H.Ui(() => H.Campo<RichTextBox>(p.popup, "taCamposAdcionais").Text));
                H.Esperar(() => File.Exists(Path.Combine(destino, "123")));

                // A second call while the first still rings: both stay listed.
                H.Entrante(p, "5511000028", "Cliente Segundo");
                // Two calls are expected listed, not one replacing the other.
                Assert.Equal(2, H.Ui(() => p.Ligacoes.Count));
            }
            finally
            {
                // Cleared so later incoming calls start no external command.
                Program.configuracoes.popup_extra_exe = null;
                Program.configuracoes.popup_extra_exe_par = null;
            }
        }

        [Fact]
        public void AutoAtendimentoAtende()
        {
            H.Ui(() => H.Campo<bool>(p, "autoatendimento"));
            // Sets the private autoatendimento flag, so an incoming call is answered with no
            // click. It is switched off again in finally.
            typeof(Principal2).GetField("autoatendimento", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(p, true);
            try
            {
                H.Entrante(p, "5511000018", "Auto");
                H.Esperar(() => p.Ligacoes.Count == 1 && p.Ligacoes[0].status == "Atendida");
            }
            finally
            {
                typeof(Principal2).GetField("autoatendimento", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(p, false);
            }
        }

        [Fact]
        public void ControlesDaChamada()
        {
            H.Entrante(p, "5511000009", "Controles");
            // Answers through the popup's button rather than through Atender.
            H.Ui(() => p.popup.btAtender.PerformClick());
            H.Esperar(() => p.Ligacoes[0].status == "Atendida");
            // The mark comes after answering, so only the controls below count.
            int marca = H.Marca();

            H.Ui(() => p.popup.btPause.PerformClick());
            H.Esperar(() => p.Ligacoes[0].status == "Em pausa");
            // btPause toggles: the first press holds the call ("Em pausa"), the second resumes it
            // ("Ativa").
            H.Ui(() => p.popup.btPause.PerformClick());
            H.Esperar(() => p.Ligacoes[0].status == "Ativa");

            // MuteUnMuteMic toggles and returns the new state: 1 after muting, 0 after unmuting.
            Assert.Equal(1, H.Ui(() => p.MuteUnMuteMic()));
            Assert.Equal(0, H.Ui(() => p.MuteUnMuteMic()));

            var teclado = H.Ui(() => new TecladoMini(p));
            H.Ui(() => p.SendTone("7"));
            // The server logs the tone sent by SendTone as "Signal=7".
            H.EsperarLog(marca, "Signal=7");

            var nova = H.Ui(() => { var f = new LigacaoPopNew(); f.Show(); return f; });
            H.Ui(() =>
            {
                H.Campo<TextBox>(nova, "tfNumero").Text = "5599";
                H.Chamar(nova, "btDiscar_Click", nova, EventArgs.Empty);
            });
            // Dialing from LigacaoPopNew adds a second call. The first may then be held, so either
            // status is accepted.
            H.Esperar(() => p.Ligacoes.Count == 2 && p.Ligacoes.All(l => l.status == "Atendida" || l.status == "Em pausa"));
            // An attended transfer joins the two calls, after which both leave Ligacoes.
            H.Ui(() => p.AttendedTransferCallLine(p.Ligacoes[0], p.Ligacoes[1]));
            H.EsperarLog(marca, "transferência assistida");
            H.Esperar(() => p.Ligacoes.Count == 0);
        }

        [Fact]
        public void TransferenciaCega()
        {
            H.Entrante(p, "5511000019", "Transferir");
            H.Ui(() => p.Atender(p.Ligacoes[0]));
            H.Esperar(() => p.Ligacoes[0].status == "Atendida");
            int marca = H.Marca();
            var popup = H.Ui(() => new TransferPopup(p, p.Ligacoes[0]));
            H.Ui(() =>
            {
                H.Campo<TextBox>(popup, "tfDestino").Text = "2000";
                H.Chamar(popup, "btTransferir_Click", popup, EventArgs.Empty);
            });
            // REFER is the SIP request that hands a call to another party, here to 2000.
            H.EsperarLog(marca, "REFER");
            H.Esperar(() => p.Ligacoes.Count == 0);
        }

        [Fact]
        public void ClassificacaoVaiAoServidorAoFecharOPopup()
        {
            string callid = H.Entrante(p, "5511000010", "Classificar");
            H.Ui(() => p.Atender(p.Ligacoes[0]));
            H.Esperar(() => p.Ligacoes[0].status == "Atendida");
            // The call ends at the server, so the classification is chosen after the call is over.
            H.Post("/pbx/desligar", new { callid });
            H.Esperar(() => p.Ligacoes.Count == 0);
            int marca = H.Marca();
            H.Ui(() =>
            {
                var cb = H.Campo<ComboBox>(p.popup, "cbClassificacao");
                // Picks the entry named "Reclamação" from the server's list. The log check below
                // expects its id to be 2.
                cb.SelectedItem = cb.Items.Cast<Classificacao>().First(c => c.nome == "Reclamação");
                H.Campo<TextBox>(p.popup, "taObs").Text = "nota";
                // Closing the popup is what sends the classification.
                p.popup.Close();
            });
            H.EsperarLog(marca, "\"uniqueid\":\"" + callid + "\",\"id_classificacao\":2");
            var linha = H.Ui(() => H.Campo<FlowLayoutPanel>(p, "tbHistorico").Controls.OfType<HistoricoLigacaoTodas>().First(h => h.ligacao.callid == callid));
            // The history row for this call must also show the chosen classification.
            Assert.Equal("Reclamação", H.Ui(() => H.Campo<Label>(linha, "lbClassificacao").Text));
        }

        [Fact]
        public void ObrigaCamposRecusaFecharSemClassificar()
        {
            // With abrigacampos on, a call may not be left without a classification.
            Program.configuracoes.abrigacampos = true;
            int marca = H.Marca();
            try
            {
                H.Entrante(p, "5511000020", "Obriga");
                // While the call waits for a classification, the popup stays visible and btDisca
                // is disabled.
                H.Esperar(() => p.popup.Visible && !H.Campo<Button>(p, "btDisca").Enabled);
                H.EsperarLog(marca, "Classificando");
                H.Ui(() => p.popup.Close());
                // Closing before choosing is refused, so the popup stays visible.
                Assert.True(H.Ui(() => p.popup.Visible));
                H.Ui(() =>
                {
                    H.Campo<ComboBox>(p.popup, "cbClassificacao").SelectedIndex = 0;
                    p.popup.Close();
                });
                // After any classification is chosen, Close succeeds and dialing is enabled again.
                Assert.False(H.Ui(() => p.popup.Visible));
                Assert.True(H.Ui(() => H.Campo<Button>(p, "btDisca").Enabled));
            }
            finally
            {
                Program.configuracoes.abrigacampos = false;
                // Calls TiraPausaAgente so the agent is not left paused for later tests.
                H.Ui(() => p.TiraPausaAgente());
            }
        }

        [Fact]
        public void HistoricoAbreOPopupERedisca()
        {
            string callid = H.Entrante(p, "5511000011", "Historico");
            H.Post("/pbx/desligar", new { callid });
            H.Esperar(() => p.Ligacoes.Count == 0);
            // Clears and hides the popup, so the click below must be what shows it again.
            H.Ui(() => { p.popup.Limpa(); p.popup.Hide(); });
            var linha = H.Ui(() => H.Campo<FlowLayoutPanel>(p, "tbHistorico").Controls.OfType<HistoricoLigacaoTodas>().First(h => h.ligacao.callid == callid));
            // Clicking the name in a history row reopens the popup for that call's number.
            H.Ui(() => H.Chamar(linha, "lbNome_Click", linha, EventArgs.Empty));
            Assert.True(H.Ui(() => p.popup.Visible));
            Assert.Equal("5511000011", H.Ui(() => p.popup.lbNumero.Text));
            H.Ui(() => { p.popup.Limpa(); p.popup.Hide(); });
            // The row's dial button calls the same number again.
            H.Ui(() => H.Chamar(linha, "btDisca_Click", linha, EventArgs.Empty));
            H.Esperar(() => p.Ligacoes.Count == 1 && p.Ligacoes[0].numero == "5511000011");
        }

        private TableLayoutPanel Agendamentos
        {
            // Reads the field directly, so callers use it inside H.Ui.
            get { return H.Campo<TableLayoutPanel>(p, "tbAgendamentos"); }
        }

        [Fact]
        public void AgendamentoNovoApagadoEExecutadoNaHora()
        {
            int marca = H.Marca();
            var edit = H.Ui(() => new AgendamentoEdit(p));
            H.Ui(() =>
            {
                H.Campo<TextBox>(edit, "tfNumero").Text = "5512";
                H.Campo<TextBox>(edit, "tfNome").Text = "Retorno";
                // A date a day ahead, so the scheduler cannot fire this entry during the test.
                H.Campo<DateTimePicker>(edit, "dtData").Value = DateTime.Now.AddDays(1);
                H.Chamar(edit, "btSalvar_Click", edit, EventArgs.Empty);
            });
            var novo = H.Ui(() => Agendamentos.Controls.OfType<AgendamentoList>().First(a => a.agendamento.numero == "5512").agendamento);
            // Creating the entry posts its number to the server.
            H.EsperarLog(marca, "\"numero\":\"5512\"");
            H.Ui(() => p.RemoveAgendamento(novo));
            // Removing it sends a DELETE carrying the entry's uid and drops its row.
            H.EsperarLog(marca, "DELETE /xcontact-rest/agendamento/" + novo.uid);
            Assert.DoesNotContain(H.Ui(() => Agendamentos.Controls.OfType<AgendamentoList>().ToList()), a => a.agendamento.uid == novo.uid);

            // One second ahead, so the scheduler fires it during the test. It should dial 5513,
            // report efetuado true and remove the row.
            var ag = new Agendamento { uid = Guid.NewGuid().ToString(), numero = "5513", nome = "Agora", data_inicial = DateTime.Now.AddSeconds(1), ramal_agendador = "1001", agente_agendador = "Maria Souza" };
            H.Ui(() => p.SaveAgendamento(ag));
            H.Esperar(() => p.Ligacoes.Any(l => l.numero == "5513"));
            H.EsperarLog(marca, "\"efetuado\":true");
            Assert.DoesNotContain(H.Ui(() => Agendamentos.Controls.OfType<AgendamentoList>().ToList()), a => a.agendamento.uid == ag.uid);
        }

        [Fact]
        public void ConfiguracoesGravaOsExtrasERecriaOToque()
        {
            // Keeps the current player to notice when saving replaces it.
            var antes = H.Campo<NAudio.Wave.IWavePlayer>(p, "waveOutDevice");
            // Queued, so the test goes on while the options window is open.
            H.UiAsync(() => H.Chamar(p, "btOpcoes_Click", p, EventArgs.Empty));
            H.Esperar(() => Application.OpenForms.OfType<Configuracoes>().Any(f => f.Visible));
            H.Ui(() =>
            {
                var c = Application.OpenForms.OfType<Configuracoes>().First();
                H.Campo<CheckBox>(c, "ativarring").Checked = true;
                H.Campo<CheckBox>(c, "ckCancelaEco").Checked = true;
                H.Chamar(c, "button1_Click", c, EventArgs.Empty);
            });
            // A different waveOutDevice object means saving rebuilt the ring player.
            H.Esperar(() => H.Campo<NAudio.Wave.IWavePlayer>(p, "waveOutDevice") != antes);
            Assert.Equal(1, H.Ui(() => p.configX["Configuracoes"]["ativatoque"].IntValue));
            Assert.Equal(1, H.Ui(() => H.Campo<SIPVoipSDK.CConfig>(p, "phoneCfg").EchoCancelationEnabled));
            // The extra settings go to the file named by XConfigFileName.
            Assert.Contains("ativatoque", File.ReadAllText(Program.configuracoes.XConfigFileName.Replace('\\', '/')));
        }

        [Fact]
        public void MonitorDeRamaisMostraOEstado()
        {
            var monitor = H.Ui(() => { var m = new RamaisMonitor(); m.Show(); return m; });
            // Gives the monitor time to fill its list before the call is placed.
            Thread.Sleep(1500);
            string callid = H.Entrante(p, "5511000014", "Monitor");
            // The ListView is taken once; its items are then read on the UI thread inside Esperar.
            var lista = H.Campo<ListView>(monitor, "lvRamais");
            // Extension 1001 must show "Ringing" while the call rings and "Livre" once it ends.
            H.Esperar(() => lista.Items.Cast<ListViewItem>().Any(i => i.Text == "1001" && i.SubItems[1].Text == "Ringing"));
            H.Post("/pbx/desligar", new { callid });
            H.Esperar(() => lista.Items.Cast<ListViewItem>().Any(i => i.Text == "1001" && i.SubItems[1].Text == "Livre"));
        }

        [Fact]
        public void EstadoDaChamadaVaiAoServidor()
        {
            // Depends on status_ligacao being on in the Config.cfg copied at start.
            Assert.True(Program.configuracoes.status_ligacao);
            int marca = H.Marca();
            string callid = H.Entrante(p, "5511000015", "Estado");
            // A ringing call must be reported with its callid and status "Tocando".
            H.EsperarLog(marca, "ligacao_status {\"callid\":\"" + callid + "\",\"status\":\"Tocando\"");
        }

        [Fact]
        public void ChamadaOcupadaMostraANotificacao()
        {
            // The server rejects 4860 with the reason shown in the notification, "486 - Busy
            // Here".
            H.Ui(() => p.disca("4860"));
            H.Esperar(() => Application.OpenForms.OfType<Notificacao>().Any(x => x.Visible));
            var n = H.Ui(() => Application.OpenForms.OfType<Notificacao>().First());
            Assert.Equal(Textos.Ligacao_fim + "486 - Busy Here", H.Ui(() => H.Campo<Label>(n, "lbMsg").Text));
            H.Ui(() => n.Close());
            // The test expects Close to leave the notification undisposed, so the same window can
            // be shown again.
            Assert.False(n.IsDisposed);
        }

        [Fact]
        public void AutoPausaAposAtenderESaidaDepoisDoTempo()
        {
            Program.configuracoes.autopausaatendimento = true;
            // A short auto-pause time, so the agent comes back within the wait below.
            Program.configuracoes.tempoautopausa = 1;
            int marca = H.Marca();
            try
            {
                string callid = H.Entrante(p, "5511000017", "Autopausa");
                H.Ui(() => p.Atender(p.Ligacoes[0]));
                // Answering with autopausaatendimento on must pause the agent in its queues.
                H.EsperarLog(marca, "QueuePause");
                H.Post("/pbx/desligar", new { callid });
                // After the hang-up and the set time, the pause must be lifted again.
                H.EsperarLog(marca, "QueueUnpause");
                H.Esperar(() => p.agente.status == User.ONLINE);
            }
            finally
            {
                Program.configuracoes.autopausaatendimento = false;
                Program.configuracoes.tempoautopausa = 0;
            }
        }

        [Fact]
        public void FecharConfirmaESaiDasFilas()
        {
            int marca = H.Marca();
            // The same args object is passed to the handler and read back, so the test sees the
            // Cancel flag the handler sets.
            var cancelar = new FormClosingEventArgs(CloseReason.UserClosing, false);
            // The handler asks for confirmation in a message box, hence UiAsync.
            H.UiAsync(() => H.Chamar(p, "Principal_FormClosing", p, cancelar));
            H.FecharMensagem(resposta: DialogResult.Cancel);
            // Cancel in the box must set e.Cancel, so the window stays open.
            H.Esperar(() => cancelar.Cancel);

            var fechar = new FormClosingEventArgs(CloseReason.UserClosing, false);
            var popup = p.popup;
            H.UiAsync(() => H.Chamar(p, "Principal_FormClosing", p, fechar));
            H.FecharMensagem(resposta: DialogResult.OK);
            // OK must leave every queue in one QueueRemoveMultiple action and shut the scheduler
            // down.
            H.EsperarLog(marca, "QueueRemoveMultiple");
            Assert.False(fechar.Cancel);
            Assert.True(p.agendador.IsShutdown);

            H.Ui(() =>
            {
                // Closing left main unusable for the rest of the run. This restores the popup
                // reference kept before closing and starts a new default Quartz scheduler, since a
                // shut-down one cannot be started again. It then re-enters "suporte" so the agent
                // returns to ONLINE.
                p.popup = popup;
                p.agendador = Quartz.Impl.StdSchedulerFactory.GetDefaultScheduler().Result;
                p.agendador.Start();
                p.toggleFila("suporte", true);
            });
            H.Esperar(() => p.agente.status == User.ONLINE);
        }
    }
}
