using ControlaBases.Controllers;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class FormAlterarSenhaUsuario : Form
    {
        private readonly Controller _controller;

        public FormAlterarSenhaUsuario(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }
    }
}
