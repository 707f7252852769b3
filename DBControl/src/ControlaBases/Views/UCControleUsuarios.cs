/*
 * Shows every user in a list view and edits one at a time in a form beside it. Load builds the
 * columns, enables the form only for an administrator and then fills the list from the controller.
 * Picking a row loads that user into the form and stores its id in _idUsuario. Save, remove and
 * password reset all send that id to the controller and then reload the list. An id of 0 means a
 * new user.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using ControlaBases.Interfaces;
using DBControl.Domain.Models;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    /// <summary>
    /// The users screen: the grid of users and the form to add or edit one; only administrators
    /// change users.
    /// </summary>
    public partial class UCControleUsuarios : UserControl, IView, IGridView<Usuario>
    {
        /// <summary>
        /// Owns every data access used here and supplies the logged-in user.
        /// </summary>
        private readonly Controller _controller;
        /// <summary>
        /// Id of the user loaded into the form. It is 0 for a new user, is set by
        /// PreencherFormulario and is reset by LimparFormulario.
        /// </summary>
        private int _idUsuario;

        /// <summary>
        /// Calls the controller on every read, so it reflects whoever is logged in at that moment.
        /// </summary>
        private Usuario _usuario => _controller.ObterUsuarioLogado();

        public UCControleUsuarios(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }

        /// <summary>
        /// Components are set up before the list is filled, so the columns exist when rows are
        /// added.
        /// </summary>
        private async void UCControleUsuarios_Load(object sender, EventArgs e)
        {
            IniciarComponentes();
            await CarregarUsuarios();
        }

        public void IniciarComponentes()
        {
            PrepararGrid();
            // Checked once at load: a non-administrator gets the whole user group disabled.
            gbUsuario.Enabled = _usuario.Administrador;
            LimparFormulario();
        }

        public void PrepararGrid()
        {
            lvUsuarios.Columns.Clear();
            lvUsuarios.Columns.Add("Nome", 170, HorizontalAlignment.Left);
            lvUsuarios.Columns.Add("E-mail", 190, HorizontalAlignment.Left);
            lvUsuarios.Columns.Add("ID Movidesk", 80, HorizontalAlignment.Left);
            lvUsuarios.Columns.Add("Administrador", 80, HorizontalAlignment.Left);
            lvUsuarios.Columns.Add("Desenvolvedor", 80, HorizontalAlignment.Left);
            lvUsuarios.Columns.Add("Líder", 50, HorizontalAlignment.Left);
            lvUsuarios.Columns.Add("Autoriza Rest.", 80, HorizontalAlignment.Left);
            lvUsuarios.Columns.Add("Computador", 80, HorizontalAlignment.Left);
            lvUsuarios.Columns.Add("Versão", 60, HorizontalAlignment.Left);
        }

        public Usuario ItemSelecionado()
        {
            // With MultiSelect off, the first selected item is the only one. Its Tag holds the
            // Usuario set in CarregarUsuarios.
            return lvUsuarios.SelectedItems.Count == 0 ? null : (Usuario)lvUsuarios.SelectedItems[0].Tag;
        }

        private async Task CarregarUsuarios()
        {
            try
            {
                // Clearing the items also drops the selection, so ItemSelecionado returns null
                // until a row is picked again.
                lvUsuarios.Items.Clear();
                foreach (var usuario in await _controller.BuscarUsuarios())
                {
                    var item = lvUsuarios.Items.Add(usuario.Nome);
                    item.SubItems.Add(usuario.Email);
                    item.SubItems.Add(usuario.IdMovidesk);
                    item.SubItems.Add(usuario.Administrador ? "Sim" : "Não");
                    item.SubItems.Add(usuario.Desenvolvedor ? "Sim" : "Não");
                    item.SubItems.Add(usuario.Lider ? "Sim" : "Não");
                    item.SubItems.Add(usuario.AutorizaRestauracao ? "Sim" : "Não");
                    item.SubItems.Add(usuario.NomePC);
                    item.SubItems.Add(usuario.Versao);
                    // Keeps the whole object on the row so selection can get it back without a new
                    // lookup.
                    item.Tag = usuario;
                }
            }
            catch (Exception ex)
            {
                // A load failure is shown rather than thrown, so the list stays empty.
                Alert.Erro("Erro ao carregar os usuários!\r\n" + ex.Message);
            }
        }

        private void LimparFormulario()
        {
            _idUsuario = 0;
            txtNome.Text = txtEmail.Text = txtSenha.Text = txtIdMovidesk.Text = "";
            chkAdministrador.Checked = chkDesenvolvedor.Checked = chkLider.Checked = chkAutorizaRestauracao.Checked = false;
            // Remove and reset need a loaded user, so they stay off until PreencherFormulario
            // turns them on.
            btnRemover.Enabled = btnResetarSenha.Enabled = false;
        }

        private async void lvUsuarios_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selecionado = ItemSelecionado();
            // A selection change with no row selected, as when the list is cleared, leaves the
            // form as it is.
            if (selecionado == null)
                return;
            await PreencherFormulario(selecionado.Id);
        }

        private async Task PreencherFormulario(int id)
        {
            Usuario usuario;
            try
            {
                // Reads the user again by id so that the form shows the stored data, not the list
                // copy.
                usuario = await _controller.BuscarUsuario(id);
            }
            catch (FormatException)
            {
                // A reset password is not stored encrypted, so there is none to show.
                usuario = ItemSelecionado();
                // This blanks the password on the object held in the row's Tag, not on a copy.
                usuario.Senha = "";
            }
            _idUsuario = usuario.Id;
            txtNome.Text = usuario.Nome;
            txtEmail.Text = usuario.Email;
            txtSenha.Text = usuario.Senha;
            txtIdMovidesk.Text = usuario.IdMovidesk;
            chkAdministrador.Checked = usuario.Administrador;
            chkDesenvolvedor.Checked = usuario.Desenvolvedor;
            chkLider.Checked = usuario.Lider;
            chkAutorizaRestauracao.Checked = usuario.AutorizaRestauracao;
            // Both need _idUsuario to name an existing user, which it now does.
            btnRemover.Enabled = btnResetarSenha.Enabled = true;
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Clearing the selection makes CodOraculo in btnGravar_Click fall back to 1.
            lvUsuarios.SelectedItems.Clear();
            LimparFormulario();
            txtNome.Focus();
        }

        private async void btnGravar_Click(object sender, EventArgs e)
        {
            try
            {
                // Id 0 asks for a new user. CodOraculo comes from the selected row or defaults to
                // 1 when no row is selected.
                await _controller.GravarUsuario(new Usuario
                {
                    Id = _idUsuario,
                    CodOraculo = (ItemSelecionado()?.CodOraculo).GetValueOrDefault(1),
                    Nome = txtNome.Text.Trim(),
                    Email = txtEmail.Text.Trim(),
                    Senha = txtSenha.Text,
                    IdMovidesk = txtIdMovidesk.Text.Trim(),
                    Administrador = chkAdministrador.Checked,
                    Desenvolvedor = chkDesenvolvedor.Checked,
                    Lider = chkLider.Checked,
                    AutorizaRestauracao = chkAutorizaRestauracao.Checked
                });
                Alert.Informacao("Usuário gravado com sucesso!");
                // The form is cleared before the reload, so _idUsuario goes back to 0 for the next
                // entry.
                LimparFormulario();
                await CarregarUsuarios();
            }
            catch (Exception ex)
            {
                Alert.Atencao(ex.Message);
            }
        }

        private async void btnRemover_Click(object sender, EventArgs e)
        {
            // Nothing is removed unless the user confirms.
            if (!Alert.Questao("Confirma a remoção do usuário " + txtNome.Text + "?"))
                return;
            try
            {
                // Uses the id in the form, not the current list selection.
                await _controller.RemoverUsuario(_idUsuario);
                LimparFormulario();
                await CarregarUsuarios();
            }
            catch (Exception ex)
            {
                Alert.Atencao(ex.Message);
            }
        }

        private async void btnResetarSenha_Click(object sender, EventArgs e)
        {
            if (!Alert.Questao("Confirma o reset da senha do usuário " + txtNome.Text + "?"))
                return;
            try
            {
                // Reloading the list afterwards lets the reset user's row show fresh data.
                await _controller.ResetarSenha(_idUsuario);
                Alert.Informacao("Senha do usuário " + txtNome.Text + " resetada!");
                await CarregarUsuarios();
            }
            catch (Exception ex)
            {
                Alert.Atencao(ex.Message);
            }
        }

        private async void btnBuscarIdMovidesk_Click(object sender, EventArgs e)
        {
            try
            {
                _controller.AtualizaIDMovidesk(txtEmail.Text.Trim());
                await CarregarUsuarios();
                // Finds the reloaded row with the form's id and copies its Movidesk id into the
                // form. When _idUsuario is 0 nothing is copied.
                foreach (ListViewItem item in lvUsuarios.Items)
                    if (((Usuario)item.Tag).Id == _idUsuario && _idUsuario > 0)
                        txtIdMovidesk.Text = ((Usuario)item.Tag).IdMovidesk;
            }
            catch (Exception ex)
            {
                Alert.Erro("Erro ao buscar o ID do Movidesk!\r\n" + ex.Message);
            }
        }
    }
}
