using System.Linq;
using System.Windows.Forms;
using Xcontact_Agente;
using Xcontact_Agente.Class;
using Xunit;

namespace Xcontact_Agente.Tests
{
    [Collection("app")]
    public class Jobs
    {
        private readonly App app;

        public Jobs(App app)
        {
            this.app = app;
        }

        [Fact]
        public void J3_InicioCarregaDadosDoServidorERegistra()
        {
            Principal2 p = app.main;
            Assert.Equal("Maria Souza", H.Ui(() => H.Campo<Label>(p, "lbNomeAgente").Text));
            Assert.Equal("1001", H.Ui(() => H.Campo<Label>(p, "lbRamal").Text));
            Assert.Equal(2, H.Ui(() => H.Campo<TableLayoutPanel>(p, "tbFilas").Controls.Count));
            Assert.True(H.Ui(() => H.Campo<FlowLayoutPanel>(p, "tbHistorico").Controls.Count) >= 3);
            Assert.True(H.Ui(() => H.Campo<TableLayoutPanel>(p, "tbAgendamentos").Controls.OfType<AgendamentoList>().Count()) >= 1);
            Assert.NotEmpty(p.classificacoes);
            Assert.True(H.Ui(() => H.Campo<ToolStripMenuItem>(p, "MenuPausa").DropDownItems.Count) >= 3);
            Assert.Equal(User.ONLINE, p.agente.status);
            Assert.True(H.Ui(() => H.Campo<Button>(p, "btStatus").Enabled));
        }
    }
}
