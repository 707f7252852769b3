using ControlaBases.Controllers;
using DBControl.Domain.Models;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class FormLogin : Form
    {
        private readonly Controller _controller;

        public Usuario Usuario { get; private set; }

        public FormLogin(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }
    }
}
