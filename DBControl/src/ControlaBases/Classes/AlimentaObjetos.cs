/*
 * Static helpers that run SQL text against several database connections obtained from Persist,
 * plus form, date-string, text-box and report utilities used around them. Most query helpers build
 * a statement by concatenating caller fragments, execute it, load the reader into a DataTable, and
 * return either the table or the first column of the last row as a string. The DbControl, Bancos,
 * Oraculo and OutraBase variants differ mainly in which Persist connection they use and in their
 * command timeouts. Two GetBuscaCampo overloads wrap the read in a transaction they commit
 * themselves, while a third joins a transaction the caller passes in. The date and quoting helpers
 * produce literal SQL fragments that callers splice into those statements, and the report helpers
 * render an RDLC report to a file under the application folder.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Windows.Forms;

namespace ControlaBases.Classes
{
    /// <summary>
    /// Every member, including the mudou flag, is static, so no instance is ever needed.
    /// </summary>
    class AlimentaObjetos
    {
		public static Views.UCProcessos fc = null;
		public static String bancoEvento = "";
		public static String sqlEvento = "";

        /// <summary>
        /// Builds "Select campos From tabela condicao", so condicao must carry its own keyword. For
        /// example, campos "Nome", tabela "T" and condicao "Where Ativo = 1" give "Select Nome From
        /// T Where Ativo = 1". An empty condicao just leaves a trailing space.
        /// </summary>
        public static DataTable GetBuscaDinamica(String campos, String tabela, String condicao)
        {
            // This first table is always replaced before the return; a failing query throws rather
            // than returning an empty table.
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = new SqlCommand("Select " + campos + " From " + tabela + " " + condicao, Persist.ConnDbControl()))
            {
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    dt = new DataTable();
                    dt.Load(dr);
                }
            }

            return dt;
        }

        /// <summary>
        /// Runs a complete statement supplied by the caller on the DbControl connection and returns
        /// every row it yields.
        /// </summary>
        public static DataTable GetBuscaDinamica(string sql)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = new SqlCommand(sql, Persist.ConnDbControl()))
            {
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    dt = new DataTable();
                    dt.Load(dr);
                }
            }

            return dt;
        }

        /// <summary>
        /// Returns the first column of the last row read, as a string. No rows gives "", and a
        /// database NULL also gives "" because Convert.ToString turns DBNull into an empty string.
        /// </summary>
        public static String GetBuscaCampo(string sql)
        {
            String campoBusca = "";
            // A transaction left uncommitted by an error is rolled back when disposed.
            using (SqlTransaction transacao = Persist.ConnDbControl().BeginTransaction())
            using (SqlCommand sqlCommand = new SqlCommand(sql, Persist.ConnDbControl(), transacao))
            {
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    using (DataTable dt = new DataTable())
                    {
                        dt.Load(dr);

                        // Each row overwrites campoBusca, so with several rows only the last row's
                        // value survives.
                        foreach (DataRow dataRow in dt.Rows)
                        {
                            campoBusca = Convert.ToString(dataRow[0]);
                        }
                    }
                }
                // Reached only after the reader's using block has closed it, so the commit never
                // runs while the reader is still open.
                sqlCommand.Transaction.Commit();
            }

            return campoBusca;
        }

        /// <summary>
        /// Composes "Select campo From tabela condicao" and then reads and commits in the same
        /// steps as the single-string overload.
        /// </summary>
        public static String GetBuscaCampo(string campo, string tabela, string condicao)
        {
            String campoBusca = "";
            // BeginTransaction throws if the DbControl connection already has a transaction in
            // progress, because SqlConnection allows only one at a time.
            using (SqlTransaction transacao = Persist.ConnDbControl().BeginTransaction())
            using (SqlCommand sqlCommand = new SqlCommand("Select " + campo + " From " + tabela + " " + condicao, Persist.ConnDbControl(), transacao))
            {
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    using (DataTable dt = new DataTable())
                    {
                        dt.Load(dr);

                        foreach (DataRow dataRow in dt.Rows)
                        {
                            campoBusca = Convert.ToString(dataRow[0]);
                        }
                    }
                }
                sqlCommand.Transaction.Commit();
            }

            return campoBusca;
        }

        /// <summary>
        /// Joins the caller's connection and transaction instead of opening its own. Nothing is
        /// committed here, so the caller decides when to commit or roll back, and the read sees
        /// that transaction's uncommitted changes.
        /// </summary>
        public static string GetBuscaCampo(string campo, string tabela, string condicao, SqlConnection con, SqlTransaction transacao)
        {
            String campoBusca = "";
            using (SqlCommand sqlCommand = new SqlCommand("Select " + campo + " From " + tabela + " " + condicao, con, transacao))
            {
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    using (DataTable dt = new DataTable())
                    {
                        dt.Load(dr);

                        foreach (DataRow dataRow in dt.Rows)
                        {
                            campoBusca = Convert.ToString(dataRow[0]);
                        }
                    }
                }
            }
            return campoBusca;
        }

        /// <summary>
        /// Behaves like GetBuscaDinamica(string) on the same DbControl connection.
        /// </summary>
        public static DataTable GetBuscaDinamicaSql(String sql)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = new SqlCommand(sql, Persist.ConnDbControl()))
            {
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    dt = new DataTable();
                    dt.Load(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// Issues "Update tabela Set campoValor condicao". For example, tabela "T", campoValor
        /// "Ativo = 0" and condicao "Where Id = 5" give "Update T Set Ativo = 0 Where Id = 5". An
        /// empty condicao updates every row of the table.
        /// </summary>
        public static void SetAlteraCampos(String tabela, String condicao, String campoValor)
        {
            using (SqlCommand sqlCommand = new SqlCommand("Update " + tabela + " Set " + campoValor + " " + condicao, Persist.ConnDbControl()))
            {
                // CommandTimeout is in seconds, so 300000 allows about 83 hours before the command
                // is abandoned.
                sqlCommand.CommandTimeout = 300000;
                sqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// complemento is placed before campo, which lets the caller put an expression plus "as"
        /// there so that campo becomes the column alias. The value is then read by the name campo,
        /// which must therefore match a result column. ultimaRestauracao passes "max(restore_date)
        /// as" and "data", giving "Select max(restore_date) as data From ...".
        /// </summary>
        public static String GetBuscaCampoBases(string campo, string tabela, string condicao, String complemento)
        {
            String campoBusca = "";
            using (SqlCommand sqlCommand = new SqlCommand("Select " + complemento + " " + campo + " From " + tabela + " " + condicao, Persist.ConnBancos()))
            {
                sqlCommand.CommandTimeout = 300000;
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    using (DataTable dt = new DataTable())
                    {
                        dt.Load(dr);

                        foreach (DataRow dataRow in dt.Rows)
                        {
                            campoBusca = Convert.ToString(dataRow[campo]);
                        }
                    }
                }
            }

            return campoBusca;
        }

		/// <summary>
		/// Runs a whole statement on the Bancos connection with the long timeout and returns the
		/// first column of the last row, or "" when there are no rows.
		/// </summary>
		public static String GetBuscaCampoBases(string sql)
		{
			String campoBusca = "";
			using (SqlCommand sqlCommand = new SqlCommand(sql, Persist.ConnBancos()))
			{
				sqlCommand.CommandTimeout = 300000;
				using (SqlDataReader dr = sqlCommand.ExecuteReader())
				{
					using (DataTable dt = new DataTable())
					{
						dt.Load(dr);

						foreach (DataRow dataRow in dt.Rows)
						{
							campoBusca = Convert.ToString(dataRow[0]);
						}
					}
				}
			}

			return campoBusca;
		}

		/// <summary>
		/// Wraps each non-empty list in parentheses: tabela "T", campos "A, B" and valores "1, 'x'"
		/// give "Insert Into T ( A, B )  Values ( 1, 'x' ) ". When campos is empty the column list
		/// is left out, and the values fill the table's columns in order.
		/// </summary>
		public static void SetInsereRegistro(String tabela, String campos, String valores)
        {
            if (campos != "")
                campos = " ( " + campos + " ) ";

            if (valores != "")
                valores = " ( " + valores + " ) ";

            using (SqlCommand sqlCommand = new SqlCommand("Insert Into " + tabela + campos + " Values" + valores, Persist.ConnDbControl()))
            {
                sqlCommand.CommandTimeout = 300000;
                sqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Issues the same Update as SetAlteraCampos, but on the Bancos connection instead of
        /// DbControl.
        /// </summary>
        public static void SetAlteraCamposBases(String tabela, String condicao, String campoValor)
        {
            using (SqlCommand sqlCommand = new SqlCommand("Update " + tabela + " Set " + campoValor + " " + condicao, Persist.ConnBancos()))
            {
                sqlCommand.CommandTimeout = 300000;
                sqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Loads every row of a caller-written statement on the Bancos connection, keeping the
        /// command's default 30-second timeout unlike the other Bancos helpers.
        /// </summary>
        public static DataTable GetBuscaDinamicaBases(String sql)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = new SqlCommand(sql, Persist.ConnBancos()))
            {
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    dt = new DataTable();
                    dt.Load(dr);
                }
            }

            return dt;
        }

        /// <summary>
        /// Oraculo counterparts of the DbControl readers: the same statement shapes, run on the
        /// connection from Persist.ConnOraculo().
        /// </summary>
        public static DataTable GetBuscaDinamicaOraculo(String campos, String tabela, String condicao)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = new SqlCommand("Select " + campos + " From " + tabela + " " + condicao, Persist.ConnOraculo()))
            {
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    dt = new DataTable();
                    dt.Load(dr);
                }
            }

            return dt;
        }

		public static DataTable GetBuscaDinamicaOraculo(string sql)
		{
			DataTable dt = new DataTable();
			using (SqlCommand sqlCommand = new SqlCommand(sql, Persist.ConnOraculo()))
			{
				using (SqlDataReader dr = sqlCommand.ExecuteReader())
				{
					dt = new DataTable();
					dt.Load(dr);
				}
			}

			return dt;
		}

        /// <summary>
        /// Uses whatever connection is stored in Persist.connOutraBase at call time; that
        /// connection is read as a field rather than fetched through a method.
        /// </summary>
        public static DataTable GetBuscaDinamicaOutraBase(string sql)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = new SqlCommand(sql, Persist.connOutraBase))
            {
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    dt = new DataTable();
                    dt.Load(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// Composes the statement the same way as GetBuscaCampoBases and also reads the value by
        /// the name campo, but runs on the Oraculo connection with the default timeout.
        /// </summary>
        public static String GetBuscaCampoOraculo(string campo, string tabela, string condicao, String complemento)
        {
            String campoBusca = "";
            using (SqlCommand sqlCommand = new SqlCommand("Select " + complemento + " " + campo + " From " + tabela + " " + condicao, Persist.ConnOraculo()))
            {
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    using (DataTable dt = new DataTable())
                    {
                        dt.Load(dr);

                        foreach (DataRow dataRow in dt.Rows)
                        {
                            campoBusca = Convert.ToString(dataRow[campo]);
                        }
                    }
                }
            }
            return campoBusca;
        }

        /// <summary>
        /// Returns the first column of the last row from a full statement on the Oraculo
        /// connection, or "" when there are no rows.
        /// </summary>
        public static String GetBuscaCampoOraculo(string sql)
        {
            String campoBusca = "";
            using (SqlCommand sqlCommand = new SqlCommand(sql, Persist.ConnOraculo()))
            {
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    using (DataTable dt = new DataTable())
                    {
                        dt.Load(dr);

                        foreach (DataRow dataRow in dt.Rows)
                        {
                            campoBusca = Convert.ToString(dataRow[0]);
                        }
                    }
                }
            }
            return campoBusca;
        }

        /// <summary>
        /// Fills a new DataSet with the result under the name tableName. SqlDataAdapter.Fill opens
        /// the connection if it is closed and closes it afterwards; a connection that was already
        /// open stays open.
        /// </summary>
        public static DataSet GetDataAdapterCampoOraculo(string sql, string tableName)
        {
            DataSet dataSet = new DataSet();

            SqlDataAdapter dataAdapter = new SqlDataAdapter(sql, Persist.ConnOraculo());

            dataAdapter.Fill(dataSet, tableName);

            return dataSet;
        }

        /// <summary>
        /// Single-value read on the connection currently held in Persist.connOutraBase; no rows
        /// gives "".
        /// </summary>
        public static String GetBuscaCampoOutraBase(string sql)
        {
            String campoBusca = "";
            using (SqlCommand sqlCommand = new SqlCommand(sql, Persist.connOutraBase))
            {
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    using (DataTable dt = new DataTable())
                    {
                        dt.Load(dr);

                        foreach (DataRow dataRow in dt.Rows)
                        {
                            campoBusca = Convert.ToString(dataRow[0]);
                 
                        }
                    }
                }

            }
            return campoBusca;
        }

        /// <summary>
        /// Shows the form modelessly and returns at once; TopMost keeps it above non-topmost
        /// windows while the caller carries on.
        /// </summary>
        public static void Show(Form form)
        {
            form.TopMost = true;
            form.Show();
        }

        /// <summary>
        /// Blocks until the dialog closes, then disposes it, because a form closed after ShowDialog
        /// is hidden rather than disposed. The same instance cannot be shown again after this call.
        /// </summary>
        public static void ShowDialog(Form form)
        {
            form.BringToFront();
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// Builds a quoted year/month/day hour:minute:second literal without zero padding: month 3,
        /// day 5, hour 9, minute 7 and second 2 give '.../3/5 9:7:2'. Milliseconds are dropped.
        /// </summary>
        public static String trataDataBanco(DateTime data)
        {
            return "'" + data.Year.ToString() + "/" + data.Month.ToString() + "/" + data.Day.ToString() + " " + data.Hour.ToString() + ":" + data.Minute.ToString() + ":" + data.Second.ToString() + "'";
        }

        /// <summary>
        /// Returns two quoted bounds joined by " and ", covering the whole day of data from
        /// 00:00:00 to 23:59:59, in the shape that follows BETWEEN in a condition. The time part of
        /// data is ignored.
        /// </summary>
        public static String trataBuscaDataUnicaBanco(DateTime data)
        {
            return "'" + data.Year.ToString() + "/" + data.Month.ToString() + "/" + data.Day.ToString() + " 00:00:00'" + " and " + "'" + data.Year.ToString() + "/" + data.Month.ToString() + "/" + data.Day.ToString() + " 23:59:59'";
        }

        /// <summary>
        /// Works like trataBuscaDataUnicaBanco, except that the lower bound is the start of data1's
        /// day and the upper bound is the end of data2's day.
        /// </summary>
        public static String trataBuscaDataBanco(DateTime data1, DateTime data2)
        {
            return "'" + data1.Year.ToString() + "/" + data1.Month.ToString() + "/" + data1.Day.ToString() + " 00:00:00'" + " and " + "'" + data2.Year.ToString() + "/" + data2.Month.ToString() + "/" + data2.Day.ToString() + " 23:59:59'";
        }

        /// <summary>
        /// Turns "" into the unquoted keyword NULL, and any other text into a quoted literal with
        /// embedded quotes doubled, so a'b becomes 'a''b'. A null argument reaches Replace and
        /// throws NullReferenceException.
        /// </summary>
        public static String trataNull(String texto)
        {
            if (texto == "")
                return "NULL";
            else
                return "'" + texto.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Builds the first day of the following month and steps back one day. For mes 12 of year Y
        /// it rolls over to month 1 of Y+1 and yields 31; for mes 2 of a leap year it yields 29.
        /// </summary>
        public static int ultimoDiaMes(int mes, int ano)
        {
            mes++;
            if (mes > 12)
            {
                mes = 1;
                ano++;
            }

            DateTime DT = Convert.ToDateTime("1/" + mes.ToString() + "/" + ano.ToString() + "");
            DT = DT.AddDays(-1);
            return DT.Day;
        }

        /// <summary>
        /// Asks the database server for its current time with GetDate(). The local DateTime.Now
        /// assigned first is returned only if the query gives no row.
        /// </summary>
        public static DateTime dataAtualBanco()
        {
            DateTime dt = DateTime.Now;
            using (SqlCommand sqlCommand = new SqlCommand("Select GetDate() as Data", Persist.ConnDbControl()))
            {
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    using (DataTable dataTable = new DataTable())
                    {
                        dataTable.Load(dr);

                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            dt = Convert.ToDateTime(dataRow["Data"]);
                        }
                    }
                }
            }

            return dt;
        }
		/// <summary>
		/// Gives the latest restore time of database Base recorded in msdb.dbo.restorehistory, with
		/// quotes in Base doubled and null treated as "". When no restore is recorded the read
		/// returns "" and the result equals DateTime.MinValue.
		/// </summary>
		public static DateTime ultimaRestauracao(string Base)
		{
			string sDT = GetBuscaCampoBases("data", "msdb.dbo.restorehistory", "Where destination_database_name = '" + (Base ?? "").Replace("'", "''") + "' group by destination_database_name", "max(restore_date) as");
			if (sDT.Trim() == "")
				return Convert.ToDateTime("01/01/0001");
			else
				return Convert.ToDateTime(sDT);
		}

        /// <summary>
        /// versao is inserted unquoted, so the caller must pass a valid SQL literal such as a
        /// number. Only the row with Entidade_id 6 is updated.
        /// </summary>
        public static void atualizaVersao(String versao)
        {
            SqlCommand command = new SqlCommand("Update DadoEntidade Set Campo1 = " + versao + " Where Entidade_id = 6",
            Persist.ConnDbControl());
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Re-entrancy guard for trataTxtNumero. Assigning txt.Text raises TextChanged, so if the
        /// method is attached to that event, a nested call made while this flag is false does
        /// nothing.
        /// </summary>
        private static bool mudou = true;

        /// <summary>
        /// Keeps only the digits before the first non-digit. Each character is parsed with
        /// Convert.ToInt32, and the FormatException on the first bad one rewrites the box with the
        /// digits gathered so far, so "12a3" becomes "12" and the 3 is lost. Text made only of
        /// digits is left untouched.
        /// </summary>
        public static void trataTxtNumero(TextBox txt)
        {
            if (mudou)
            {
                char[] txtNovo = txt.Text.ToCharArray(0, txt.Text.Length);
                string numero = "";
                try
                {
                    foreach (char caractere in txtNovo)
                    {
                        numero = numero + Convert.ToInt32(caractere.ToString()).ToString();
                    }
                }
                catch
                {
                    mudou = false;
                    txt.Text = "";
                    txt.Text = txt.Text + numero;
                    mudou = true;
                }
            }
        }

        /// <summary>
        /// Colours SQL text in place through repeated MudarCorTexto passes; later passes overwrite
        /// earlier ones, so their order matters. Find with RichTextBoxFinds.None ignores case and
        /// matches inside words, so lowercase "select" is coloured too, and "BY" or "MAX" can light
        /// up inside longer identifiers.
        /// </summary>
        public static void eventoAlterarCores(RichTextBox txtSql)
        {
            if (txtSql.Text.Length > 0)
            {
                // Paints the whole text green first, so anything no later pass claims stays green.
                MudarCorTexto(txtSql, txtSql.Text, System.Drawing.Color.Green);
                MudarCorTexto(txtSql, "SELECT", System.Drawing.Color.Blue);
                MudarCorTexto(txtSql, "INTO", System.Drawing.Color.Blue);
                MudarCorTexto(txtSql, "UPDATE", System.Drawing.Color.Blue);
                MudarCorTexto(txtSql, "FROM", System.Drawing.Color.Blue);
                MudarCorTexto(txtSql, "ORDER", System.Drawing.Color.Blue);
                MudarCorTexto(txtSql, "BY", System.Drawing.Color.Blue);
                MudarCorTexto(txtSql, "GROUP", System.Drawing.Color.Blue);
                MudarCorTexto(txtSql, "WHERE", System.Drawing.Color.Blue);
                MudarCorTexto(txtSql, " AS ", System.Drawing.Color.Blue);
				MudarCorTexto(txtSql, "INSERT", System.Drawing.Color.Blue);
				MudarCorTexto(txtSql, " SET ", System.Drawing.Color.Blue);
				MudarCorTexto(txtSql, "DELETE", System.Drawing.Color.Blue);
				MudarCorTexto(txtSql, "CASE ", System.Drawing.Color.Blue);
				MudarCorTexto(txtSql, "WHEN ", System.Drawing.Color.Blue);
				MudarCorTexto(txtSql, "THEN ", System.Drawing.Color.Blue);
				MudarCorTexto(txtSql, " END", System.Drawing.Color.Blue);

				MudarCorTexto(txtSql, "BETWEEN", System.Drawing.Color.Gray);
                MudarCorTexto(txtSql, "LEFT", System.Drawing.Color.Gray);
				MudarCorTexto(txtSql, " IS ", System.Drawing.Color.Gray);
				MudarCorTexto(txtSql, "NULL ", System.Drawing.Color.Gray);
				MudarCorTexto(txtSql, "NOT ", System.Drawing.Color.Gray);
				MudarCorTexto(txtSql, "INNER", System.Drawing.Color.Gray);
				MudarCorTexto(txtSql, "LEFT", System.Drawing.Color.Gray);
				MudarCorTexto(txtSql, "JOIN", System.Drawing.Color.Gray);
				MudarCorTexto(txtSql, " AND ", System.Drawing.Color.Gray);
				MudarCorTexto(txtSql, " OR ", System.Drawing.Color.Gray);
				MudarCorTexto(txtSql, " IN ", System.Drawing.Color.Gray);
				MudarCorTexto(txtSql, " NULL ", System.Drawing.Color.Gray);

				MudarCorTexto(txtSql, "LEN", System.Drawing.Color.Magenta);
                MudarCorTexto(txtSql, "MAX", System.Drawing.Color.Magenta);
                MudarCorTexto(txtSql, "MIN", System.Drawing.Color.Magenta);
                MudarCorTexto(txtSql, "COUNT", System.Drawing.Color.Magenta);
				MudarCorTexto(txtSql, "CAST", System.Drawing.Color.Magenta);
				MudarCorTexto(txtSql, "AVG", System.Drawing.Color.Magenta);
				MudarCorTexto(txtSql, "SUM", System.Drawing.Color.Magenta);
				MudarCorTexto(txtSql, " ISNULL", System.Drawing.Color.Magenta);


				MudarCorTexto(txtSql, "INFORMATION_SCHEMA", System.Drawing.Color.GreenYellow);
				MudarCorTexto(txtSql, "COLUMNS", System.Drawing.Color.GreenYellow);
				// Colours each quote mark red on its own before the quoted contents are handled
				// below.
				MudarCorTexto(txtSql, "'", System.Drawing.Color.Red);

                string texto = "";
                // Splitting on the quote mark puts quoted contents at odd indexes: "a 'x' b 'y'"
                // gives "a ", "x", " b ", "y", "", so indexes 1 and 3 hold x and y.
                string[] partes = txtSql.Text.Split('\'', '\'');
                // Finds each odd-index piece again, wrapped in quotes, and colours it red; empty
                // literals ('') are skipped.
                for (int i = 0; i < partes.Length; i++)
                {
                    if (i % 2 != 0)
                        texto = partes[i];

                    if ((texto != "") && (i % 2 != 0))
                        MudarCorTexto(txtSql, "'" + texto + "'", System.Drawing.Color.Red);
                }

                texto = "";
                // Walks the pieces backwards and appends each odd-index piece to texto, so with
                // the example above it searches for 'y' and then for 'yx'.
                for (int i = partes.Length - 1; i > 0; i--)
                {
                    if (i % 2 != 0)
                        texto += partes[i];

                    if ((texto != "") && (i % 2 != 0))
                        MudarCorTexto(txtSql, "'" + texto + "'", System.Drawing.Color.Red);
                }
            }
        }

        /// <summary>
        /// Colours every case-insensitive occurrence of texto with cor, scanning forward from the
        /// end of each match, then puts the caret back where it was.
        /// </summary>
        private static void MudarCorTexto(RichTextBox m_rtb, string texto, System.Drawing.Color cor)
        {
            int inicio = 0;
            int posicao = 0;
            int posicaoCursor = m_rtb.SelectionStart;

            m_rtb.SelectionColor = System.Drawing.Color.Black;
            // Stops when Find reports no further match or inicio reaches the end of the text.
            // Moving inicio past each match keeps the same match from being found again.
            while (posicao != -1 && inicio < m_rtb.Text.Length)
            {
                posicao = m_rtb.Find(texto, inicio, RichTextBoxFinds.None);
                if (posicao != -1)
                {
                    m_rtb.Select(posicao, texto.Length);
                    m_rtb.SelectionColor = cor;
                    inicio = posicao + texto.Length;
                }
            }
            // Restores the caret with an empty selection and resets the typing colour to black, so
            // new input is not drawn in the last match's colour.
            m_rtb.Select(posicaoCursor, 0);
            m_rtb.SelectionColor = System.Drawing.Color.Black;

        }

		/// <summary>
		/// Mirrors active collaborators from the Oraculo Colaboradores table into DadoEntidade on
		/// the DbControl connection, with one count query and one write per collaborator.
		/// Application.DoEvents runs first so pending UI messages are handled before the loop holds
		/// the thread.
		/// </summary>
		public static void atualizaUsuarios()
		{
			Application.DoEvents();
			foreach (DataRow dr in GetBuscaDinamicaOraculo("CodColaborador, Nome", "Colaboradores", "Where Ativo = 1").Rows)
			{
				// A collaborator already present with Entidade_id 1 or 3 goes to the update
				// branch. That branch only changes rows with Entidade_id 1, so a collaborator
				// present only with Entidade_id 3 is neither inserted nor renamed.
				if (Convert.ToInt32(GetBuscaCampo("count(*) as qtde", "DadoEntidade", "Where Entidade_id in(1,3) and Codigo = " + dr["CodColaborador"]?.ToString())) == 0)
				{
					// New entries get Campo1 "0" and, in Campo2, the DES-encrypted form of a fixed
					// initial value, produced by Criptografia with the key set below.
					Criptografia crip = new Criptografia(CryptProvider.DES);

					crip.Key = "YOUR_ENCRYPTION_KEY";

					using (SqlCommand cmd = new SqlCommand("Insert Into DadoEntidade (Campo1, campo2, Codigo, Descricao, Entidade_id) Values (@Campo1, @Campo2, @Codigo, @Descricao, @Entidade_id)", Persist.ConnDbControl()))
					{
						cmd.Parameters.AddWithValue("@Campo1", SqlDbType.NVarChar).Value = "0";
						cmd.Parameters.AddWithValue("@Campo2", SqlDbType.NVarChar).Value = crip.Encrypt("123");
						cmd.Parameters.AddWithValue("@Descricao", SqlDbType.NVarChar).Value = dr["Nome"];
						cmd.Parameters.AddWithValue("@Codigo", SqlDbType.Int).Value = Convert.ToInt32(dr["CodColaborador"]);
						cmd.Parameters.AddWithValue("@Entidade_id", SqlDbType.Int).Value = 1;
						cmd.CommandTimeout = 300000;
						cmd.ExecuteNonQuery();
					}
				}
				else
				{
					// Codigo passes through Convert.ToInt32 before it is concatenated, so only an
					// integer reaches the statement text; the name itself is sent as a parameter.
					using (SqlCommand cmd = new SqlCommand("Update DadoEntidade set Descricao = @Descricao Where Entidade_id = 1 and Codigo = " + Convert.ToInt32(dr["CodColaborador"]).ToString(), Persist.ConnDbControl()))
					{
						cmd.Parameters.AddWithValue("@Descricao", SqlDbType.NVarChar).Value = dr["Nome"];
						cmd.CommandTimeout = 300000;
						cmd.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// Renders "reports/" + arquivo_rpt + ".rdlc", relative to the current directory, with
		/// dataTable bound as data set "dsDinamico", which must match the data set name inside the
		/// report. The output file name is usuario, "_", arquivo_rpt, a ddMMyyyyHHmmss timestamp
		/// and ".pdf", for example "u1_vendas" followed by 14 digits. The returned path is that
		/// name under Application.StartupPath.
		/// </summary>
		public static string gerarRelatorio(string usuario, string arquivo_rpt, string formato, DataTable dataTable)
		{
			try
			{
				string name = Application.StartupPath + "/" + usuario + "_" + arquivo_rpt + String.Format("{0:ddMMyyyyHHmmss}", DateTime.Now) + ".pdf";
				
				ReportDataSource dataSource = new ReportDataSource();

				dataSource.Name = "dsDinamico";

				dataSource.Value = dataTable;

				ReportViewer reportViewer = new ReportViewer();

				reportViewer.LocalReport.DataSources.Clear();
				reportViewer.LocalReport.DataSources.Add(dataSource);
				reportViewer.LocalReport.ReportPath = "reports/" + arquivo_rpt + ".rdlc";
				reportViewer.ZoomPercent = 100;
				reportViewer.LocalReport.Refresh();

				// formato is upper-cased before it reaches Render as the format name, so "pdf"
				// becomes "PDF".
				exportarRelatorio(reportViewer.LocalReport, formato.ToUpper(), name);

				return Application.StartupPath + "/" + Path.GetFileName(name);
			}
			catch (Exception ex)
			{

					// Rethrows any failure as a plain Exception whose message joins the original
					// message and its source with " - ".
					throw new Exception(ex.Message + " - " + ex.Source);
			}
		}

		/// <summary>
		/// Does the same as the overload above, and also enables external images and sets report
		/// parameters. Each ReportParameter must be declared in the .rdlc, or SetParameters throws.
		/// This overload builds the file path with a backslash, but the returned path still uses
		/// "/" before the file name.
		/// </summary>
		public static string gerarRelatorio(string usuario, string arquivo_rpt, string formato, DataTable dataTable, ReportParameter[] parametros)
		{
			try
			{
				string name = Application.StartupPath + "\\" + usuario + "_" + arquivo_rpt + String.Format("{0:ddMMyyyyHHmmss}", DateTime.Now) + ".pdf";

				ReportDataSource dataSource = new ReportDataSource();

				dataSource.Name = "dsDinamico";

				dataSource.Value = dataTable;

				ReportViewer reportViewer = new ReportViewer();

				reportViewer.LocalReport.DataSources.Clear();
				reportViewer.LocalReport.DataSources.Add(dataSource);
				reportViewer.LocalReport.ReportPath = "reports/" + arquivo_rpt + ".rdlc";
				reportViewer.LocalReport.EnableExternalImages = true;
				reportViewer.LocalReport.SetParameters(parametros);
				reportViewer.ZoomPercent = 100;
				reportViewer.LocalReport.Refresh();

				exportarRelatorio(reportViewer.LocalReport, formato.ToUpper(), name);

				return Application.StartupPath + "/" + Path.GetFileName(name);
			}
			catch (Exception ex)
			{

				throw new Exception(ex.Message + " - " + ex.Source);
			}
		}

		/// <summary>
		/// Renders report in the format named by output with default device settings and writes the
		/// bytes to path_nome_arquivo, replacing any existing file. It returns true on success and
		/// throws on any failure, so it never returns false.
		/// </summary>
		public static bool exportarRelatorio(LocalReport report, string output, string path_nome_arquivo)
		{
			try
			{
				Warning[] warnings;
				String[] streamIds;
				String mimeType, encoding, extension;

				byte[] bytes = report.Render(output, null, out mimeType, out encoding, out extension, out streamIds, out warnings);

				FileStream fs = new FileStream(path_nome_arquivo, FileMode.Create); // output, PDF, XLS, etc        
				fs.Write(bytes, 0, bytes.Length);
				fs.Close();
				bytes = null;

				return true;
			}
			catch (Exception ex)
			{

				throw new Exception(ex.Message + " - " + ex.Source);
			}
		}
		/// <summary>
		/// Returns at most maxLength leading characters: Left("abcdef", 4) gives "abcd" and
		/// Left("ab", 4) gives "ab". A negative length counts as its absolute value, so -4 acts
		/// like 4, and int.MinValue makes Math.Abs throw OverflowException.
		/// </summary>
		public static string Left(string value, int maxLength)
		{
			// Check if the value is null or empty.
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}
			// Check if number is negative.
			// Ensure no exception is thrown with substring.
			maxLength = Math.Abs(maxLength);
			// Process.
			// ... Check if the length is long enough for substring.
			if (value.Length > maxLength)
			{
				return value.Substring(0, maxLength);
			}
			else
			{
				return value;
			}
		}
	}
}
