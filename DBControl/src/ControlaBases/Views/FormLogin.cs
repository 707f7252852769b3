/*
 * Modal login dialog: the Enter button trims the typed login, passes it with the password to
 * Autenticar, and on success keeps the returned user and closes with OK. Any exception from
 * Autenticar is shown as a warning and the dialog stays open. Autenticar checks both inputs,
 * connects through the controller, then looks the user up twice: by login to get the id, then by
 * id for the record whose password is compared.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using DBControl.Domain.Models;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class FormLogin : Form
    {
        private readonly Controller _controller;

        /// <summary>
        /// The logged user, with the password as typed; set when DialogResult is OK.
        /// </summary>
        public Usuario Usuario { get; private set; }

        public FormLogin(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }

        private async void btnEntrar_Click(object sender, EventArgs e)
        {
            // Disabled while the await runs so a second click cannot start a parallel
            // authentication; the finally re-enables it on every path.
            btnEntrar.Enabled = false;
            try
            {
                // Only the login is trimmed; the password goes as typed, so surrounding spaces
                // count.
                Usuario = await Autenticar(txtLogin.Text.Trim(), txtSenha.Text);
                // Usuario is assigned before DialogResult, so a caller reading it after OK gets
                // the user.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Empty fields, unknown users, wrong passwords and connection errors all end here
                // with their own message.
                Alert.Atencao(ex.Message);
            }
            finally
            {
                btnEntrar.Enabled = true;
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Connects to the control database of the settings, finds the user by the e-mail typed
        /// as login and checks the password against the stored one.
        /// </summary>
        internal async Task<Usuario> Autenticar(string login, string senha)
        {
            // Both checks run before any connection, so a blank field never reaches the database;
            // a login of only spaces is empty after the caller's Trim.
            if (string.IsNullOrEmpty(login))
                throw new UsuarioLoginNuloException("Informe o e-mail de login!", Name);
            if (string.IsNullOrEmpty(senha))
                throw new UsuarioSenhaNuloException("Informe a senha!", Name);

            await _controller.ConectarBaseDados();

            var usuario = await _controller.BuscarUsuario(login);
            // The lookup by login reports an unknown user with Id 0.
            if (usuario.Id == 0)
                throw new UsuarioInexistenteException("Usuário " + login + " não cadastrado!", Name);

            usuario = await _controller.BuscarUsuario(usuario.Id);
            // String inequality is ordinal, so the comparison is case-sensitive.
            if (usuario.Senha != senha)
                throw new UsuarioSenhaInvalidoException("Senha inválida!", Name);

            return usuario;
        }
    }
}
