/*
 * Restores a database from a backup file on the bases server and then records it in the control
 * database. The caller sets the public fields and calls ShowDialog, and the Shown handler does the
 * work. It inserts a queue row, runs the restore on a cloned connection in a worker task, then
 * writes the generic-base or the process records, and deletes the queue row on every path. A
 * failure is kept in _falha and rethrown by ShowDialog after the form closes, so it reaches the
 * caller instead of staying in the async void handler.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using DBControl.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    /// <summary>
    /// Restores set posicao of caminhoBak into the database Base on the bases server, while its
    /// row stands in the restore queue (DadoEntidade Entidade_id 9), then records the base: for
    /// origem "C" the ticket's process (pc), its Bases and BaseMovimento rows; for origem "G" the
    /// generic base (Entidade_id 7) and its Bases row.
    /// </summary>
    public partial class FormRestauracao : Form
    {
        private readonly Controller _controller;
        /// <summary>
        /// Set only by the Shown handler's catch; read by ShowDialog once the dialog has closed.
        /// </summary>
        private Exception _falha;

        /// <summary>
        /// Stored as "1" or "0" in Campo2 of the generic base row.
        /// </summary>
        public bool statusBase;
        public string Base;
        /// <summary>
        /// Index of the backup set inside caminhoBak, used by both the file list query and the
        /// restore.
        /// </summary>
        public int posicao;
        /// <summary>
        /// Above 0, that existing row is updated; otherwise a new row is inserted and this field
        /// receives its id.
        /// </summary>
        public int processoChamado_id;
        /// <summary>
        /// "G" selects the generic path; any other value, null included, selects the process path.
        /// </summary>
        public string origem;
        public string caminhoBak;
        /// <summary>
        /// May be null: every read of it is null-safe, and its Id is set only when present.
        /// </summary>
        public Processo pc;
        /// <summary>
        /// Refreshed only after a successful restore.
        /// </summary>
        public UCBasesGenericas fCfg;
        public bool baseWEB;
        /// <summary>
        /// Written to Bases.ExcluiAutomatico.
        /// </summary>
        public bool excluirAutomaticamente;

        public FormRestauracao(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }

        /// <summary>
        /// Shows the form while the restore runs; a failed restore is thrown from here, so the
        /// caller's error path runs.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            // Returns only after the Shown handler calls Close; the stored exception is thrown
            // here.
            var resultado = base.ShowDialog();
            if (_falha != null)
                throw _falha;
            return resultado;
        }

        private async void FormRestauracao_Shown(object sender, EventArgs e)
        {
            // Taken outside the try so the finally can use it to leave the queue.
            var usuario = _controller.ObterUsuarioLogado();
            try
            {
                lbStatus.Text = "Restaurando a base " + Base + ". Aguarde!";
                EntrarNaFila(usuario);
                // The folder for the data files is read before the restore starts, on the UI
                // thread.
                var caminho = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Caminho'").Trim();
                // The restore runs on a connection of its own: the shared one stays for the UI thread.
                using (var conexao = (SqlConnection)((ICloneable)Persist.ConnBancos()).Clone())
                    await Task.Run(() => Restaurar(conexao, caminho));
                // After the await this runs on the UI thread again, on the shared control
                // connection.
                lbStatus.Text = "Gravando a base " + Base + "...";
                if (origem == "G")
                    GravarBaseGenerica(usuario);
                else
                    GravarProcesso(usuario);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException; the message gains the base
                // name.
                _falha = new Exception("Erro ao restaurar a base " + Base + ": " + ex.Message, ex);
            }
            finally
            {
                // Leaves the queue after success and after failure. The delete matches user id and
                // base, so the same user's rows for other bases remain.
                SairDaFila(usuario);
            }
            // The generic base list is refreshed after the form closes, and only on success.
            Close();
            if (_falha == null)
                fCfg?.AlimentaListaBasesGenericas();
        }

        private void EntrarNaFila(Usuario usuario)
        {
            // Campo2 holds the base, Campo3 the machine name in upper case, Codigo the user id;
            // for the process path a null pc gives a null description, sent as DBNull.
            Executar("Insert Into DadoEntidade (Entidade_id, Descricao, Campo1, Campo2, Campo3, Codigo) Values (9, @descricao, @usuario, @base, @pc, @codigo)",
                ("@descricao", origem == "G" ? "Base Genérica" : pc?.Ticket),
                ("@usuario", usuario.Nome),
                ("@base", Base),
                ("@pc", SystemInformation.ComputerName.Trim().ToUpper()),
                ("@codigo", usuario.Id));
        }

        private void SairDaFila(Usuario usuario)
        {
            Executar("Delete From DadoEntidade Where Entidade_id = 9 And Codigo = @codigo And Campo2 = @base",
                ("@codigo", usuario.Id),
                ("@base", Base));
        }

        /// <summary>
        /// Each file of the backup set is moved into the bases folder (DadoEntidade Entidade_id 2,
        /// Caminho), named after the database.
        /// </summary>
        private void Restaurar(SqlConnection conexao, string caminho)
        {
            // Opened here, on the worker thread that runs the restore.
            conexao.Open();
            var sql = "Restore Database @banco From Disk = @disco With File = @posicao, Replace";
            var parametros = new List<(string, object)> { ("@banco", Base), ("@disco", caminhoBak), ("@posicao", posicao) };

            using (var arquivos = Consultar(conexao, "Restore FileListOnly From Disk = @disco With File = @posicao", ("@disco", caminhoBak), ("@posicao", posicao)))
            {
                for (int i = 0; i < arquivos.Rows.Count; i++)
                {
                    // Example: rows 0 data, 1 log, 2 data give Base.mdf, Base_log1.ldf and
                    // Base_2.ndf in the bases folder. The index keeps each physical name distinct.
                    var extensao = arquivos.Rows[i]["Type"].ToString() == "L" ? "_log" + i + ".ldf" : (i == 0 ? ".mdf" : "_" + i + ".ndf");
                    // Each file adds a MOVE clause with its own numbered parameters, so the
                    // logical names from the backup are passed as values, not SQL text.
                    sql += $", Move @logico{i} To @fisico{i}";
                    parametros.Add(($"@logico{i}", arquivos.Rows[i]["LogicalName"].ToString()));
                    parametros.Add(($"@fisico{i}", Path.Combine(caminho, Base + extensao)));
                }
            }

            using (var cmd = new SqlCommand(sql, conexao))
            {
                foreach (var (nome, valor) in parametros)
                    cmd.Parameters.AddWithValue(nome, valor);
                // 0 removes the command timeout, so a long restore is not cut off.
                cmd.CommandTimeout = 0;
                cmd.ExecuteNonQuery();
            }
        }

        private void GravarBaseGenerica(Usuario usuario)
        {
            // Upsert of the generic row keyed by Entidade_id 7 and the base name. Campo1 gets
            // today's date as dd/MM/yyyy text.
            Executar("If Exists (Select 1 From DadoEntidade Where Entidade_id = 7 And Descricao = @base) " +
                     "Update DadoEntidade Set Campo1 = @data, Campo2 = @status, Codigo = @codigo Where Entidade_id = 7 And Descricao = @base " +
                     "Else Insert Into DadoEntidade (Entidade_id, Descricao, Campo1, Campo2, Codigo) Values (7, @base, @data, @status, @codigo)",
                ("@base", Base),
                ("@data", DateTime.Now.ToString("dd/MM/yyyy")),
                ("@status", statusBase ? "1" : "0"),
                ("@codigo", usuario.Id));
            GravarBases(true);
        }

        private void GravarProcesso(Usuario usuario)
        {
            // Called first because its id goes into ProcessoChamado.
            var baseId = GravarBases(false);
            if (processoChamado_id > 0)
            {
                Executar("Update ProcessoChamado Set Base = @base, Base_id = @baseId Where ProcessoChamado_id = @id",
                    ("@base", Base), ("@baseId", baseId), ("@id", processoChamado_id));
            }
            else
            {
                // Insert and select run as one batch; the new id is taken as the highest one for
                // this request number and user.
                using (var novo = Consultar(Persist.ConnDbControl(),
                    "Insert Into ProcessoChamado (NomeEmpresa, Chamado, Base, Base_id, DataInicio, Analise, Usuario_id, Status, Movidesk) " +
                    "Values (@empresa, @chamado, @base, @baseId, GetDate(), 0, @usuario, 'A', @movidesk); " +
                    "Select Max(ProcessoChamado_id) From ProcessoChamado Where Chamado = @chamado And Usuario_id = @usuario",
                    ("@empresa", pc?.NomeEmpresa ?? ""), ("@chamado", pc?.TicketMovidesk ?? 0), ("@base", Base), ("@baseId", baseId), ("@usuario", usuario.Id),
                    ("@movidesk", AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 13 and DadoEntidade_Id = 2294450").Trim() == "1")))
                {
                    processoChamado_id = Convert.ToInt32(novo.Rows[0][0]);
                }
                // The caller's process object receives the new id.
                if (pc != null)
                    pc.Id = processoChamado_id;
            }
            // Every process-path restore adds a movement row, whether the process row was new or
            // existing.
            Executar("Insert Into BaseMovimento (DataRestauracao, processoChamado_id, base) Values (GetDate(), @id, @base)",
                ("@id", processoChamado_id), ("@base", Base));
        }

        /// <summary>
        /// The Bases row of the restored database, created or made active again; returns its id.
        /// </summary>
        private int GravarBases(bool generica)
        {
            // Upsert keyed by base name; an existing row is made active again. The final select
            // returns the id in both branches.
            using (var bases = Consultar(Persist.ConnDbControl(),
                "If Exists (Select 1 From Bases Where Base = @base) " +
                "Update Bases Set Ativa = 1, Generica = @generica, ExcluiAutomatico = @exclui Where Base = @base " +
                "Else Insert Into Bases (Base, Generica, ExcluiAutomatico, Ativa) Values (@base, @generica, @exclui, 1); " +
                "Select Base_id From Bases Where Base = @base",
                ("@base", Base), ("@generica", generica), ("@exclui", excluirAutomaticamente)))
            {
                return Convert.ToInt32(bases.Rows[0][0]);
            }
        }

        private static void Executar(string sql, params (string nome, object valor)[] parametros)
        {
            using (var cmd = new SqlCommand(sql, Persist.ConnDbControl()))
            {
                // Null values are sent as DBNull.Value.
                foreach (var (nome, valor) in parametros)
                    cmd.Parameters.AddWithValue(nome, valor ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
        }

        private static DataTable Consultar(SqlConnection conexao, string sql, params (string nome, object valor)[] parametros)
        {
            using (var cmd = new SqlCommand(sql, conexao))
            {
                foreach (var (nome, valor) in parametros)
                    cmd.Parameters.AddWithValue(nome, valor ?? DBNull.Value);
                var tabela = new DataTable();
                // Load reads the whole result, so the reader can be disposed before the table is
                // returned.
                using (var dr = cmd.ExecuteReader())
                    tabela.Load(dr);
                return tabela;
            }
        }
    }
}
