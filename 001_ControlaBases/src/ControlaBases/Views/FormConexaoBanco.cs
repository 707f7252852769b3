using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class FormConexaoBanco : Form
    {
        public FormConexaoBanco()
        {
            InitializeComponent();
        }
    }
}
