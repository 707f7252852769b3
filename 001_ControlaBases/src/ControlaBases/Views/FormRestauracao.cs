using ControlaBases.Controllers;
using DBControl.Domain.Models;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class FormRestauracao : Form
    {
        private readonly Controller _controller;

        public bool statusBase;
        public string Base;
        public int posicao;
        public int processoChamado_id;
        public string origem;
        public string caminhoBak;
        public Processo pc;
        public UCBasesGenericas fCfg;
        public bool baseWEB;
        public bool excluirAutomaticamente;

        public FormRestauracao(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }
    }
}
