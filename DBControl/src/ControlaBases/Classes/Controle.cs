/*
 * Manages SQL Server databases restored for support processes and keeps the tracking tables
 * (ProcessoChamado, Bases, BasesUnidades, DadoEntidade, BaseDesenvolvimento) in step with them.
 * The restore entry points read the backup file's header and, when it holds more than one backup
 * set, let the user choose one before handing off to RestauraBase. The removal methods drop the
 * database, falling back to RemoveBaseLegado when the name is not found, and then delete or close
 * the matching tracking rows. The development methods switch a process's status inside a
 * transaction and log each switch. The remaining members map status codes, handle the
 * minimum-version check and build DataTables. The only static state is diasAvaliacaoARs, which is
 * read once when the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using ControlaBases.Views;
using DBControl.Domain.Models;
using DBControl.Domain.Shared;

namespace ControlaBases.Classes
{
    public static class Controle
    {
        /// <summary>
        /// Read from one fixed DadoEntidade row (Campo1) through DefaultInt(1). It is a static
        /// readonly initializer, so the query runs the first time any Controle member is touched.
        /// An exception there surfaces as a TypeInitializationException.
        /// VerificaArsPendentesAvaliacao uses it as a number of days to look back.
        /// </summary>
        private static readonly int diasAvaliacaoARs = (AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 11 and DadoEntidade_Id = 2254082")).DefaultInt(1);
        /// <summary>
        /// A value type pairing display text with a value; being a struct, each assignment copies
        /// both strings' references independently.
        /// </summary>
        public struct ComboItem
        {
            public string Text { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// Builds a bracket-delimited T-SQL identifier by doubling every closing bracket, so "a]b"
        /// becomes "[a]]b]". A null name gives "[]", because the null-conditional yields null and
        /// string concatenation treats it as empty.
        /// </summary>
        private static string NomeDelimitado(string nome)
        {
            return "[" + nome?.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Returns a one-column table named "Base" whose first row is "Nenhuma", followed by the
        /// candidate bases that exist on the server. On any exception the error is shown through
        /// Alert.Erro and the table built so far is returned, so callers never get null.
        /// </summary>
        public static DataTable ListBases(int idUsuario)
        {
            //Enumerar e Preencher os Itens a serem exibidos COMBO 1
            DataTable table = new();
            try
            {
                DataColumn column = new()
                {
                    DataType = Type.GetType("System.String"),
                    ColumnName = "Base"
                };
                table.Columns.Add(column);
                // The "Nenhuma" row is added before the loop so it sits at index 0, ahead of every
                // real base.
                DataRow linha = table.NewRow();
                linha[0] = "Nenhuma";
                table.Rows.Add(linha);

                //Busca Bases 
                DataTable basesList = AlimentaObjetos.GetBuscaDinamicaSql(
                    "Select Base From ProcessoChamado Where Status not in ('F') " +
                    $"and Usuario_id = {idUsuario} and Base not in (select descricao as Base from DadoEntidade " +
                    "where entidade_id = 7 AND Campo2 = '0') " +
                    "Group By Base Union " +
                    "select descricao as Base from DadoEntidade where entidade_id = 7 AND Campo2 = '1'");

                // The rows come from two queries. The first gives this user's non-closed processes
                // whose base is not an entity-7 entry with Campo2 '0'. The second gives every
                // entity-7 base with Campo2 '1'. UNION removes duplicate names across the two
                // parts.
                foreach (DataRow tableCombo in basesList.Rows)
                {
                    // A candidate is kept only if sys.databases returns a count above zero for
                    // that exact name. The lookup uses the untrimmed value, while the row added
                    // below is trimmed.
                    if (Convert.ToInt32(AlimentaObjetos.GetBuscaCampoBases("qtde", "sys.databases", "Where name = '" + tableCombo["Base"].ToString() + "'", "Count (*) as")) > 0)
                    {
                        linha = table.NewRow();
                        linha[0] = tableCombo["Base"].ToString().Trim();
                        table.Rows.Add(linha);
                    }
                }
            }
            catch (Exception ex)
            {
                Alert.Erro("Local: " + ex.Source + "\nErro:" + ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Turns a filter label into a predicate on Status. For example, "Aberto/Em Desenv."
        /// becomes Status in ('A', 'D'). Any other label, including null, falls to like '%', which
        /// matches every non-null status.
        /// </summary>
        public static string StatusBanco(string status)
        {
            switch (status)
            {
                case "Aberto":
                    return "Status like 'A'";
                case "Fechado":
                    return "Status like 'F'";
                case "Em Desenvolvimento":
                    return "Status like 'D'";
                case "Aberto/Em Desenv.":
                    return "Status in ('A', 'D')";
                default:
                    return "Status like '%'";
            }

        }
        /// <summary>
        /// Collapses the detailed codes into three. Y, P, V, R, O and K become D; A and D become A;
        /// C becomes F; anything else is returned unchanged. The mapping is not idempotent:
        /// applying it twice to Y gives D and then A.
        /// </summary>
        public static string StatusChamado(string status)
        {
            if (status == "Y" || status == "P" || status == "V" || status == "R" || status == "O" || status == "K")
            {
                status = "D";
            }
            else if (status == "A" || status == "D")
            {
                status = "A";
            }
            else
            {
                if (status == "C")
                {
                    status = "F";
                }
            }

            return status;
        }

        /// <summary>
        /// Gives the label for each detailed code. An unknown code is returned as-is, so callers
        /// always get a displayable string. Note that D reads "Stand By" here but "Em
        /// Desenvolvimento" in StatusProcessoDbControlDetalhado.
        /// </summary>
        public static string StatusProcessoOraculoDetalhado(string status)
        {
            switch (status)
            {
                case "A":
                    return "Aberto";
                case "D":
                    return "Stand By";
                case "F":
                    return "Fechado";
                case "C":
                    return "Fechada";
                case "V":
                    return "Em Desenvolvimento (Desenvolvedor)";
                case "P":
                    return "Em Desenvolvimento (Avaliação)";
                case "Y":
                    return "Stand By (Desenvolvimento)";
                case "O":
                    return "Em Desenvolvimento (Orçamento)";
                case "R":
                    return "Reunião Técnica";
                case "K":
                    return "Em Desenvolvimento";
                default:
                    return status;
            }
        }

        /// <summary>
        /// Knows only the three collapsed codes produced by StatusChamado and returns an empty
        /// string for anything else, null included.
        /// </summary>
        public static string StatusProcessoDbControlDetalhado(string status)
        {
            switch (status)
            {
                case "A":
                    return "Aberto";
                case "D":
                    return "Em Desenvolvimento";
                case "F":
                    return "Fechado";
                default:
                    return "";
            }
        }


        public static void ComboUsuario(ComboBox cb, string usuarioNome)
        {
            DataTable table = AlimentaObjetos.GetBuscaDinamica("Descricao", "DadoEntidade", "Where Entidade_id = 1 Order By Descricao");
            foreach (DataRow tableCombo in table.Rows)
            {
                cb.Items.Add(tableCombo["Descricao"]);
            }
            cb.Items.Add("Todos");
            cb.Text = usuarioNome;
            cb.Refresh();
        }

        /// <summary>
        /// True only when at least one entity-8 row with Campo3 '0' exists for the process and the
        /// newest such row (highest DadoEntidade_id) has Campo1 &lt; database now &lt; Campo2, both
        /// strict. For example, with a Campo1 of yesterday and a Campo2 of tomorrow the result is
        /// true; a bound equal to now gives false. dataAtualBanco is called once per comparison, so
        /// the two checks can use slightly different instants.
        /// </summary>
        public static bool Autorizado(int processo)
        {
            try
            {
                if (Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("Count(*) as qtde", "DadoEntidade", "Where Entidade_id = 8 And Campo3 = '0' and Codigo = " + processo.ToString())) > 0)
                {
                    if (Convert.ToDateTime(AlimentaObjetos.GetBuscaCampo("Top 1 Campo1", "DadoEntidade", "Where Entidade_id = 8 And Campo3 = '0' and Codigo = " + processo.ToString() + " Order By DadoEntidade_id desc")) < AlimentaObjetos.dataAtualBanco() &&
                        Convert.ToDateTime(AlimentaObjetos.GetBuscaCampo("Top 1 Campo2", "DadoEntidade", "Where Entidade_id = 8 And Campo3 = '0' and Codigo = " + processo.ToString() + " Order By DadoEntidade_id desc")) > AlimentaObjetos.dataAtualBanco())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Rewrapping keeps only the message text. The original exception type, stack trace
                // and inner exception are dropped, so callers can only catch Exception. The same
                // pattern recurs throughout the class.
                throw new Exception(ex.Message);
            }
        }

        public static void IniciaRestauracao(Processo pc, string caminhoBak, UCProcessos fc, bool baseServWEB, string idMovidesk)
        {
            try
            {
                // When no name is set, the name is built from "db" plus the ticket number and
                // suffixed until it is free. If db123 and db123_2 both exist, count reaches 2 and
                // the name becomes db123_3; the first suffix tried is _2, because count is
                // incremented before count + 1 is used.
                if (pc.Base.Nome == "")
                {
                    int count = 0;
                    pc.Base = new Base("db" + pc.TicketMovidesk.ToString());
                    while (Convert.ToInt32(AlimentaObjetos.GetBuscaCampoBases("qtde", "sys.databases", "Where name = '" + pc.Base + "'", "Count(1) as")) > 0)
                    {
                        count++;
                        pc.Base = new Base("db" + pc.TicketMovidesk.ToString() + "_" + (count + 1).ToString());
                    }
                }

                int pos = 1;
                // RESTORE HEADERONLY returns one row per backup set in the file, so more than one
                // row means the user must choose. Otherwise position 1 is used. Single quotes in
                // the path are doubled so it stays a valid string literal.
                if (AlimentaObjetos.GetBuscaDinamicaBases("restore headeronly from disk ='" + caminhoBak?.Replace("'", "''") + "'").Rows.Count > 1)
                {
                    FormEscolheBase f = new();
                    f.listaBases.Clear();
                    f.listaBases.Columns.Add("", 0, HorizontalAlignment.Left);
                    f.listaBases.Columns.Add("Nome Backup", 270, HorizontalAlignment.Left);
                    f.listaBases.Columns.Add("Data Backup", 165, HorizontalAlignment.Left);

                    // The header is read a second time to fill the list. The zero-width first
                    // column holds Position, and the name column shows BackupName or, when that is
                    // empty, DatabaseName.
                    foreach (DataRow row in AlimentaObjetos.GetBuscaDinamicaBases("restore headeronly from disk ='" + caminhoBak?.Replace("'", "''") + "'").Rows)
                    {
                        ListViewItem lvi = f.listaBases.Items.Add(row["Position"].ToString());
                        lvi.SubItems.Add(row["BackupName"].DefaultString(row["DatabaseName"].DefaultString("")));
                        lvi.SubItems.Add(Convert.ToDateTime(row["BackupStartDate"]).ToString());
                    }
                    f.listaBases.Refresh();
                    f.BringToFront();
                    f.ShowDialog();
                    // ShowDialog blocks until the picker closes, and then posicao holds the chosen
                    // set. Unlike IniciaRestacaoGenerica, this path does not read the picker's
                    // cancelou flag.
                    pos = f.posicao;
                    f.Dispose();
                }

                // Passes origin "C", the process id and both the process and its control. fCfg is
                // null and status is true. idMovidesk goes into the parameter named idUsuario.
                RestauraBase(caminhoBak, pc.Base.Nome, pc.Id, "C", pos, fc, pc, null, true, baseServWEB, idMovidesk, true);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Follows the same backup-set selection as IniciaRestauracao but is not tied to a process.
        /// It passes process 0, origin "G", no Processo and an empty last string, and it forwards
        /// the caller's status and auto-delete choice.
        /// </summary>
        public static void IniciaRestacaoGenerica(string caminhoBak, string banco, UCBasesGenericas fCfg, bool status, bool baseServWEB, bool excluiAutomaticamente = true)
        {
            try
            {
                int pos = 1;
                bool cancelou = false;
                if (AlimentaObjetos.GetBuscaDinamicaBases("restore headeronly from disk ='" + caminhoBak?.Replace("'", "''") + "'").Rows.Count > 1)
                {
                    FormEscolheBase f = new();
                    f.listaBases.Clear();
                    f.listaBases.Columns.Add("", 0, HorizontalAlignment.Left);
                    f.listaBases.Columns.Add("Nome Backup", 270, HorizontalAlignment.Left);
                    f.listaBases.Columns.Add("Data Backup", 165, HorizontalAlignment.Left);

                    foreach (DataRow row in AlimentaObjetos.GetBuscaDinamicaBases("restore headeronly from disk ='" + caminhoBak?.Replace("'", "''") + "'").Rows)
                    {
                        ListViewItem lvi = f.listaBases.Items.Add(row["Position"].ToString());
                        lvi.SubItems.Add(row["BackupName"].DefaultString(row["DatabaseName"].DefaultString("")));
                        lvi.SubItems.Add(Convert.ToDateTime(row["BackupStartDate"]).ToString());
                    }
                    f.listaBases.Refresh();
                    f.BringToFront();
                    f.ShowDialog();
                    pos = f.posicao;
                    cancelou = f.cancelou;
                    f.Dispose();
                }

                // If the user cancels the picker, nothing is restored and the method returns
                // without signalling it.
                if (!cancelou)
                {
                    RestauraBase(caminhoBak, banco, 0, "G", pos, null, null, fCfg, status, baseServWEB, "", excluiAutomaticamente);
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Names containing "nova base" (any letter case) are never dropped; only the process is
        /// closed. For other names, the database is dropped if sys.databases knows it, and
        /// RemoveBaseLegado is tried otherwise. The tracking rows are then updated. None of these
        /// steps share a transaction, so a failure midway leaves the earlier steps applied. A null
        /// nomeBase throws at ToLower.
        /// </summary>
        public static void RemoveBase(string nomeBase, int processoId)
        {
            if (!nomeBase.ToLower().Contains("nova base"))
            {
                using (SqlCommand command = new())
                {
                    if ((AlimentaObjetos.GetBuscaCampo("1", "Sys.databases", "Where name = '" + nomeBase.Replace("'", "''") + "'")).DefaultInt(0) > 0)
                    {
                        command.Connection = Persist.ConnBancos();
                        // SINGLE_USER WITH ROLLBACK IMMEDIATE rolls back other sessions' open
                        // transactions and disconnects them; without it, DROP DATABASE fails while
                        // the database is in use. The timeout is in seconds.
                        command.CommandText = "ALTER DATABASE " + NomeDelimitado(nomeBase) + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE";
                        command.CommandTimeout = 300000;
                        command.ExecuteNonQuery();
                        command.CommandText = "Drop Database " + NomeDelimitado(nomeBase);
                        command.ExecuteNonQuery();
                    }
                    else
                    {
                        RemoveBaseLegado(nomeBase);
                    }
                }
                using (SqlCommand command = new())
                {
                    command.Connection = Persist.ConnDbControl();
                    command.Parameters.AddWithValue("@base", nomeBase);
                    // Closes the process with status 'F' and the server's current time as the
                    // completion date.
                    command.CommandText = String.Format("Update ProcessoChamado set Status = 'F', DataConclusao = GetDate() Where ProcessoChamado_id = {0}", processoId);
                    command.CommandTimeout = 300000;
                    command.ExecuteNonQuery();
                    // BasesUnidades is cleared first because its rows are found through
                    // Bases.Base_id. Deleting Bases first would leave those rows unreachable by
                    // this subquery.
                    command.CommandText = "Delete From BasesUnidades Where Base_id In (Select Base_id From Bases Where Base = @base)";
                    command.ExecuteNonQuery();
                    command.CommandText = "Delete From Bases Where Base = @base";
                    command.ExecuteNonQuery();
                }
            }
            else
            {
                using (SqlCommand command = new("Update ProcessoChamado set Status = 'F', DataConclusao = GetDate() Where ProcessoChamado_id = " + processoId.ToString(), Persist.ConnDbControl()))
                {
                    command.CommandTimeout = 300000;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Tries the name on the server configured in Properties.Settings, and drops it only if the
        /// connection opens. An empty name does nothing. Every exception, including a null name
        /// failing at Equals, is swallowed, so callers cannot tell whether anything was dropped.
        /// </summary>
        public static void RemoveBaseLegado(string banco)
        {
            try
            {

                if (!banco.Equals(""))
                {
                    using SqlCommand command = new();
                    var propriedades = new Properties.Settings();
                    if (Persist.GetConexaoOutraBase(propriedades.ServidorOutrasBases, banco.Trim(), propriedades.UsuarioOutrasBases, propriedades.SenhaOutrasBases))
                    {
                        command.Connection = Persist.connOutraBase;
                        command.CommandText = "ALTER DATABASE " + NomeDelimitado(banco.Trim()) + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE";
                        command.CommandTimeout = 300000;
                        command.ExecuteNonQuery();
                        command.CommandText = "Drop Database " + NomeDelimitado(banco.Trim());
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch { }
        }
        public static void RemoveBase(string nomeBase)
        {
            if (nomeBase != "")
            {
                using (SqlCommand command = new())
                {
                    if ((AlimentaObjetos.GetBuscaCampo("1", "Sys.databases", "Where name = '" + nomeBase?.Replace("'", "''") + "'")).DefaultInt(0) > 0)
                    {
                        command.Connection = Persist.ConnBancos();
                        command.CommandText = "ALTER DATABASE " + NomeDelimitado(nomeBase) + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE";
                        command.CommandTimeout = 300000;
                        command.ExecuteNonQuery();
                        command.CommandText = "Drop Database " + NomeDelimitado(nomeBase);
                        command.ExecuteNonQuery();
                    }
                    else
                    {
                        RemoveBaseLegado(nomeBase);
                    }
                }
                using (SqlCommand command = new())
                {
                    command.Connection = Persist.ConnDbControl();
                    command.Parameters.AddWithValue("@base", (object)nomeBase ?? DBNull.Value);
                    command.CommandText = "Delete From BasesUnidades Where Base_id In (Select Base_id From Bases Where Base = @base)";
                    command.ExecuteNonQuery();
                    command.CommandText = "Delete From Bases Where Base = @base";
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The existence check and the tracking deletes run in one ReadCommitted transaction on the
        /// DbControl connection, while the drop runs on the bancos connection outside it. The
        /// method returns true on success; on failure it rolls back and rethrows, so it never
        /// returns false.
        /// </summary>
        public static bool RemoveBaseGenerica(string banco, int processoId = 0)
        {
            SqlConnection sqlConn = Persist.ConnDbControl();
            SqlConnection sqlConnBanco = Persist.ConnBancos();
            SqlTransaction sqlTran = sqlConn.BeginTransaction(IsolationLevel.ReadCommitted);
            try
            {
                using SqlCommand command = new();
                using SqlCommand command2 = new();
                command.Connection = sqlConn;
                command.Transaction = sqlTran;
                command2.Connection = sqlConnBanco;
                command.Parameters.AddWithValue("@banco", banco);
                command.Parameters.AddWithValue("@bancoTrim", banco.Trim());
                command.CommandText = "Select Count(*) From sys.databases Where name = @banco";
                // The check compares the untrimmed name, while the drop and the deletes below use
                // the trimmed one. A name with trailing spaces may therefore miss here and go to
                // RemoveBaseLegado.
                if ((command.ExecuteScalar()).DefaultInt(0) > 0)
                {
                    command2.CommandText = "ALTER DATABASE " + NomeDelimitado(banco.Trim()) + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE";
                    // This DDL is not enlisted in sqlTran, so a later rollback cannot restore the
                    // dropped database.
                    command2.ExecuteNonQuery();                    
                    command2.CommandText = "Drop Database " + NomeDelimitado(banco.Trim());
                    command2.ExecuteNonQuery();
                }
                else
                {
                    RemoveBaseLegado(banco);
                }
                // The process is closed only when a positive id is given; with the default of 0,
                // just the base records are removed.
                if (processoId > 0)
                {
                    command.CommandText = String.Format("Update ProcessoChamado set Status = 'F', DataConclusao = GetDate() Where ProcessoChamado_id = {0}", processoId);
                    command.CommandTimeout = 300000;
                    command.ExecuteNonQuery();
                }
                // Besides Bases and BasesUnidades, this also removes the entity-7 DadoEntidade
                // entry that ListBases reads. The 10000-second timeout set here carries over to
                // the two deletes that follow.
                command.CommandText = "Delete From DadoEntidade Where Entidade_id = 7 and Descricao = @bancoTrim";
                command.CommandTimeout = 10000;
                command.ExecuteNonQuery();
                command.CommandText = "Delete From BasesUnidades Where Base_id In (Select Base_id From Bases Where Base = @bancoTrim)";
                command.ExecuteNonQuery();
                command.CommandText = "Delete From Bases Where Base = @bancoTrim";
                command.ExecuteNonQuery();
                sqlTran.Commit();
                sqlTran.Dispose();

                return true;
            }
            catch (Exception ex)
            {
                sqlTran.Rollback();
                sqlTran.Dispose();
                throw new Exception(ex.Message);
            }

        }

        private static void RestauraBase(string caminhoBak, string banco, int processo, string origem, int posicao, UCProcessos fc, Processo pc, UCBasesGenericas fCfg, bool status, bool baseWeb, string idUsuario, bool excluiAutomaticamente = true)
        {
        }

        /// <summary>
        /// Moves a process to status 'D' and logs an 'E' row in BaseDesenvolvimento, inside one
        /// transaction. When ps.Movidesk is set, the commit happens only if the external ticket
        /// update returns true; otherwise the exception rolls everything back. The remote update
        /// runs before the commit, so a failing commit after it leaves the ticket already changed.
        /// </summary>
        public static void EnviaDesenvolvimento(Processo ps, int idUsuario)
        {
            try
            {

                DateTime ultimaRestauracao = AlimentaObjetos.ultimaRestauracao(ps.Base.Nome);
                SqlConnection sqlConn = Persist.ConnDbControl();
                SqlTransaction sqlTran = sqlConn.BeginTransaction(IsolationLevel.ReadCommitted);

                try
                {
                    using (SqlCommand comando = new())
                    {
                        comando.Connection = sqlConn;
                        comando.Transaction = sqlTran;

                        // Whether "01/01/0001" is read day-first or month-first, it is
                        // DateTime.MinValue, which marks "no restore date found".
                        if (ultimaRestauracao == Convert.ToDateTime("01/01/0001"))
                        {
                            comando.Parameters.AddWithValue("@base", (object)ps.Base.Nome ?? DBNull.Value);
                            comando.CommandText = "Select Top 1 DataRestauracao " +
                                                  "From BaseMovimento " +
                                                  "Where processoChamado_id in (Select processoChamado_id From ProcessoChamado WHere base = @base) or " +
                                                  "base = @base Order By DataRestauracao desc";
                            // Falls back to the newest BaseMovimento date linked to the base
                            // directly or through its processes. Convert.ToDateTime(null) gives
                            // MinValue when no row exists, while a DBNull value would throw
                            // InvalidCastException.
                            ultimaRestauracao = Convert.ToDateTime(comando.ExecuteScalar());
                        }
                        comando.CommandText = "Update ProcessoChamado Set Status = 'D', Analise = " + ps.Analise.ToString() + " Where ProcessoChamado_id = " + ps.Id.ToString();
                        comando.CommandTimeout = 300000;
                        comando.ExecuteNonQuery();
                        // The insert has no column list, so it depends on the table's column
                        // order: current time, last restore, 'E', process id, user id.
                        // RetornaDesenvolvimento writes 'R' in the same slot.
                        comando.CommandText = "Insert Into BaseDesenvolvimento Values ( GetDate(), " + AlimentaObjetos.trataDataBanco(ultimaRestauracao) + ", 'E', " + ps.Id.ToString() + ", " + idUsuario.ToString() + ")";
                        comando.ExecuteNonQuery();
                        string memo = "Servidor: ";
                        comando.CommandText = "Select Campo1 From DadoEntidade Where Descricao = 'Ip' and Entidade_id = 2";
                        // The memo is "Servidor: " followed by Campo1 of the entity-2 'Ip' row, a
                        // newline, and "Base: " with the base name. A missing row gives null,
                        // which concatenates as nothing.
                        memo += comando.ExecuteScalar()?.ToString() + "\nBase: " + ps.Base.Nome;

                        if (ps.Movidesk)
                        {
                            if (MovideskTicket.AtualizaMaterialSuporteTicket(ps.Analise, memo))
                            {
                                sqlTran.Commit();
                                sqlTran.Dispose();
                            }
                            else
                            {
                                throw new Exception("Não foi possível atualizar a AR no Movidesk!");
                            }
                        }
                        else
                        {
                            sqlTran.Commit();
                            sqlTran.Dispose();
                        }
                    }
                }
                catch (Exception erro)
                {
                    // Rolls back both the status update and the log insert. The outer catch then
                    // wraps the message a second time.
                    sqlTran.Rollback();
                    sqlTran.Dispose();
                    throw new Exception(erro.Message);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Mirrors EnviaDesenvolvimento: status 'A' and an 'R' log row, with no ticket update. The
        /// initial date lookup runs before the try, so an exception there propagates without a
        /// rollback.
        /// </summary>
        public static void RetornaDesenvolvimento(Processo ps, int idUsuario)
        {
            DateTime ultimaRestauracao = AlimentaObjetos.ultimaRestauracao(ps.Base.Nome);
            SqlConnection sqlConn = Persist.ConnDbControl();
            SqlTransaction sqlTran = sqlConn.BeginTransaction(IsolationLevel.ReadCommitted);

            try
            {
                using SqlCommand comando = new();
                comando.Connection = sqlConn;
                comando.Transaction = sqlTran;

                if (ultimaRestauracao == Convert.ToDateTime("01/01/0001"))
                {
                    comando.Parameters.AddWithValue("@base", (object)ps.Base.Nome ?? DBNull.Value);
                    comando.CommandText = "Select Top 1 DataRestauracao " +
                                          "From BaseMovimento " +
                                          "Where processoChamado_id in (Select processoChamado_id From ProcessoChamado WHere base = @base) or " +
                                          "base = @base Order By DataRestauracao desc";
                    ultimaRestauracao = Convert.ToDateTime(comando.ExecuteScalar());
                }
                comando.CommandText = "Update ProcessoChamado Set Status = 'A' Where ProcessoChamado_id = " + ps.Id.ToString();
                comando.CommandTimeout = 300000;
                comando.ExecuteNonQuery();
                comando.CommandText = "Insert Into BaseDesenvolvimento Values ( GetDate(), " + AlimentaObjetos.trataDataBanco(ultimaRestauracao) + ", 'R', " + ps.Id.ToString() + ", " + idUsuario.ToString() + ")";
                comando.ExecuteNonQuery();
                sqlTran.Commit();
                sqlTran.Dispose();
            }
            catch (Exception ex)
            {
                sqlTran.Rollback();
                sqlTran.Dispose();
                throw new Exception(ex.Message);
            }
        }

        public static int VerificaArsPendentesAvaliacao(string idMovidesk)
        {
            // The cut-off is local machine time minus the configured days. With 1 day, tickets are
            // checked from 24 hours before now. Autorizado, by contrast, compares against database
            // time.
            DateTime dataVerificar = DateTime.Now.AddDays(-Controle.diasAvaliacaoARs);

            try
            {
                return MovideskTicket.ListaARsAvaliar(dataVerificar, idMovidesk).Rows.Count;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Keeps each character that Convert.ToInt32 parses as a single digit; every other
        /// character throws and is skipped. For example, "(11) 9-87" becomes "11987", and a string
        /// with no digits becomes "". A null input throws at str.Length.
        /// </summary>
        public static string SomenteNumeros(string str)
        {
            string resultado = "";
            for (int i = 0; i < str.Length; i++)
            {
                try
                {
                    int a = Convert.ToInt32(str[i].ToString());
                    resultado += a.ToString();
                }
                catch { }
            }
            return resultado;
        }

        /// <summary>
        /// Writes the machine name into campo3 and the version into campo5 of the user's entity-1
        /// row. The int id is sent as a VarChar parameter and compared to DadoEntidade_id. Errors
        /// are shown, not thrown.
        /// </summary>
        public static void AtualizaVersaoUsuario(int id, string versao, string pc)
        {
            try
            {
                using SqlCommand comando = new();
                comando.Connection = Persist.ConnDbControl();
                comando.Parameters.Add("@versao", SqlDbType.VarChar).Value = versao;
                comando.Parameters.Add("@usuarioId", SqlDbType.VarChar).Value = id;
                comando.Parameters.Add("@pc", SqlDbType.VarChar).Value = pc;
                comando.CommandText = "Update DadoEntidade Set campo3 = @pc, campo5 = @versao Where Entidade_id = 1 And DadoEntidade_id = @usuarioId";
                comando.ExecuteNonQuery();
            }
            catch (Exception erro)
            {
                Alert.Erro("Erro ao atualizar Versão no Cadastro do Usuário!\r\n" + erro.Message);
            }
        }

        /// <summary>
        /// Stores the minimum version in campo5 of a fixed entity-10 row;
        /// GetVersaoMinimaObrigatoria reads the same cell back.
        /// </summary>
        public static void SetVersaoMinimaObrigatoria(string versaoMin)
        {
            try
            {
                using SqlCommand comando = new();
                comando.Connection = Persist.ConnDbControl();
                comando.Parameters.Add("@versaoMin", SqlDbType.VarChar).Value = versaoMin;
                comando.CommandText = "Update DadoEntidade Set campo5 = @versaoMin Where Entidade_id = 10 And DadoEntidade_id = 2126909";
                comando.ExecuteNonQuery();
            }
            catch (Exception erro)
            {
                Alert.Erro("Erro ao atualizar Versão Mínima Obrigatória!\r\n" + erro.Message);
            }
        }

        public static string GetVersaoMinimaObrigatoria()
        {
            string versaoMinObrigatoria = "";
            try
            {
                // This call passes a complete SELECT as a single argument, unlike the
                // three-argument calls elsewhere. An exception leaves the result as "".
                versaoMinObrigatoria = (AlimentaObjetos.GetBuscaCampo("Select Campo5 From DadoEntidade Where Entidade_id = 10 And DadoEntidade_id = 2126909")).DefaultString("");
            }
            catch (Exception erro)
            {
                Alert.Erro("Erro ao ler Versão Mínima Obrigatória!\r\n" + erro.Message);
            }
            return versaoMinObrigatoria;
        }

        public static int GetDiasExclusaoBasesGenericas()
        {
            int diasExcBasesGen = 0;
            try
            {
                // Returns 0 both when the read fails and whenever DefaultInt(0) falls back.
                diasExcBasesGen = (AlimentaObjetos.GetBuscaCampo("Select Campo1 From DadoEntidade Where Entidade_id = 12 And DadoEntidade_id = 2266076")).DefaultInt(0);
            }
            catch (Exception erro)
            {
                Alert.Erro("Erro ao ler Dias para Exclusão de Bases Genéricas Sem Processos!\r\n" + erro.Message);
            }
            return diasExcBasesGen;
        }

        public static bool EstaNaVersaoMinimaObrigatoria()
        {
            // When the assembly version's string form is exactly "0.0", it is treated as 9999.0 so
            // the check passes.
            Version versaoAtual = Assembly.GetExecutingAssembly().GetName().Version.ToString().Equals("0.0") ? new Version(9999, 0) : Assembly.GetExecutingAssembly().GetName().Version;
            // Commas are turned into dots, so "2,1" parses as 2.1. If parsing fails, for example
            // on "", versaoMin stays null and the method returns true.
            Version.TryParse(GetVersaoMinimaObrigatoria().Replace(',', '.'), out Version versaoMin);

            if (versaoMin != null && versaoAtual < versaoMin)
            {
                return false;
            }
            return true;
        }

        public static string GetAlertTextVersaoMinimaObrigatoria()
        {
            return "Existe uma nova versão obrigatória do DbControl disponível!\r\n" + 
                   "Feche a aplicação e abra novamente para atualizar ou reinstale o DbControl.";
        }
        /// <summary>
        /// Returns true when, on the given connection, the database named nomeBase has file_id 1
        /// with a fixed logical data-file name. Errors are shown and give false.
        /// </summary>
        public static bool EhBaseDoService(string nomeBase, SqlConnection sqlConn)
        {
            try
            {
                using SqlCommand comando = new();
                comando.Connection = sqlConn;
                comando.Parameters.Add("@nomeBase", SqlDbType.NVarChar).Value = nomeBase;
                comando.CommandText = "SELECT Count(1) FROM Sys.master_files " +
                                      "Where File_id = 1 And Name = 'Aries_Data' " +
                                      "And DB_NAME(database_id) = @nomeBase";
                
                if ((comando.ExecuteScalar()).DefaultInt(0) > 0)
                {
                    return true;
                }
            }
            catch (Exception erro)
            {
                Alert.Erro("Erro ao verificar se a base selecionada é uma base do Service!\r\n" + erro.Message);
            }
            return false;
        }

        /// <summary>
        /// Builds a DataTable named after T, with one column per public instance property in
        /// GetProperties order and one row per item. Nullable&lt;X&gt; properties are unwrapped to
        /// X because DataColumn does not accept Nullable types. An empty list gives the columns
        /// with no rows.
        /// </summary>
        public static DataTable ListToDataTable<T>(List<T> items)
        {
            var dataTable = new DataTable(typeof(T).Name);

            //Get all the properties
            PropertyInfo[] propriedades = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo prop in propriedades)
            {
                var type = prop.PropertyType.IsGenericType && prop.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>) ? Nullable.GetUnderlyingType(prop.PropertyType) : prop.PropertyType;
                dataTable.Columns.Add(prop.Name, type);
            }
            foreach (T item in items)
            {
                var values = new object[propriedades.Length];
                for (int i = 0; i < propriedades.Length; i++)
                {
                    values[i] = propriedades[i].GetValue(item, null);
                }

                dataTable.Rows.Add(values);
            }

            return dataTable;
        }
    }
}
