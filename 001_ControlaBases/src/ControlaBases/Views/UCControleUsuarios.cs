using ControlaBases.Controllers;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class UCControleUsuarios : UserControl
    {
        private readonly Controller _controller;

        public UCControleUsuarios(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }
    }
}
