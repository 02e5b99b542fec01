using System;
using System.Threading;
using System.Windows.Forms;

namespace Xcontact_Agente
{
    /// <summary>
    /// Runs the splash form on its own thread; the calls reach it through BeginInvoke.
    /// </summary>
    public static class SplashUtility<T> where T : ISplashForm, new()
    {
        private static T splash;

        /// <summary>
        /// Returns once the splash is on screen, so the status calls that follow can reach it.
        /// </summary>
        public static void Show()
        {
            ManualResetEvent pronto = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                splash = new T();
                ((Form)(object)splash).Shown += (s, e) => pronto.Set();
                splash.ShowDialog(null);
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            pronto.WaitOne();
        }

        public static void SetStatusText(string text)
        {
            splash.BeginInvoke(new Action(() => splash.SetStatusText(text)));
        }

        public static void SetProgress(int progress)
        {
            splash.BeginInvoke(new Action(() => splash.SetProgress(progress)));
        }

        public static void Close()
        {
            splash.BeginInvoke(new Action(() => splash.Close()));
        }
    }
}
