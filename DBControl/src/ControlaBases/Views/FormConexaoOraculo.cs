/*
 * Loads and saves the Oráculo connection as four DadoEntidade rows of the control database,
 * identified by Entidade_id 4 and their Descricao. Load reads each row's Campo1 and decrypts the
 * password. Gravar writes each value with an upsert, after encrypting the password with the same
 * DES setup, so CriptografiaOraculo must stay identical on both paths.
 */
using ControlaBases.Classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    /// <summary>
    /// Edits the Oráculo connection: the DadoEntidade rows of Entidade_id 4 (Servidor, Banco,
    /// Usuario, and Senha encrypted as Persist.ConnOraculo decrypts it).
    /// </summary>
    public partial class FormConexaoOraculo : Form
    {
        public FormConexaoOraculo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a new DES cipher on each call. Changing the key makes previously saved passwords
        /// undecryptable on load.
        /// </summary>
        private static Criptografia CriptografiaOraculo()
        {
            return new Criptografia(CryptProvider.DES) { Key = "CHAVE_PLACEHOLDER" };
        }

        private void FormConexaoOraculo_Load(object sender, EventArgs e)
        {
            txtServidor.Text = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 4 and Descricao = 'Servidor'").Trim();
            txtBanco.Text = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 4 and Descricao = 'Banco'").Trim();
            txtUsuario.Text = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 4 and Descricao = 'Usuario'").Trim();
            var senha = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 4 and Descricao = 'Senha'").Trim();
            // An empty stored value is left empty instead of being passed to Decrypt.
            txtSenha.Text = senha == "" ? "" : CriptografiaOraculo().Decrypt(senha);
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            try
            {
                // The four writes run one after another with no shared transaction in this code.
                // If one throws, the rest are skipped, earlier rows are not undone here, and the
                // form stays open showing the error.
                Gravar("Servidor", txtServidor.Text.Trim());
                Gravar("Banco", txtBanco.Text.Trim());
                Gravar("Usuario", txtUsuario.Text.Trim());
                Gravar("Senha", CriptografiaOraculo().Encrypt(txtSenha.Text));
                Persist.connOraculoS.Close();

                Alert.Informacao("Conexão do Oráculo gravada com sucesso!");
                Close();
            }
            catch (Exception ex)
            {
                Alert.Erro("Local: " + ex.Source + "\nErro:" + ex.Message);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Upsert of one setting, keyed by Entidade_id 4 and Descricao.
        /// </summary>
        private static void Gravar(string descricao, string valor)
        {
            // Updates every row matching Entidade_id 4 and the Descricao, or inserts one when none
            // exists. Values go in as NVarChar parameters, so quotes in a password need no
            // escaping.
            using (var cmd = new SqlCommand("If Exists (Select 1 From DadoEntidade Where Entidade_id = 4 And Descricao = @descricao) " +
                                            "Update DadoEntidade Set Campo1 = @valor Where Entidade_id = 4 And Descricao = @descricao " +
                                            "Else Insert Into DadoEntidade (Campo1, Descricao, Entidade_id) Values (@valor, @descricao, 4)", Persist.ConnDbControl()))
            {
                cmd.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = descricao;
                cmd.Parameters.Add("@valor", SqlDbType.NVarChar).Value = valor;
                cmd.ExecuteNonQuery();
            }
        }
    }
}
