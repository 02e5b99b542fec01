/*
 * Starts the program once and shares it with every test in the "app" collection, then gives the
 * tests helpers to drive it. App copies stubs/Config.cfg next to the executable and clears the
 * file named by XConfigFileName before settings load. It then logs in and runs Principal2 on its
 * own STA thread, blocking until the login result is known and the agent is ONLINE. H sends all UI
 * work through App.host, so App must be built before any H.Ui call. H also reads private members
 * by reflection and talks to the local HTTP server at Api.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xcontact_Agente;
using Xcontact_Agente.Class;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Xcontact_Agente.Tests
{
    /// <summary>
    /// Binds the name "app" to a single App instance shared by every class marked
    /// [Collection("app")]. With parallel runs turned off for the assembly, those tests run one
    /// after another against the same window.
    /// </summary>
    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<App> { }

    /// <summary>
    /// The program as Main joins it: Config.cfg beside the exe, the login window, then the main
    /// window on its own UI thread, against the replacement server (started by test.sh).
    /// </summary>
    public class App : IDisposable
    {
        /// <summary>
        /// Created on the UI thread, so Invoke and BeginInvoke on it from any test thread run on
        /// that thread. It is static so H can reach it without an App reference.
        /// </summary>
        public static Control host;
        /// <summary>
        /// Stays null when login fails. The Assert on the login result then fails before anything
        /// uses it.
        /// </summary>
        public Principal2 main;

        public App()
        {
            // Walks up from the output folder until one holds stubs/Config.cfg. If no folder does,
            // GetDirectoryName eventually returns null and Path.Combine throws.
            string raiz = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(raiz, "stubs", "Config.cfg"))) raiz = Path.GetDirectoryName(raiz);
            File.Copy(Path.Combine(raiz, "stubs", "Config.cfg"), Path.Combine(Application.StartupPath, "Config.cfg"), true);
            // Deleting this file before load() means each run starts without what an earlier run
            // saved there. Backslashes become '/' so the stored path resolves where '/' is the
            // separator. File.Delete does nothing when the file is absent.
            File.Delete(Program.configuracoes.XConfigFileName.Replace('\\', '/'));
            Program.configuracoes.load();

            // Set as soon as the login outcome is known and main is assigned. This happens before
            // Application.Run, which blocks the UI thread until main closes.
            var pronto = new ManualResetEvent(false);
            var entrou = DialogResult.None;
            // WinForms needs an STA thread with a message loop for the whole run. IsBackground
            // lets the test process end while that loop is still running.
            var ui = new Thread(() =>
            {
                host = new Control();
                // Forces the handle to exist, because Invoke on a control without a handle throws
                // and every H.Ui call depends on it.
                host.CreateControl();
                entrou = H.Entrar("maria", "1234").DialogResult;
                if (entrou == DialogResult.OK) main = Program.mainform = new Principal2();
                pronto.Set();
                // The message loop starts only after a successful login. Otherwise the thread just
                // ends and the Assert below reports the failure.
                if (main != null) Application.Run(main);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            pronto.WaitOne();
            Assert.Equal(DialogResult.OK, entrou);
            // Allows 20 seconds for the agent to reach ONLINE. The status is read on the UI thread
            // through H.Esperar.
            H.Esperar(() => main.agente.status == User.ONLINE, 20);
        }

        public void Dispose()
        {
            // Only hides main, so Application.Run keeps its loop alive. The background thread ends
            // with the process.
            H.Ui(() => { main.Hide(); return 0; });
        }
    }

    /// <summary>
    /// Helpers: the UI thread, private members, waiting, and the replacement server.
    /// </summary>
    public static class H
    {
        public const string Api = "http://127.0.0.1:8080";

        /// <summary>Config.cfg beside the exe.</summary>
        public static string Cfg
        {
            get { return Path.Combine(Application.StartupPath, "Config.cfg"); }
        }

        public static T Ui<T>(Func<T> f)
        {
            // Invoke blocks until f has run on the UI thread and rethrows any exception f raised.
            // The boxed result is then cast back to T.
            return (T)App.host.Invoke(f);
        }

        public static void Ui(Action a)
        {
            App.host.Invoke(a);
        }

        /// <summary>
        /// For actions that open a modal box: returns without waiting for them.
        /// </summary>
        public static void UiAsync(Action a)
        {
            // The caller gets no result. Any exception the action throws surfaces on the UI
            // thread, not here.
            App.host.BeginInvoke(a);
        }

        /// <summary>
        /// Polls the condition on the UI thread every 100 ms. The deadline is checked only after a
        /// false result, so the condition always runs at least once. CallerLineNumber puts the
        /// caller's position into the timeout message, which tells apart waits in the same test.
        /// </summary>
        public static void Esperar(Func<bool> condicao, int segundos = 10, [System.Runtime.CompilerServices.CallerLineNumber] int linha = 0)
        {
            var fim = DateTime.Now.AddSeconds(segundos);
            while (!Ui(condicao))
            {
                if (DateTime.Now > fim) throw new TimeoutException("condição da linha " + linha + " não atingida");
                Thread.Sleep(100);
            }
        }

        public static T Campo<T>(object o, string nome)
        {
            // Reads a field whatever its access. An unknown name makes GetField return null, which
            // throws NullReferenceException. A wrong T throws InvalidCastException.
            return (T)o.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static object Chamar(object o, string nome, params object[] args)
        {
            // Accepts either an instance or a Type. For a Type it searches that type's methods and
            // invokes with a null target, so only static methods can run.
            var tipo = o as Type ?? o.GetType();
            // Matches by name and argument count only, ignoring parameter types, so the first
            // overload with that count wins. First throws when nothing matches.
            var m = tipo.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == nome && x.GetParameters().Length == args.Length);
            return m.Invoke(o is Type ? null : o, args);
        }

        /// <summary>
        /// Fills the Login form's private text boxes and calls its click handler directly, without
        /// showing the form. Callers run it on the UI thread and read DialogResult from the
        /// returned form.
        /// </summary>
        public static Login Entrar(string usuario, string senha)
        {
            var login = new Login();
            Campo<TextBox>(login, "tfNome").Text = usuario;
            Campo<TextBox>(login, "tfSenha").Text = senha;
            Chamar(login, "metroButton1_Click", login, EventArgs.Empty);
            return login;
        }

        public static JToken Post(string caminho, object corpo)
        {
            using (var wc = new WebClient { Encoding = Encoding.UTF8 })
            {
                wc.Headers[HttpRequestHeader.ContentType] = "application/json";
                // Serializes corpo as JSON and parses the reply. WebClient throws WebException on
                // a non-success status, so a server-side refusal fails the test at once.
                return JToken.Parse(wc.UploadString(Api + caminho, Newtonsoft.Json.JsonConvert.SerializeObject(corpo)));
            }
        }

        /// <summary>
        /// The server's log lines written since the mark returned by Marca().
        /// </summary>
        public static string Log(int desde)
        {
            using (var wc = new WebClient { Encoding = Encoding.UTF8 })
            {
                return string.Join("\n", JArray.Parse(wc.DownloadString(Api + "/pbx/log")).Skip(desde));
            }
        }

        /// <summary>
        /// Counts the whole log as it is now. Passing this count to Log or EsperarLog hides every
        /// earlier entry, so a test sees only what it caused.
        /// </summary>
        public static int Marca()
        {
            using (var wc = new WebClient { Encoding = Encoding.UTF8 })
            {
                return JArray.Parse(wc.DownloadString(Api + "/pbx/log")).Count;
            }
        }

        public static void EsperarLog(int desde, string trecho, int segundos = 10)
        {
            var fim = DateTime.Now.AddSeconds(segundos);
            // Plain substring search over the joined entries since desde, fetched anew every 100
            // ms. On timeout the message carries that log, so a failure shows what the server did
            // record.
            while (!Log(desde).Contains(trecho))
            {
                if (DateTime.Now > fim) throw new TimeoutException("o servidor não registrou: " + trecho + "\n" + Log(desde));
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Places an incoming call through the server's PBX and waits for it in Ligacoes.
        /// </summary>
        public static string Entrante(Principal2 p, string numero, string nome, object campos = null)
        {
            // The queue is always "suporte". A null campos is serialized as null. The returned
            // callid is what tests later post to /pbx/desligar.
            string callid = (string)Post("/pbx/chamada", new { numero, nome, fila = "suporte", campos })["callid"];
            Esperar(() => p.Ligacoes.Any(l => l.numero == numero));
            return callid;
        }

        /// <summary>
        /// Ends every call and puts the popup and the other windows away, between tests.
        /// </summary>
        public static void Limpar(Principal2 p)
        {
            // Loops over a copy of Ligacoes, so removals made by Desligar during the loop cannot
            // break the enumeration.
            Ui(() => { foreach (var l in p.Ligacoes.ToList()) p.Desligar(l); });
            // The loop only asks for each hang-up, so this waits until the list is really empty.
            Esperar(() => p.Ligacoes.Count == 0);
            Ui(() =>
            {
                p.popup.Limpa();
                p.popup.Hide();
                // Copies OpenForms before closing, since each Close changes that collection.
                // Message boxes and windows opened by tests all close, leaving only main and its
                // popup.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != p && f != p.popup).ToList()) f.Close();
            });
        }

        /// <summary>
        /// Answers the message box the UI thread is showing (Close when no result is given) and
        /// returns its text.
        /// </summary>
        public static string FecharMensagem(int segundos = 10, DialogResult resposta = DialogResult.None)
        {
            // Retries every 100 ms until the deadline. A poll that finds no box, or no matching
            // button, returns null and the loop tries again.
            var fim = DateTime.Now.AddSeconds(segundos);
            while (DateTime.Now < fim)
            {
                string texto = Ui(() =>
                {
                    // The box is found by its window type name, and its text is read from a
                    // private field of that type.
                    var caixa = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (caixa == null) return null;
                    string msg = (string)caixa.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(caixa);
                    // Buttons are matched by the enum name as text. For example,
                    // DialogResult.Cancel looks for a button labelled "Cancel"; if none is
                    // labelled that way, polling continues until the TimeoutException.
                    var botao = caixa.Controls.OfType<Button>().FirstOrDefault(b => b.Text == resposta.ToString());
                    // With None no button is pressed and the box is closed directly, so the code
                    // that showed it gets whatever result a closed box yields.
                    if (resposta == DialogResult.None) caixa.Close();
                    else if (botao != null) botao.PerformClick();
                    else return null;
                    return msg;
                });
                if (texto != null) return texto;
                Thread.Sleep(100);
            }
            throw new TimeoutException("nenhuma mensagem");
        }
    }
}
