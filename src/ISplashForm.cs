/*
 * Methods a splash window exposes: invoke on its thread, show modally, close, report status and
 * progress.
 */
using System;
using System.Windows.Forms;

namespace Xcontact_Agente
{
	public interface ISplashForm
	{
		IAsyncResult BeginInvoke(Delegate method);

		DialogResult ShowDialog(IWin32Window owner);

		void Close();

		void SetStatusText(string text);

		void SetProgress(int progress);
	}
}
