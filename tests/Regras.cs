/*
 * Checks the agent client's business rules against one shared main window from the "app" fixture:
 * configuration load and save, login failure, status changes driven by server events, queue
 * toggling, the active-call list, the call popup, history rows, list limits and small static
 * helpers. Private handlers and controls are reached by name through H.Chamar and H.Campo, and
 * each touch of the window goes through H.Ui. Because the window is shared, each test restores
 * what it changes in a finally block, and Dispose runs H.Limpar after every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xcontact_Agente;
using Xcontact_Agente.Class;
using XcontactOnlineLib.Eventos;
using XcontactOnlineLib.Objetos;
using Xunit;

namespace Xcontact_Agente.Tests
{
    /// <summary>
    /// The rules the jobs rest on: settings, status transitions, the call list, the popup and
    /// history rows, and the small helpers.
    /// </summary>
    [Collection("app")]
    public class Regras : IDisposable
    {
        /// <summary>
        /// Main window taken from the fixture; the same instance is shared by every test in the
        /// "app" collection, so state left here leaks into later tests.
        /// </summary>
        private readonly Principal2 p;

        public Regras(App app)
        {
            p = app.main;
        }

        public void Dispose()
        {
            // xUnit builds a new instance per test and disposes it afterwards, so this cleanup
            // follows each test.
            H.Limpar(p);
        }

        [Fact]
        public void XConfig_PadroesFallbacksEChavesMantidasAoSalvar()
        {
            string original = File.ReadAllText(H.Cfg);
            try
            {
                // Only a few keys are written, so every other assertion below checks a default.
                File.WriteAllText(H.Cfg, "[Geral]\nservidor = 10.1.1.1\nporta = 5060\nobrigacampos = true\ntempoautopausa = 7\n");
                var c = new XConfig();
                Assert.True(c.isConfigurado());
                c.load();
                Assert.Equal("10.1.1.1", c.servidor_api);
                // The URL is derived from the server address with a fixed scheme and port 8000,
                // not from the "porta" key (5060 here).
                Assert.Equal("http://10.1.1.1:8000", c.iourl);
                Assert.True(c.btConfiguracoes);
                Assert.True(c.abrigacampos);
                Assert.Equal("Protocolo", c.lbCampo1);
                Assert.Equal(7, c.tempoautopausa);
                Assert.Equal("pt-BR", c.lang);
                Assert.False(c.status_ligacao);

                // Changing one value and saving must not drop keys that were only read from the
                // file, such as obrigacampos and tempoautopausa.
                c.lang = "es-CL";
                c.Save();
                string salvo = File.ReadAllText(H.Cfg);
                Assert.Contains("obrigacampos = true", salvo);
                Assert.Contains("tempoautopausa = 7", salvo);
                Assert.Contains("lang = es-CL", salvo);

                // The external program's automatic flag and shortcut survive a save into a new file.
                File.Delete(H.Cfg);
                c.popup_extra_exe = "notepad.exe";
                c.popup_extra_exe_auto = false;
                c.popup_extra_exe_tecla = "F9";
                c.Save();
                var lido = new XConfig();
                lido.load();
                Assert.False(lido.popup_extra_exe_auto);
                Assert.Equal("F9", lido.popup_extra_exe_tecla);

                // A non-numeric port is enough for isConfigurado to report false, even with a
                // server present.
                File.WriteAllText(H.Cfg, "[Geral]\nservidor = 10.1.1.1\nporta = x\n");
                Assert.False(new XConfig().isConfigurado());
            }
            finally
            {
                // Puts back the file read at the start, since the shared window's configuration
                // depends on it.
                File.WriteAllText(H.Cfg, original);
            }
        }

        [Fact]
        public void Login_ServidorForaDoArMostraFalha()
        {
            string api = Program.configuracoes.servidor_api;
            // Points the API at a local address where the test expects the connection to fail.
            Program.configuracoes.servidor_api = "127.0.0.1:9";
            try
            {
                // The dialog must close without OK and show the failure message on lbMsg.
                var login = H.Ui(() => H.Entrar("maria", "1234"));
                Assert.NotEqual(DialogResult.OK, login.DialogResult);
                Assert.StartsWith("Falha ao conectar o servidor", H.Ui(() => H.Campo<Label>(login, "lbMsg").Text));
            }
            finally
            {
                Program.configuracoes.servidor_api = api;
            }
        }

        /// <summary>
        /// Calls a private event handler by name on the UI thread, with a null sender, the way the
        /// server library raises it.
        /// </summary>
        private void Evento(string metodo, object e)
        {
            H.Ui(() => H.Chamar(p, metodo, null, e));
        }

        [Fact]
        public void Status_TransicoesPelosEventosDoServidor()
        {
            // Builds the test agent's own extension and queue with the given server status; every
            // call carries the pause reason "Almoço" and pausa 1.
            var eu = new Func<int, Agente>(st => new Agente { ramal = "SIP/1001", fila = "suporte", status = st, motivo = "Almoço", pausa = 1 });
            try
            {
                Evento("Xonline_EventoAgentePausa", new AgentePausa { agente = eu(Agente.EM_PAUSA) });
                Assert.Equal(User.PAUSA, p.agente.status);
                // While paused, the status button shows the pause reason instead of a fixed label.
                Assert.Equal("Almoço", H.Ui(() => H.Campo<Button>(p, "btStatus").Text));

                // 10 from the server repeats the client's 3: nothing changes.
                var filas = new FilasStatus { Filas = new List<XcontactOnlineLib.Objetos.Fila> { new XcontactOnlineLib.Objetos.Fila { nome = "suporte", agentes = new List<Agente> { eu(Agente.EM_PAUSA) } } } };
                Evento("Xonline_EventoFilasStatus", filas);
                Assert.Equal(User.PAUSA, p.agente.status);

                Evento("Xonline_EventoAgenteStatus", new AgenteStatus { agente = eu(Agente.OCUPADO) });
                Assert.Equal(User.OCUPADO, p.agente.status);
                // An OCUPADO report changes the visible status but keeps PAUSA in status_real.
                Assert.Equal(User.PAUSA, H.Campo<int>(p, "status_real"));

                Evento("Xonline_EventoAgenteRemovido", new AgenteRemovido { agente = eu(Agente.INDISPONIVEL) });
                Assert.Equal(User.OFFLINE, p.agente.status);
                // Removal from the server marks the agent offline and deactivates the queue named
                // in the event.
                Assert.False(p.agente.filas.First(f => f.fila == "suporte").ativada);

                // An event for another extension (SIP/1999) must leave this agent's status
                // untouched.
                Evento("Xonline_EventoAgenteStatus", new AgenteStatus { agente = new Agente { ramal = "SIP/1999", status = Agente.DISPONIVEL } });
                Assert.Equal(User.OFFLINE, p.agente.status);
            }
            finally
            {
                // Restore order matters: first report the agent available, then send a pause event
                // with pausa 0 to clear the pause.
                Evento("Xonline_EventoAgenteStatus", new AgenteStatus { agente = eu(Agente.DISPONIVEL) });
                Evento("Xonline_EventoAgentePausa", new AgentePausa { agente = new Agente { ramal = "SIP/1001", fila = "suporte", pausa = 0, motivo = "" } });
            }
            // Runs only if the try block passed, and checks that the restoring events themselves
            // bring the agent back online with the queue active.
            Assert.Equal(User.ONLINE, p.agente.status);
            Assert.True(p.agente.filas.First(f => f.fila == "suporte").ativada);
        }

        [Fact]
        public void ToggleFila_FilaUnicaEntraESaiDeTodasJuntas()
        {
            string modo = p.agente.modo;
            // Marks the current end of the log so EsperarLog only matches lines written after this
            // point.
            int marca = H.Marca();
            try
            {
                p.agente.modo = User.FILAUNICA;
                // In FILAUNICA mode, turning off one queue turns off every queue, sent as a single
                // QueueRemoveMultiple request.
                H.Ui(() => p.toggleFila("suporte", false));
                Assert.DoesNotContain(p.agente.filas, f => f.ativada);
                H.EsperarLog(marca, "QueueRemoveMultiple");
                H.Ui(() => p.toggleFila("suporte", true));
                Assert.All(p.agente.filas, f => Assert.True(f.ativada));
                // Turning one queue back on activates both queues in a single QueueAddMultiple
                // request listing suporte and vendas.
                H.EsperarLog(marca, "\"queue\":[\"suporte\",\"vendas\"],\"acao\":\"QueueAddMultiple\"");
            }
            finally
            {
                // The mode is restored before the toggle below, so that toggle runs under the
                // original mode.
                p.agente.modo = modo;
                H.Ui(() => p.toggleFila("vendas", false));
            }
        }

        [Fact]
        public void Ligacoes_AtualizaPorConexaoERemoveComOsTempos()
        {
            var l = new Ligacao { connid = 98, lineid = 98, sentido = Ligacao.ENTRANTE, status = "Atendida", numero = "1", nome = "", callid = "teste-98",
                calldate = DateTime.Now.AddSeconds(-30), callstable = DateTime.Now.AddSeconds(-20) };
            H.Ui(() =>
            {
                H.Chamar(p, "AddOrUpdateLigacao", l);
                // A second add with the same connid replaces the entry, so the list stays at one
                // call with the new status.
                H.Chamar(p, "AddOrUpdateLigacao", new Ligacao { connid = 98, lineid = 98, sentido = Ligacao.ENTRANTE, status = "Ativa", calldate = l.calldate, callstable = l.callstable, numero = "1", nome = "", callid = "teste-98" });
            });
            Assert.Single(p.Ligacoes);
            Assert.Equal("Ativa", p.Ligacoes[0].status);
            var atual = p.Ligacoes[0];

            // Clearing the connection removes the call and fills in its times. Trace: calldate is
            // 30 s ago and callstable 20 s ago, so wait is 10 s, talk is 20 s (now minus
            // callstable) and total is 30 s.
            H.Ui(() => H.Chamar(p, "OnClearedConnection", 98, 98));
            Assert.Empty(p.Ligacoes);
            Assert.Equal(Ligacao.FINALIZADA, atual.status);
            Assert.Equal("00:00:10", atual.espera);
            Assert.Equal("00:00:20", atual.falando);
            Assert.Equal("00:00:30", atual.duracao_total);
        }

        /// <summary>
        /// Reads a named private control from the popup.
        /// </summary>
        private T Ctl<T>(string nome)
        {
            return H.Campo<T>(p.popup, nome);
        }

        [Fact]
        public void Popup_SalvaReagendamentoEZeraSubclassificacaoEPrecedenciaDoProtocolo()
        {
            var l = new Ligacao { connid = 97, lineid = 97, sentido = Ligacao.SAINTE, status = "Atendida", numero = "2", nome = "X", callid = "cid-97",
                calldate = DateTime.Now, id_subclassificacao = 21, adcionais = new Dictionary<string, string> { { "X-Protocolo", "P-CAMPO" } } };
            Program.configuracoes.geraProtocolo = true;
            try
            {
                H.Ui(() =>
                {
                    p.popup.Limpa();
                    p.popup.UpdateUI(l);
                });
                // Protocol precedence, step one: the X-Protocolo extra field wins over the call
                // id.
                Assert.Equal("P-CAMPO", H.Ui(() => Ctl<TextBox>("tbProtocolo").Text));
                Assert.Equal("", H.Ui(() => p.popup.lbNome.Text));

                // Without extra fields and with geraProtocolo on, the call id becomes the
                // protocol.
                l.adcionais = null;
                H.Ui(() => { p.popup.Limpa(); p.popup.UpdateUI(l); });
                Assert.Equal("cid-97", H.Ui(() => Ctl<TextBox>("tbProtocolo").Text));

                // A protocol already stored on the call takes precedence over the call id.
                l.protocolo = "P-GUARDADO";
                H.Ui(() => { p.popup.Limpa(); p.popup.UpdateUI(l); });
                Assert.Equal("P-GUARDADO", H.Ui(() => Ctl<TextBox>("tbProtocolo").Text));

                var dia = DateTime.Today.AddDays(2);
                H.Ui(() =>
                {
                    Ctl<CheckBox>("ckReagendamento").Checked = true;
                    // The date picker holds 23:00 two days ahead while the hour pickers hold
                    // today's times. The saved window must take the day from the date and the time
                    // from the hour pickers: day+2 09:30 to day+2 11:00.
                    Ctl<DateTimePicker>("dtReagendamento").Value = dia.AddHours(23);
                    Ctl<DateTimePicker>("HoraIniReagendamento").Value = DateTime.Today.AddHours(9).AddMinutes(30);
                    Ctl<DateTimePicker>("HoraFimReagendamento").Value = DateTime.Today.AddHours(11);
                    p.popup.Save();
                });
                Assert.True(l.reagendada);
                Assert.Equal(dia.AddHours(9).AddMinutes(30), l.ReagendaIni);
                Assert.Equal(dia.AddHours(11), l.ReagendaFim);
                // Saving a reschedule resets the subclassification (21 here) to 0 and adds a
                // schedule entry keyed by the call id.
                Assert.Equal(0, l.id_subclassificacao);
                Assert.Contains(H.Ui(() => H.Campo<TableLayoutPanel>(p, "tbAgendamentos").Controls.OfType<AgendamentoList>().ToList()), a => a.agendamento.uid == "cid-97");
            }
            finally
            {
                // Turns protocol generation back off and removes the schedule added by Save.
                Program.configuracoes.geraProtocolo = false;
                H.Ui(() => p.RemoveAgendamento(new Agendamento { uid = "cid-97" }));
            }
        }

        [Fact]
        public void Historico_LinhaConformeAtendidaSentidoEClassificacao()
        {
            var agora = DateTime.Now;
            var atendida = new Ligacao { sentido = Ligacao.SAINTE, numero = "3", nome = "Nome", calldate = agora, callstable = agora.AddSeconds(5), falando = "00:01:00", espera = "00:00:05", id_classificacao = 1, classificacao = "Dúvida" };
            var perdida = new Ligacao { sentido = Ligacao.ENTRANTE, numero = "4", nome = "Nome", calldate = agora, espera = "00:00:09" };
            // History rows are built and refreshed on the UI thread; the first is an answered
            // outgoing call and the second an incoming call with no answer time.
            var linhas = H.Ui(() => new[] { atendida, perdida }.Select(l => { var h = new HistoricoLigacaoTodas(p, l); h.UpdateUI(); return h; }).ToList());
            Func<HistoricoLigacaoTodas, string, string> texto = (h, nome) => H.Ui(() => H.Campo<Label>(h, nome).Text);

            // An answered call shows talk time as duration, and for an outgoing call the number
            // takes the name label.
            Assert.Equal("00:01:00", texto(linhas[0], "lbDuracao"));
            Assert.Equal("3", texto(linhas[0], "lbNome"));
            Assert.Equal("Dúvida", texto(linhas[0], "lbClassificacao"));
            Assert.Equal("00:00:09", texto(linhas[1], "lbDuracao"));
            Assert.Equal("Nome", texto(linhas[1], "lbNome"));
            // With no classification the row shows "Não classificada" in red.
            Assert.Equal("Não classificada", texto(linhas[1], "lbClassificacao"));
            Assert.Equal(System.Drawing.Color.Red, H.Ui(() => H.Campo<Label>(linhas[1], "lbClassificacao").ForeColor));
        }

        [Fact]
        public void Listas_HistoricoEAgendamentosFicamEm15Linhas()
        {
            H.Ui(() =>
            {
                // Adds 20 history rows and 20 schedules so both lists pass their limit.
                for (int i = 0; i < 20; i++)
                {
                    H.Chamar(p, "updatehistorico", new Ligacao { callid = "hist-" + i, sentido = Ligacao.ENTRANTE, numero = "5" + i, calldate = DateTime.Now, espera = "00:00:01" });
                    H.Chamar(p, "AddAgendamento", new Agendamento { uid = "lista-" + i, numero = "6" + i, data_inicial = DateTime.Now.AddDays(3) });
                }
            });
            // Both panels keep at most 15 controls, whatever number of entries were added.
            Assert.Equal(15, H.Ui(() => H.Campo<FlowLayoutPanel>(p, "tbHistorico").Controls.Count));
            Assert.Equal(15, H.Ui(() => H.Campo<TableLayoutPanel>(p, "tbAgendamentos").Controls.Count));
        }

        [Fact]
        public void Auxiliares_MotivoSipSenhaEArgumento()
        {
            Assert.Equal("Busy Here", SIPResponse.getMsg(486));
            Assert.Equal("Request Terminated", SIPResponse.getMsg(487));
            // A code without a known reason phrase gives an empty string.
            Assert.Equal("", SIPResponse.getMsg(299));

            // Round trip: the ciphertext must not reveal the plain text and must stay on one line,
            // and decryption must give back the exact input, spaces included.
            string cifrada = EncryptionHelper.Encrypt("s3nh@ #1");
            Assert.DoesNotContain("s3nh@", cifrada);
            Assert.DoesNotContain("\n", cifrada);
            Assert.Equal("s3nh@ #1", EncryptionHelper.Decrypt(cifrada));

            // Private static helper, called through the type rather than the window.
            Func<string, string> quote = v => (string)H.Chamar(typeof(Principal2), "QuoteArgument", v);
            Assert.Equal("abc", quote("abc"));
            Assert.Equal("\"a b\"", quote("a b"));
            // Trace for a"b c\: the space forces outer quotes, the inner quote becomes \", and the
            // trailing backslash is doubled so it does not escape the closing quote.
            Assert.Equal("\"a\\\"b c\\\\\"", quote("a\"b c\\"));
        }
    }
}
