/*
 * Lets the user edit the four connection settings, test them against a live connection, and store
 * them. Both the test button and the save button go through TestarConexao. It tries the typed
 * values through ConnectionFactory and turns any exception into an error alert and a false result.
 * Saving happens only after a true result.
 */
using ControlaBases.Classes;
using DBControl.Infra.Commons;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    /// <summary>
    /// Edits and tests the control-database connection of the settings (Servidor, Banco,
    /// Usuario, Senha) and saves it.
    /// </summary>
    public partial class FormConexaoBanco : Form
    {
        private readonly Properties.Settings propriedades = new Properties.Settings();

        public FormConexaoBanco()
        {
            InitializeComponent();
        }

        private void FormConexaoBanco_Load(object sender, EventArgs e)
        {
            txtServidor.Text = propriedades.Servidor;
            txtBanco.Text = propriedades.Banco;
            txtUsuario.Text = propriedades.Usuario;
            txtSenha.Text = propriedades.Senha;
        }

        private async void btnTestar_Click(object sender, EventArgs e)
        {
            if (await TestarConexao())
                Alert.Informacao("Conexão estabelecida com sucesso!");
        }

        /// <summary>
        /// Nothing is written unless the test returns true. A false result without an exception
        /// leaves the form open with no message.
        /// </summary>
        private async void btnGravar_Click(object sender, EventArgs e)
        {
            if (!await TestarConexao())
                return;

            propriedades.Servidor = txtServidor.Text.Trim();
            propriedades.Banco = txtBanco.Text.Trim();
            propriedades.Usuario = txtUsuario.Text.Trim();
            // Senha is stored untrimmed, matching the value TestarConexao tested, so spaces typed
            // around it stay part of the password.
            propriedades.Senha = txtSenha.Text;
            propriedades.Save();

            Alert.Informacao("Conexão gravada com sucesso!\r\nPrograma precisa ser aberto novamente.");
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns the result of TentativaConexao as is. Only an exception produces the error alert
        /// here.
        /// </summary>
        private async Task<bool> TestarConexao()
        {
            try
            {
                return await new ConnectionFactory().TentativaConexao(txtServidor.Text.Trim(), txtBanco.Text.Trim(), txtUsuario.Text.Trim(), txtSenha.Text);
            }
            catch (Exception ex)
            {
                Alert.Erro("Não foi possível conectar com os dados informados!\n" + ex.Message);
                return false;
            }
        }
    }
}
