/*
 * Lets the user pick a .bak file, reads its header with SQL Server's RESTORE HEADERONLY to get the
 * backup finish date, and builds the database name as the typed client name, an underscore and
 * that date. Typing a client name and reading a header both call preencherNomeBase, so TxtNomeBase
 * always joins the latest nomeBase and dataBackup. On restore the inputs are checked, and the
 * DadoEntidade and ProcessoChamado tables are queried for an earlier generic base, open processes
 * and running restores. Then either FormRestauracoesAtual is shown or the controller starts the
 * restore directly.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using ControlaBases.Classes;
using ControlaBases.Controllers;
using DBControl.Domain.Models;
using DBControl.Domain.Shared;

namespace ControlaBases.Views
{
    public partial class FormRestauraBaseGenerica : Form
    {
        private readonly Controller _controller;
        /// <summary>
        /// Evaluated on every access, so it reads the controller's current user; it is only used in
        /// Load, after the constructor has set _controller.
        /// </summary>
        private Usuario _usuario => _controller.ObterUsuarioLogado();
        private string _dirBases;
        private string nomeBase = "";
        private string dataBackup = "";

        public FormRestauraBaseGenerica(Controller controller)
        {
            InitializeComponent();

            // Base folder from the DadoEntidade row with Entidade_id 2 and Descricao 'Caminho'; it
            // is the dialog's start folder and a path that must appear inside any accepted backup
            // path.
            _dirBases = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Caminho'").Trim();
            _controller = controller;
        }

        private void BtnBuscaBak_Click(object sender, EventArgs e)
        {
            odBuscaBak.Filter = "Arquivos Bak (*.bak)|*.bak|Todos (*.*)|*.*";
            odBuscaBak.InitialDirectory = _dirBases;
            string dir = "";


            if (odBuscaBak.ShowDialog() == DialogResult.OK)
            {
                // A path outside _dirBases has its root swapped for _dirBases, e.g. "D:\bak\x.bak"
                // with _dirBases "E:\Bases\" becomes "E:\Bases\bak\x.bak".
                dir = odBuscaBak.FileName.Contains(_dirBases) ? odBuscaBak.FileName : odBuscaBak.FileName.Replace(Path.GetPathRoot(odBuscaBak.FileName), _dirBases);

                // The box shows the remapped path only if a file exists there, but the header
                // below is read from dir either way.
                TxtDirBaseGenerica.Text = File.Exists(dir) ? dir : odBuscaBak.FileName;
            }
            else
            {
                return;
            }

            try
            {
                using (SqlCommand sqlcomd = new SqlCommand("RESTORE HEADERONLY FROM DISK = @disk", Persist.ConnDbControl()))
                {
                    sqlcomd.Parameters.AddWithValue("@disk", dir);
                    using (var tbl = new System.Data.DataTable())
                    {
                        tbl.Load(sqlcomd.ExecuteReader());
                        foreach (DataRow row in tbl.Rows)
                        {
                            // Only the first backup set in the header is used; the break skips any
                            // later ones.
                            var dt = row["BackupFinishDate"].DefaultDateTime();
                            // A finish on day 7 of month 3 gives "07_03_" followed by the
                            // four-digit year.
                            dataBackup = dt.ToString("dd") + "_" + dt.ToString("MM") + "_" + dt.ToString("yyyy");
                            preencherNomeBase();
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure while reading the header is shown and closes the whole form.
                Alert.Erro("Erro ao ler o Backup!\r\n" + ex.Message);
                Close();
            }

            TxtNomeBaseGenerica.Focus();
        }


        private void BtnRestaurarGenerica_Click(object sender, EventArgs e)
        {
            string nomeBaseGenerica = TxtNomeBaseGenerica.Text.Trim();
            string nomeBanco = TxtNomeBase.Text.Trim();
            string caminhoBak = TxtDirBaseGenerica.Text.Trim();
            // For non-admins the box is hidden, so automatic deletion is always on; admins turn it
            // off by checking the box.
            bool excluirAutomaticamente = CbNaoExcluirAutomaticamente.Visible ? !CbNaoExcluirAutomaticamente.Checked : true;
            // Quotes are doubled for the SQL literal; the underscore is a LIKE wildcard, so the
            // pattern matches the name followed by at least one more character.
            string sqlBaseGenerica = "Where Entidade_id = 7 And campo2 = '1' And Upper(Descricao) Like '" + nomeBaseGenerica.ToUpper().Replace("'", "''") + "_%' Order by DadoEntidade_id Desc";


            // The path must lie inside _dirBases; otherwise it is cleared and the user is sent
            // back to the browse button.
            if (!caminhoBak.Contains(_dirBases) || caminhoBak.Equals(""))
            {
                ControlaBases.Classes.Alert.Atencao("Caminho Inválido. Verifique!");
                BtnBuscaBak.Focus();
                TxtDirBaseGenerica.Text = "";
                return;
            }

            // The comparison ignores case, so "nenhuma" is rejected as well.
            if (nomeBaseGenerica.ToUpper() == "NENHUMA" || nomeBanco.ToUpper() == "NENHUMA")
            {
                ControlaBases.Classes.Alert.Atencao("Não é possível restaurar uma base com o nome 'Nenhuma', palavra reservada!");
                TxtNomeBaseGenerica.Text = "";
                TxtNomeBaseGenerica.Focus();
                return;
            }

            if (nomeBaseGenerica.Contains(" ") || nomeBanco.Contains(" "))
            {
                ControlaBases.Classes.Alert.Atencao("O nome da Base não pode conter espaços em branco!");
                TxtNomeBaseGenerica.Focus();
                return;
            }

            if (nomeBaseGenerica == "" || nomeBanco == "")
            {
                ControlaBases.Classes.Alert.Atencao("Informe o Nome da Base à ser Restaurada!");
                TxtNomeBaseGenerica.Focus();
                return;
            }

            // Verifica se já existe alguma base genérica para o cliente informado
            var qtde = AlimentaObjetos.GetBuscaCampo("1", "DadoEntidade", sqlBaseGenerica).DefaultInt();
            // Selecting the constant 1 gives a positive value when some row matches; the same
            // filter, ordered newest first, then supplies the name and campo1 shown to the user.
            if (qtde > 0)
            {
                var baseGenerica = AlimentaObjetos.GetBuscaCampo("Top 1 Descricao", "DadoEntidade", sqlBaseGenerica).DefaultString();
                // Clipboard errors are swallowed so they cannot stop the confirmation prompt.
                try { Clipboard.SetText(baseGenerica); } catch (Exception)  { }
                if (!ControlaBases.Classes.Alert.Questao("Parece já existir uma base genérica para o cliente informado:\r\n\r\n" +
                                                               "Nome da Base:\t" + baseGenerica + "\r\n" +
                                                               "Restaurada em:\t" + AlimentaObjetos.GetBuscaCampo("Top 1 campo1", "DadoEntidade", sqlBaseGenerica).DefaultString() + "\r\n\r\n" +
                                                               "O nome da base já foi copiado para área de transferência.\r\n" +
                                                               "Restaurar mesmo assim?"))
                    return;

            }

            // Verifica se a Base esta atribuida a algum chamado não fechado
            if (Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("Count (1) as qtde", "ProcessoChamado", "Where Status != 'F' and Base = '" + nomeBaseGenerica.Replace("'", "''") + "'")) > 0 ||
                Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("Count (1) as qtde", "ProcessoChamado", "Where Status != 'F' and Base = '" + nomeBanco.Replace("'", "''") + "'")) > 0)
            {
                // Either name being the Base of any process whose Status is not 'F' blocks the
                // restore.
                Alert.Atencao("Não é possível restaurar a Base pois a mesma possuí vínculo(s) com processo(s) não Fechado(s)!");
                return;
            }

            // Verifica se tem alguma restauração em execução
            if (Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("Count (1) as qtde", "DadoEntidade", "Where Entidade_id = 9")) > 0)
            {
                // Rows with Entidade_id 9 mean a restore is running, so the parameters go to
                // FormRestauracoesAtual with origem "G" instead of starting now.
                AlimentaObjetos.ShowDialog(new FormRestauracoesAtual(_controller)
                {
                    origem = "G",
                    banco = nomeBanco,
                    caminhoBak = caminhoBak, 
                    excluirAutomaticamente = excluirAutomaticamente,
                    baseServWEB = ckBaseWEB.Checked
                });
            }
            else
            {
                // The form is hidden before the restore starts and closed afterwards on both
                // branches.
                Hide();
                _controller.IniciaRestacaoGenerica(caminhoBak, nomeBanco, null, true, ckBaseWEB.Checked, excluirAutomaticamente);
            }

            Close();
        }

        public void preencherNomeBase()
        {
            // With nomeBase "ACME" and dataBackup "07_03_" plus the year, this shows "ACME_07_03_"
            // plus the year; before a header is read it shows "ACME_".
            TxtNomeBase.Text = nomeBase + "_" + dataBackup;
        }




        private void FormRestauraBaseGenerica_Load(object sender, EventArgs e)
        {
            CbNaoExcluirAutomaticamente.Checked = false;

            CbNaoExcluirAutomaticamente.Enabled = _usuario.Administrador;
            CbNaoExcluirAutomaticamente.Visible = _usuario.Administrador;
        }

        private void TxtNomeBaseGenerica_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke rebuilds the derived base name.
            nomeBase = TxtNomeBaseGenerica.Text;
            preencherNomeBase();
        }
    }
}
