using ControlaBases.Controllers;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class FormARs : Form
    {
        private readonly Controller _controller;
        private readonly int _ticketMovidesk;

        public int ticketSelecionado;

        public FormARs(Controller controller, int ticketMovidesk)
        {
            InitializeComponent();
            _controller = controller;
            _ticketMovidesk = ticketMovidesk;
        }
    }
}
