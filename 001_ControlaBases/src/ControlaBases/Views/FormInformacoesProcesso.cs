using ControlaBases.Controllers;
using DBControl.Domain.Models;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class FormInformacoesProcesso : Form
    {
        private readonly Controller _controller;
        private readonly Processo _processo;

        public FormInformacoesProcesso(Controller controller, Processo processo)
        {
            InitializeComponent();
            _controller = controller;
            _processo = processo;
        }
    }
}
