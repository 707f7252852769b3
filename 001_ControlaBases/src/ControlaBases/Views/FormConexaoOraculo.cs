using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class FormConexaoOraculo : Form
    {
        public FormConexaoOraculo()
        {
            InitializeComponent();
        }
    }
}
