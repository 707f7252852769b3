/*
 * Changes the logged user's password. The Gravar click passes the three boxes to AlterarSenha,
 * shows any exception's message as a warning and closes only on success. AlterarSenha reloads the
 * user by the logged user's Id and checks, in turn, the current password, a non-empty new one and
 * the confirmation. It then stores the user and only after that updates the in-memory logged user.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    /// <summary>
    /// The logged user changes the password; it is stored by Controller.GravarUsuario, where and
    /// as the login reads it.
    /// </summary>
    public partial class FormAlterarSenhaUsuario : Form
    {
        private readonly Controller _controller;

        public FormAlterarSenhaUsuario(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }

        private async void btnGravar_Click(object sender, EventArgs e)
        {
            try
            {
                await AlterarSenha(txtSenhaAtual.Text, txtNovaSenha.Text, txtConfirmacao.Text);
                Alert.Informacao("Senha alterada com sucesso!");
                Close();
            }
            catch (Exception ex)
            {
                Alert.Atencao(ex.Message);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        internal async Task AlterarSenha(string senhaAtual, string novaSenha, string confirmacao)
        {
            var usuarioLogado = _controller.ObterUsuarioLogado();
            var usuario = await _controller.BuscarUsuario(usuarioLogado.Id);

            if (usuario.Senha != senhaAtual)
                throw new UsuarioSenhaInvalidoException("A senha atual não confere!", Name);
            if (string.IsNullOrEmpty(novaSenha))
                throw new UsuarioSenhaNuloException("Informe a nova senha!", Name);
            // This plain Exception reaches the warning in btnGravar_Click in the same way as the
            // two typed ones above.
            if (novaSenha != confirmacao)
                throw new Exception("A confirmação não confere com a nova senha!");

            usuario.Senha = novaSenha;
            await _controller.GravarUsuario(usuario);
            // Set only after GravarUsuario returns, so a failed save leaves the in-memory password
            // matching the stored one.
            usuarioLogado.Senha = novaSenha;
        }
    }
}
