using ControlaBases.Controllers;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class UCProcessos : UserControl
    {
        private readonly Controller _controller;

        public UCProcessos(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }

        public void AtualizarTela(bool carregarListaTickets, bool carregarListaProcessos, bool carregarComboUsuarios)
        {
        }
    }
}
