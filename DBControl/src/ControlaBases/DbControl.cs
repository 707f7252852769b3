/*
 * Main form. The constructor builds the controls and one Controller that is given this form and
 * the content panel. Each toolbar button except Configurações hands its screen to that
 * Controller's Layout, and Configurações opens a modal dialog that shares the same Controller. On
 * the first Shown event the login runs. A refused login closes the window; otherwise a version
 * warning may appear, the logged user's name goes on the right of the toolbar, and the process
 * screen opens.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using ControlaBases.Views;
using System;
using System.Windows.Forms;

namespace ControlaBases
{
    /// <summary>
    /// Main window: asks for the login, then docks the screens of LayoutController in pnlConteudo.
    /// </summary>
    public partial class DbControl : Form
    {
        private readonly Controller _controller;

        public DbControl()
        {
            InitializeComponent();
            // Created after InitializeComponent, since pnlConteudo does not exist before it.
            _controller = new Controller(this, pnlConteudo);
        }

        private void DbControl_Shown(object sender, EventArgs e)
        {
            // Showing the window again after the login raises Shown again: the login runs once.
            Shown -= DbControl_Shown;
            if (!_controller.Layout.ExibirLogin())
            {
                // Returning right after Close keeps the user label and the process screen from
                // being set up on a closing window.
                Close();
                return;
            }

            // The version check only warns, and the session goes on either way.
            if (!Controle.EstaNaVersaoMinimaObrigatoria())
                Alert.Atencao(Controle.GetAlertTextVersaoMinimaObrigatoria());

            lbUsuario.Text = "Usuário: " + _controller.ObterUsuarioLogado().Nome;
            _controller.Layout.ExibirProcessos();
        }

        private void btnProcessos_Click(object sender, EventArgs e) => _controller.Layout.ExibirProcessos();

        private void btnUsuarios_Click(object sender, EventArgs e) => _controller.Layout.ExibirControleUsuarios();

        private void btnAvaliacoes_Click(object sender, EventArgs e) => _controller.Layout.ExibirAvaliacaoesPendentes();

        private void btnRelatorios_Click(object sender, EventArgs e) => _controller.Layout.ExibirRelatorios();

        private void btnBasesGenericas_Click(object sender, EventArgs e) => _controller.Layout.ExibirBasesGenericas();

        private void btnServiceReset_Click(object sender, EventArgs e) => _controller.Layout.ExibirServiceReset();

        private void btnAlterarSenha_Click(object sender, EventArgs e) => _controller.Layout.ExibirAlteracaoSenhaUsuario();

        private void btnConfiguracoes_Click(object sender, EventArgs e)
        {
            using (var configuracoes = new FormConfiguracoesGerais(_controller))
                configuracoes.ShowDialog();
        }
    }
}
