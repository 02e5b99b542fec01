using System.Windows.Forms;

namespace Xcontact_Agente
{
    /// <summary>
    /// Splash shown by SplashUtility while the main window loads; the calls arrive through BeginInvoke.
    /// </summary>
    public partial class Splash2 : Form, ISplashForm
    {
        public Splash2()
        {
            InitializeComponent();
        }

        public void SetStatusText(string text)
        {
            lbStatus.Text = text;
        }

        public void SetProgress(int progress)
        {
            progressBar1.Value = progress;
        }
    }
}
