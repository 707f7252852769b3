using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class FormBuscaEstatica : Form
    {
        public string banco;
        public FormEventosSql form;

        public FormBuscaEstatica()
        {
            InitializeComponent();
        }
    }
}
