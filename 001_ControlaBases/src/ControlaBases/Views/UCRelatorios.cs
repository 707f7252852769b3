using ControlaBases.Controllers;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class UCRelatorios : UserControl
    {
        private readonly Controller _controller;

        public UCRelatorios(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }
    }
}
