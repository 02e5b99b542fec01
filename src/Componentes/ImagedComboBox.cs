using System.Windows.Forms;

namespace Xcontact_Agente.Componentes
{
    /// <summary>
    /// Combo whose items are ComboBoxItem (language choice).
    /// </summary>
    public class ImagedComboBox : ComboBox
    {
    }
}
