/*
 * Searches the schema of the database named in banco. The trimmed text is matched as a substring
 * of table or column names in INFORMATION_SCHEMA.COLUMNS, and each matching column is listed with
 * its table and type, ordered by table and column position. Choosing a row by button or double
 * click writes a SELECT * of that row's table into form.txtSql, calls form.eventoBtExecutar and
 * closes. The caller must set banco and form before either button is used.
 */
using ControlaBases.Classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    /// <summary>
    /// Searches the tables and columns of the database in banco whose names hold the typed text,
    /// and hands a SELECT of the chosen table back to the editor in form, as FormBuscaDinamica
    /// does.
    /// </summary>
    public partial class FormBuscaEstatica : Form
    {
        public string banco;
        public FormEventosSql form;

        public FormBuscaEstatica()
        {
            InitializeComponent();
            lvResultado.Columns.Add("Tabela", 200, HorizontalAlignment.Left);
            lvResultado.Columns.Add("Coluna", 170, HorizontalAlignment.Left);
            lvResultado.Columns.Add("Tipo", 80, HorizontalAlignment.Left);
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first, so a failed search leaves the list empty instead of showing older
                // results.
                lvResultado.Items.Clear();
                using (var cmd = new SqlCommand("Select TABLE_NAME, COLUMN_NAME, DATA_TYPE From INFORMATION_SCHEMA.COLUMNS " +
                                                "Where TABLE_NAME Like '%' + @busca + '%' Or COLUMN_NAME Like '%' + @busca + '%' " +
                                                "Order By TABLE_NAME, ORDINAL_POSITION", Persist.ConnBasesDinamica(banco)))
                {
                    // The server builds the pattern as '%' + text + '%'. A % or _ typed by the
                    // user still acts as a wildcard, and an empty box gives '%%', which lists
                    // every column.
                    cmd.Parameters.Add("@busca", SqlDbType.NVarChar).Value = txtBusca.Text.Trim();
                    using (var tabela = new DataTable())
                    {
                        tabela.Load(cmd.ExecuteReader());
                        foreach (DataRow row in tabela.Rows)
                        {
                            // When a table's name matches, all its columns are listed, one row
                            // each; otherwise only the matching columns appear.
                            var item = lvResultado.Items.Add(row["TABLE_NAME"].ToString());
                            item.SubItems.Add(row["COLUMN_NAME"].ToString());
                            item.SubItems.Add(row["DATA_TYPE"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Alert.Erro("Local: " + ex.Source + "\nErro:" + ex.Message);
            }
        }

        private void btnUsar_Click(object sender, EventArgs e)
        {
            if (lvResultado.SelectedItems.Count == 0)
            {
                Alert.Atencao("Selecione a tabela!");
                return;
            }
            form.txtSql.Text = "";
            AlimentaObjetos.eventoAlterarCores(form.txtSql);
            // Closing brackets are doubled so the name stays one bracketed identifier, so a]b
            // becomes [a]]b].
            form.txtSql.Text = "SELECT * FROM [" + lvResultado.SelectedItems[0].Text.Replace("]", "]]") + "]";
            form.eventoBtExecutar("");
            form.Refresh();
            Close();
        }
    }
}
