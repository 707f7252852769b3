/*
 * Builds a SQL Server SELECT statement from the schema of the database named by banco and passes
 * it to the owner form to run. alimentaListaSqlServer fills tvTabelas with tables and columns read
 * from INFORMATION_SCHEMA.COLUMNS. Checking nodes there copies the checked tables into tvUniao,
 * where column pairs become join equalities in listaUniao, and into tvCamposCondicoes, where a
 * column's DATA_TYPE picks how a typed filter is entered and stored in listaCondicoes.
 * btGerarCodigo_Click joins checked columns, tables, join pairs and filters into one statement.
 * banco must be set before Load, and form must be a FormEventosSql by the time the statement is
 * generated.
 */
using ControlaBases.Classes;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    /// <summary>
    /// Each step keeps its partial result in the controls themselves, in the trees and the two list
    /// views. The string fields below only hold text while btGerarCodigo_Click assembles it.
    /// </summary>
    public class FormBuscaDinamica : Form
    {
        /// <summary>
        /// Database name handed to Persist.ConnBasesDinamica on every query. The Load handler
        /// queries at once, so it must be set before the form is shown.
        /// </summary>
        public string banco = "";
        /// <summary>
        /// Owner that receives the generated SQL. btGerarCodigo_Click casts it to FormEventosSql
        /// and uses the result directly, so it must be set to one before that button is clicked.
        /// </summary>
        public Form form;
        /// <summary>
        /// While true, both AfterCheck handlers ignore every check change. alimentaListaSqlServer
        /// sets it to false after a successful fill.
        /// </summary>
        public bool acessoTela;
        /// <summary>
        /// Final statement text. btGerarCodigo_Click rebuilds it from empty on each click.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Select list built from checked columns, each as "table.column" or "table.*", separated
        /// by commas.
        /// </summary>
        private string campos = "";
        /// <summary>
        /// Comma-separated list of checked table names for the FROM clause.
        /// </summary>
        private string tabelas = "";
        /// <summary>
        /// Join pairs from listaUniao as "X = Y", joined by " and ".
        /// </summary>
        private string uniao = "";
        /// <summary>
        /// Filter clauses built from listaCondicoes, using the stored data type in its hidden
        /// fourth column.
        /// </summary>
        private string condicaoSql = "";
        /// <summary>
        /// Table of the column picked as X in the current join pair. A Y column from this same
        /// table is refused, and the field is cleared once Y is taken.
        /// </summary>
        private string tabelaEscolhida = "";
        /// <summary>
        /// Re-entrancy guard. It is set just before code changes a node's Checked value, so that
        /// the AfterCheck event this raises returns without running the handler body again.
        /// </summary>
        private bool verificaLoop = false;
        /// <summary>
        /// Decides which side a click in tvUniao fills: false fills X, true fills Y. btUniaoIgual
        /// sets it, and btUniaoOk clears it.
        /// </summary>
        private bool troca = false;
        /// <summary>
        /// Table, column and DATA_TYPE of the column chosen in tvCamposCondicoes. It is null when
        /// no supported column is chosen and after limpaCondicao.
        /// </summary>
        private Tabelas condicao;
        /// <summary>
        /// One of "", "char", "date", "numeric", "real" or "bit". It picks the input validation in
        /// txtcondicaoDe_Leave, the help text in lbTipo_Click and which branch of
        /// btCondicoesOk_Click adds a row.
        /// </summary>
        private string tipocampo = "";
        #region  Inicializacao de Variaveis

        /// <summary>
        /// Designer component container, released in Dispose when disposing.
        /// </summary>
        private IContainer components = null;
        private RadioButton rbTodos;
        private Label label11;
        private TextBox txtBuscaTabela;
        private Label lbTipo;
        private TextBox txtNum;
        private RadioButton rbNum;
        private Panel panel1;
        private Label label8;
        private ListView listaUniao;
        private ColumnHeader TabelaX;
        private ColumnHeader TabelaY;
        private Label lbDescTipo;
        private Button btUsarCond;
        private Label label9;
        private Label label6;
        private Label label1;
        private TextBox txtUniaoTabelaY;
        private TextBox txtUniaoTabelaX;
        private Label label7;
        private Label label4;
        private TreeView tvCamposCondicoes;
        private MaskedTextBox txtcondicaoDe;
        private Button btUniaoIgual;
        private Button btCondicoesOk;
        private ListView listaCondicoes;
        private Label label3;
        private Button btUnirTabelas;
        private Label label2;
        private Button btUniaoOk;
        private TreeView tvUniao;
        private TreeView tvTabelas;
        private MaskedTextBox txtCondicaoA;
        private Label label5;
        private Label label10;
        private Button btGerarCodigo;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button button2;
        private Button button1;
        private Label label12;
        private TextBox txtBuscaCampo;
        private Button btBuscarTab;
        #endregion

        public FormBuscaDinamica()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs "Select {campos} From {tabela} {condicao}" and loads every returned row into a
        /// DataTable. condicao must bring its own "Where"/"ORDER BY" keywords, or be empty.
        /// ExecuteReader needs the connection from Persist.ConnBasesDinamica to be open already;
        /// this method neither opens nor closes it.
        /// </summary>
        public DataTable getBuscaDinamicaSqlServer(string campos, string tabela, string condicao)
        {
            DataTable tabelas = new DataTable();
            SqlConnection conn = Persist.ConnBasesDinamica(banco);

            string sql = @"Select " + campos + " From " + tabela + " " + condicao;
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                using (tabelas = new DataTable())
                {
                    tabelas.Load(cmd.ExecuteReader());
                }
            }
            return tabelas;
        }

        /// <summary>
        /// complemento goes right after "Select", for example "TOP 1", giving "Select TOP 1
        /// DATA_TYPE From ... WHERE ...". The method returns campo's value from the last row read,
        /// or "" when the query returns no rows.
        /// </summary>
        public string getBuscaCampoSqlServer(string campo, string tabela, string condicao, string complemento)
        {
            string valor = "";
            SqlConnection conn = Persist.ConnBasesDinamica(banco);

            string sql = @"Select " + complemento + " " + campo + " From " + tabela + " " + condicao;
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                using (DataTable _tabela = new DataTable())
                {
                    _tabela.Load(cmd.ExecuteReader());
                    // Each row overwrites valor, so with several rows the last one wins; callers
                    // pass "TOP 1" to get exactly one.
                    foreach (DataRow row in _tabela.Rows)
                    {
                        // campo is used as the result column name, so it must be a plain column
                        // name and not an expression. Convert.ToString turns a DBNull into "".
                        valor = Convert.ToString(row[campo]);
                    }
                }
            }
            return valor;
        }

        /// <summary>
        /// Rebuilds tvTabelas from scratch. The method runs one query for the table names matching
        /// both search boxes, then one query per table for its matching columns, so a fill costs
        /// one query plus one per table. A progress form is shown meanwhile and closed on both
        /// success and error.
        /// </summary>
        private void alimentaListaSqlServer()
        {
            FormProgresso form = new FormProgresso();
            try
            {
                this.tvTabelas.Nodes.Clear();
                form.Show();
                // Both filters are substring LIKE patterns, with single quotes doubled so the
                // typed text stays inside the literal. Empty boxes give '%%', which lists every
                // table. A table is listed only if at least one of its column names contains the
                // column filter.
                DataTable tabela = this.getBuscaDinamicaSqlServer("Distinct TABLE_NAME", "INFORMATION_SCHEMA.COLUMNS", "Where Table_Name like '%" + this.txtBuscaTabela.Text.Replace("'", "''") + "%' and Column_Name like '%" + this.txtBuscaCampo.Text.Replace("'", "''") + "%' ORDER BY TABLE_NAME");
                form.pbProgresso.Value = 0;
                // With zero tables the loop never runs, so the percentage below is never divided
                // by a zero Maximum.
                form.pbProgresso.Maximum = tabela.Rows.Count;
                foreach (DataRow dataRow in tabela.Rows)
                {
                    form.pbProgresso.Value += 1;
                    // The queries run on the UI thread, so DoEvents lets the progress form repaint
                    // between tables.
                    Application.DoEvents();
                    // Percentage of tables done, for example table 3 of 12 gives 3 / 12 × 100 =
                    // 25, drawn as "25%" near the centre of the bar.
                    int progresso = Convert.ToInt32((double)form.pbProgresso.Value / (double)form.pbProgresso.Maximum * 100.0);
                    using (System.Drawing.Graphics grafico = form.pbProgresso.CreateGraphics())
                    using (System.Drawing.Font fonte = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0))
                        grafico.DrawString(progresso.ToString() + "%", fonte, System.Drawing.Brushes.Black, (float)(form.pbProgresso.Width / 2 - 10), (float)(form.pbProgresso.Height / 2 - 7));
                    TreeNode treeNode = new TreeNode();
                    treeNode.Text = dataRow["TABLE_NAME"].ToString();
                    // This reassigns the variable, but foreach already holds the enumerator of the
                    // first result's Rows, so the outer loop keeps walking the table list.
                    tabela = this.getBuscaDinamicaSqlServer("Column_name", "INFORMATION_SCHEMA.COLUMNS", "Where TABLE_NAME = '" + treeNode.Text.Replace("'", "''") + "' and Column_Name like '%" + this.txtBuscaCampo.Text.Replace("'", "''") + "%' ORDER BY TABLE_NAME");
                    foreach (DataRow dataRow2 in tabela.Rows)
                    {
                        TreeNode treeNode2 = new TreeNode();
                        treeNode2.Text = dataRow2["Column_name"].ToString();
                        treeNode.Nodes.Add(treeNode2);
                    }
                    this.tvTabelas.Nodes.Add(treeNode);
                }
                form.Close();
                form.Dispose();
                form = null;
                // Check events are acted on only from this point, so building the tree above
                // cannot trigger the mirroring logic.
                this.acessoTela = false;
                base.Refresh();
            }
            catch (Exception ex)
            {
                // On error the message shows the exception source and text, and the progress form
                // is closed. acessoTela is not reset on this path, and tvTabelas keeps any nodes
                // already added.
                Alert.Erro("Local: " + ex.Source + "\nErro:" + ex.Message);
                form.Close();
                form.Dispose();
                form = null;
            }
        }

        /// <summary>
        /// The tree is filled first, then listaCondicoes gets its four columns. The fourth, "Tipo",
        /// has width 0, so it stays hidden while holding the DATA_TYPE that btGerarCodigo_Click
        /// reads as SubItems[3].
        /// </summary>
        private void FormBuscaDinamica_Load(object sender, EventArgs e)
        {
            this.alimentaListaSqlServer();
            this.listaCondicoes.Columns.Add("Tabela / Cammpo", 200, HorizontalAlignment.Left);
            this.listaCondicoes.Columns.Add("De", 150, HorizontalAlignment.Left);
            this.listaCondicoes.Columns.Add("A", 150, HorizontalAlignment.Left);
            this.listaCondicoes.Columns.Add("Tipo", 0, HorizontalAlignment.Left);
            this.listaCondicoes.Refresh();
        }

        /// <summary>
        /// Runs four passes after a user check. First it copies a table node's state to all its
        /// columns. It then normalises any deeper nodes and marks each table checked exactly when
        /// at least one of its columns is. Last, it rebuilds tvUniao and tvCamposCondicoes from the
        /// checked tables. For example, checking only column Nome of table Clientes checks
        /// Clientes, and both mirror trees then list Clientes with all its columns.
        /// </summary>
        private void tvTabelas_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!this.acessoTela)
            {
                if (!this.verificaLoop)
                {
                    for (int i = 0; i < this.tvTabelas.Nodes.Count; i++)
                    {
                        // Only a top-level (table) node matches e.Node here; checking a column
                        // node skips this pass.
                        if (this.tvTabelas.Nodes[i] == e.Node)
                        {
                            for (int j = 0; j < this.tvTabelas.Nodes[i].Nodes.Count; j++)
                            {
                                // Set before every assignment, because the nested AfterCheck this
                                // raises clears verificaLoop when it exits.
                                this.verificaLoop = true;
                                this.tvTabelas.Nodes[i].Nodes[j].Checked = this.tvTabelas.Nodes[i].Checked;
                            }
                        }
                    }
                    base.Refresh();
                    // Affects only column nodes that have children of their own. With chek false,
                    // those nodes are unchecked.
                    for (int i = 0; i < this.tvTabelas.Nodes.Count; i++)
                    {
                        bool chek = false;
                        for (int j = 0; j < this.tvTabelas.Nodes[i].Nodes.Count; j++)
                        {
                            this.verificaLoop = false;
                            if (chek && this.tvTabelas.Nodes[i].Nodes[j].Nodes.Count > 0)
                            {
                                this.verificaLoop = true;
                                this.tvTabelas.Nodes[i].Nodes[j].Checked = true;
                            }
                            else if (!chek && this.tvTabelas.Nodes[i].Nodes[j].Nodes.Count > 0)
                            {
                                this.verificaLoop = true;
                                this.tvTabelas.Nodes[i].Nodes[j].Checked = false;
                            }
                        }
                    }
                    base.Refresh();
                    // A table ends up checked if any column under it is checked, and unchecked
                    // once its last checked column is cleared.
                    for (int i = 0; i < this.tvTabelas.Nodes.Count; i++)
                    {
                        bool verifica = false;
                        for (int j = 0; j < this.tvTabelas.Nodes[i].Nodes.Count; j++)
                        {
                            if (this.tvTabelas.Nodes[i].Nodes[j].Checked)
                            {
                                verifica = true;
                            }
                        }
                        if (verifica)
                        {
                            this.verificaLoop = true;
                            this.tvTabelas.Nodes[i].Checked = true;
                        }
                        else
                        {
                            this.verificaLoop = true;
                            this.tvTabelas.Nodes[i].Checked = false;
                        }
                    }
                    // Both mirror trees are cleared and rebuilt each time, which drops any
                    // selection in them. Every column of a checked table is copied, not only the
                    // checked ones, so joins and filters can use any column of a selected table.
                    this.tvUniao.Nodes.Clear();
                    this.tvCamposCondicoes.Nodes.Clear();
                    for (int i = 0; i < this.tvTabelas.Nodes.Count; i++)
                    {
                        this.verificaLoop = true;
                        if (this.tvTabelas.Nodes[i].Checked)
                        {
                            this.tvUniao.Nodes.Add(this.tvTabelas.Nodes[i].Text);
                            this.tvCamposCondicoes.Nodes.Add(this.tvTabelas.Nodes[i].Text);
                            for (int j = 0; j < this.tvTabelas.Nodes[i].Nodes.Count; j++)
                            {
                                for (int x = 0; x < this.tvUniao.Nodes.Count; x++)
                                {
                                    if (this.tvUniao.Nodes[x].Text == this.tvTabelas.Nodes[i].Text)
                                    {
                                        this.tvUniao.Nodes[x].Nodes.Add(this.tvTabelas.Nodes[i].Nodes[j].Text);
                                    }
                                }
                                for (int x = 0; x < this.tvCamposCondicoes.Nodes.Count; x++)
                                {
                                    if (this.tvCamposCondicoes.Nodes[x].Text == this.tvTabelas.Nodes[i].Text)
                                    {
                                        this.tvCamposCondicoes.Nodes[x].Nodes.Add(this.tvTabelas.Nodes[i].Nodes[j].Text);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (this.tvUniao.Nodes.Count > 0)
                            {
                                for (int j = 0; j < this.tvUniao.Nodes.Count; j++)
                                {
                                    if (this.tvUniao.Nodes[j].Text == this.tvTabelas.Nodes[i].Text)
                                    {
                                        this.tvUniao.Nodes[j].Remove();
                                    }
                                }
                            }
                            if (this.tvCamposCondicoes.Nodes.Count > 0)
                            {
                                for (int j = 0; j < this.tvCamposCondicoes.Nodes.Count; j++)
                                {
                                    if (this.tvCamposCondicoes.Nodes[j].Text == this.tvTabelas.Nodes[i].Text)
                                    {
                                        this.tvCamposCondicoes.Nodes[j].Remove();
                                    }
                                }
                            }
                        }
                    }
                    base.Refresh();
                }
            }
            // Always cleared on exit, so the next user click is handled. Nested calls also pass
            // through here.
            this.verificaLoop = false;
        }

        /// <summary>
        /// For each table node in tvUniao, sets it to checked and unchecks every column node other
        /// than e.Node. This leaves at most the changed node checked among the columns. Each
        /// programmatic change is guarded by verificaLoop.
        /// </summary>
        private void tvUniao_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!this.acessoTela && !this.verificaLoop)
            {
                for (int i = 0; i < this.tvUniao.Nodes.Count; i++)
                {
                    if (!this.tvUniao.Nodes[i].Checked)
                    {
                        this.verificaLoop = true;
                        this.tvUniao.Nodes[i].Checked = true;
                        base.Refresh();
                    }
                    for (int j = 0; j < this.tvUniao.Nodes[i].Nodes.Count; j++)
                    {
                        if (this.tvUniao.Nodes[i].Nodes[j].Checked && this.tvUniao.Nodes[i].Nodes[j] != e.Node)
                        {
                            this.verificaLoop = true;
                            this.tvUniao.Nodes[i].Nodes[j].Checked = false;
                            base.Refresh();
                        }
                    }
                }
            }
            this.verificaLoop = false;
        }

        /// <summary>
        /// Assembles the statement in a fixed order: select list, FROM, optional WHERE with joins
        /// first and then filters, and finally the SELECT or SELECT TOP prefix. The result is
        /// handed to the owner form, which is asked to run it, and this form closes.
        /// </summary>
        private void btGerarCodigo_Click(object sender, EventArgs e)
        {
            this.sql = "";
            this.campos = "";
            this.tabelas = "";
            this.uniao = "";
            this.condicaoSql = "";
            for (int i = 0; i < this.tvTabelas.Nodes.Count; i++)
            {
                if (this.tvTabelas.Nodes[i].Checked)
                {
                    // The first table gets a leading space and later ones ", ", for example "
                    // Clientes, Pedidos".
                    if (this.tabelas == "")
                    {
                        this.tabelas = this.tabelas + " " + this.tvTabelas.Nodes[i].Text.TrimEnd(new char[0]);
                    }
                    else
                    {
                        this.tabelas = this.tabelas + ", " + this.tvTabelas.Nodes[i].Text.TrimEnd(new char[0]);
                    }
                    // adiciona becomes true when at least one column of the table is unchecked.
                    // Only then are the checked columns listed one by one; otherwise the table
                    // contributes "table.*".
                    bool adiciona = false;
                    for (int j = 0; j < this.tvTabelas.Nodes[i].Nodes.Count; j++)
                    {
                        if (!this.tvTabelas.Nodes[i].Nodes[j].Checked)
                        {
                            adiciona = true;
                        }
                    }
                    if (adiciona)
                    {
                        for (int j = 0; j < this.tvTabelas.Nodes[i].Nodes.Count; j++)
                        {
                            if (this.tvTabelas.Nodes[i].Nodes[j].Checked)
                            {
                                if (this.campos == "")
                                {
                                    // For example, Clientes with only Nome checked adds "
                                    // Clientes.Nome", while all columns checked would add "
                                    // Clientes.*" instead.
                                    this.campos = this.campos + " " + this.tvTabelas.Nodes[i].Text.TrimEnd(new char[0]) + "." + this.tvTabelas.Nodes[i].Nodes[j].Text.TrimEnd(new char[0]);
                                }
                                else
                                {
                                    this.campos = this.campos + ", " + this.tvTabelas.Nodes[i].Text.TrimEnd(new char[0]) + "." + this.tvTabelas.Nodes[i].Nodes[j].Text.TrimEnd(new char[0]);
                                }
                            }
                        }
                    }
                    else if (this.campos == "")
                    {
                        this.campos = this.campos + " " + this.tvTabelas.Nodes[i].Text.TrimEnd(new char[0]) + ".*";
                    }
                    else
                    {
                        this.campos = this.campos + ", " + this.tvTabelas.Nodes[i].Text.TrimEnd(new char[0]) + ".*";
                    }
                }
            }
            // Each listaUniao row holds "table.column" in both sub-items, producing for example
            // "Pedidos.IdCliente = Clientes.Id and ...".
            for (int i = 0; i < this.listaUniao.Items.Count; i++)
            {
                if (this.uniao == "")
                {
                    this.uniao = this.uniao + this.listaUniao.Items[i].SubItems[0].Text.TrimEnd(new char[0]) + " = " + this.listaUniao.Items[i].SubItems[1].Text.TrimEnd(new char[0]);
                }
                else
                {
                    this.uniao = this.uniao + " and " + this.listaUniao.Items[i].SubItems[0].Text.TrimEnd(new char[0]) + " = " + this.listaUniao.Items[i].SubItems[1].Text.TrimEnd(new char[0]);
                }
            }
            // The type tests below are separate ifs on substrings of DATA_TYPE, so every test a
            // type matches appends its own clause. SubItems[1] is never empty for char, numeric
            // and real rows, because btCondicoesOk_Click only adds those rows when De is filled,
            // so the Length - 1 lookups stay in range.
            for (int i = 0; i < this.listaCondicoes.Items.Count; i++)
            {
                if (this.listaCondicoes.Items[i].SubItems[3].Text.ToLower().Contains("DATE".ToLower()))
                {
                    if (this.condicaoSql == "")
                    {
                        // BETWEEN includes both ends, the last one to its last second. The dates
                        // were stored as year/month/day text by btCondicoesOk.
                        this.condicaoSql = this.condicaoSql + this.listaCondicoes.Items[i].SubItems[0].Text.TrimEnd(new char[0]) + " between '" + this.listaCondicoes.Items[i].SubItems[1].Text.TrimEnd(new char[0]) + "' and '" + this.listaCondicoes.Items[i].SubItems[2].Text.TrimEnd(new char[0]) + " 23:59:59'";
                    }
                    else
                    {
                        // Later date clauses trim the text so far and join with " and ".
                        this.condicaoSql = this.condicaoSql.TrimEnd(new char[0]) + " and " + this.listaCondicoes.Items[i].SubItems[0].Text.TrimEnd(new char[0]) + " between '" + this.listaCondicoes.Items[i].SubItems[1].Text.TrimEnd(new char[0]) + "' and '" + this.listaCondicoes.Items[i].SubItems[2].Text.TrimEnd(new char[0]) + " 23:59:59'";
                    }
                }
                // Text filters are a substring match by default: "abc" gives like '%abc%'. A
                // trailing "=" asks for the whole value: "abc=" drops the "=" and gives like
                // 'abc'. Quotes are doubled in both forms.
                if (this.listaCondicoes.Items[i].SubItems[3].Text.ToLower().Contains("CHAR".ToLower()) || this.listaCondicoes.Items[i].SubItems[3].Text.ToLower().Contains("TEXT".ToLower()))
                {
                    if (this.listaCondicoes.Items[i].SubItems[1].Text.Substring(this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1, 1) == "=")
                    {
                        if (this.condicaoSql == "")
                        {
                            this.condicaoSql = this.condicaoSql + this.listaCondicoes.Items[i].SubItems[0].Text + " like '" + this.listaCondicoes.Items[i].SubItems[1].Text.Substring(0, this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1).Replace("'", "''") + "'";
                        }
                        else
                        {
                            this.condicaoSql = this.condicaoSql + "and " + this.listaCondicoes.Items[i].SubItems[0].Text + " like '" + this.listaCondicoes.Items[i].SubItems[1].Text.Substring(0, this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1).Replace("'", "''") + "'";
                        }
                    }
                    else if (this.condicaoSql == "")
                    {
                        this.condicaoSql = this.condicaoSql + this.listaCondicoes.Items[i].SubItems[0].Text + " like '%" + this.listaCondicoes.Items[i].SubItems[1].Text.Replace("'", "''") + "%'";
                    }
                    else
                    {
                        this.condicaoSql = this.condicaoSql + "and " + this.listaCondicoes.Items[i].SubItems[0].Text + " like '%" + this.listaCondicoes.Items[i].SubItems[1].Text.Replace("'", "''") + "%'";
                    }
                }
                // A trailing "=", ">" or "<" becomes the operator, so "123>" gives "T.c > 123".
                // Otherwise the row becomes "T.c between De and A". When De has a suffix,
                // txtcondicaoDe_Leave has already copied the bare number into A.
                if (this.listaCondicoes.Items[i].SubItems[3].Text.ToLower().Contains("numeric".ToLower()) || this.listaCondicoes.Items[i].SubItems[3].Text.ToLower().Contains("int".ToLower()))
                {
                    if (this.listaCondicoes.Items[i].SubItems[1].Text.Substring(this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1, 1) == "=" || this.listaCondicoes.Items[i].SubItems[1].Text.Substring(this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1, 1) == ">" || this.listaCondicoes.Items[i].SubItems[1].Text.Substring(this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1, 1) == "<")
                    {
                        if (this.condicaoSql == "")
                        {
                            this.condicaoSql = this.condicaoSql + this.listaCondicoes.Items[i].SubItems[0].Text + " " + this.listaCondicoes.Items[i].SubItems[1].Text.Substring(this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1, 1) + " " + this.listaCondicoes.Items[i].SubItems[1].Text.Substring(0, this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1);
                        }
                        else
                        {
                            this.condicaoSql = this.condicaoSql + "and " + this.listaCondicoes.Items[i].SubItems[0].Text + " " + this.listaCondicoes.Items[i].SubItems[1].Text.Substring(this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1, 1) + " " + this.listaCondicoes.Items[i].SubItems[1].Text.Substring(0, this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1);
                        }
                    }
                    else if (this.condicaoSql == "")
                    {
                        this.condicaoSql = this.condicaoSql + this.listaCondicoes.Items[i].SubItems[0].Text + " between " + this.listaCondicoes.Items[i].SubItems[1].Text + " and " + this.listaCondicoes.Items[i].SubItems[2].Text;
                    }
                    else
                    {
                        this.condicaoSql = this.condicaoSql + "and " + this.listaCondicoes.Items[i].SubItems[0].Text + " between " + this.listaCondicoes.Items[i].SubItems[1].Text + " and " + this.listaCondicoes.Items[i].SubItems[2].Text;
                    }
                }
                // Same rules as the integer branch, but a decimal comma is changed to a dot for
                // SQL: "1,23<" gives "T.c < 1.23", and "1,5" to "2,5" gives "between 1.5 and 2.5".
                if (this.listaCondicoes.Items[i].SubItems[3].Text.ToLower().Contains("real".ToLower()) || this.listaCondicoes.Items[i].SubItems[3].Text.ToLower().Contains("money".ToLower()))
                {
                    if (this.listaCondicoes.Items[i].SubItems[1].Text.Substring(this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1, 1) == "=" || this.listaCondicoes.Items[i].SubItems[1].Text.Substring(this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1, 1) == ">" || this.listaCondicoes.Items[i].SubItems[1].Text.Substring(this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1, 1) == "<")
                    {
                        if (this.condicaoSql == "")
                        {
                            this.condicaoSql = this.condicaoSql + this.listaCondicoes.Items[i].SubItems[0].Text + " " + this.listaCondicoes.Items[i].SubItems[1].Text.Substring(this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1, 1) + " " + this.listaCondicoes.Items[i].SubItems[1].Text.Substring(0, this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1).Replace(",", ".");
                        }
                        else
                        {
                            this.condicaoSql = this.condicaoSql + "and " + this.listaCondicoes.Items[i].SubItems[0].Text + " " + this.listaCondicoes.Items[i].SubItems[1].Text.Substring(this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1, 1) + " " + this.listaCondicoes.Items[i].SubItems[1].Text.Substring(0, this.listaCondicoes.Items[i].SubItems[1].Text.Length - 1).Replace(",", ".");
                        }
                    }
                    else if (this.condicaoSql == "")
                    {
                        this.condicaoSql = this.condicaoSql + this.listaCondicoes.Items[i].SubItems[0].Text + " between " + this.listaCondicoes.Items[i].SubItems[1].Text.Replace(",", ".") + " and " + this.listaCondicoes.Items[i].SubItems[2].Text.Replace(",", ".");
                    }
                    else
                    {
                        this.condicaoSql = this.condicaoSql + "and " + this.listaCondicoes.Items[i].SubItems[0].Text + " between " + this.listaCondicoes.Items[i].SubItems[1].Text.Replace(",", ".") + " and " + this.listaCondicoes.Items[i].SubItems[2].Text.Replace(",", ".");
                    }
                }
                // Bit filters compare with the typed value, which txtcondicaoDe_Leave limits to
                // "0" or "1".
                if (this.listaCondicoes.Items[i].SubItems[3].Text.ToLower().Contains("BIT".ToLower()))
                {
                    if (this.condicaoSql == "")
                    {
                        this.condicaoSql = this.condicaoSql + this.listaCondicoes.Items[i].SubItems[0].Text + " = " + this.listaCondicoes.Items[i].SubItems[1].Text;
                    }
                    else
                    {
                        this.condicaoSql = this.condicaoSql + "and " + this.listaCondicoes.Items[i].SubItems[0].Text + " = " + this.listaCondicoes.Items[i].SubItems[1].Text;
                    }
                }
            }
            // The four cases choose which WHERE parts exist. Joins always come before filters.
            // Without any checked table, sql stays "".
            if (this.campos != "" && this.tabelas != "" && this.uniao != "" && this.condicaoSql != "")
            {
                this.sql = this.campos + " FROM " + this.tabelas + " WHERE " + this.uniao + " and " + this.condicaoSql;
            }
            else if (this.campos != "" && this.tabelas != "" && this.condicaoSql != "")
            {
                this.sql = this.campos + " FROM " + this.tabelas + " WHERE " + this.condicaoSql;
            }
            else if (this.campos != "" && this.tabelas != "" && this.uniao != "")
            {
                this.sql = this.campos + " FROM " + this.tabelas + " WHERE " + this.uniao;
            }
            else if (this.campos != "" && this.tabelas != "")
            {
                this.sql = this.campos + " FROM " + this.tabelas;
            }
            if (this.rbTodos.Checked)
            {
                this.sql = "SELECT " + this.sql;
            }
            if (this.rbNum.Checked && this.txtNum.Text != "")
            {
                this.sql = "SELECT TOP " + this.txtNum.Text + " " + this.sql;
            }
            // The owner's editor is cleared and AlimentaObjetos.eventoAlterarCores is applied to
            // it before the statement text is set. The owner's execute routine is then called, and
            // this form closes.
            FormEventosSql form = this.form as FormEventosSql;
            form.txtSql.Text = "";
            AlimentaObjetos.eventoAlterarCores(form.txtSql);
            form.txtSql.Text = this.sql;
            form.eventoBtExecutar("");
            form.Refresh();
            base.Close();
        }

        /// <summary>
        /// Table nodes are ignored; only a column click fills a side. In X mode it records the
        /// column's table and fills X. In Y mode a column from another table fills Y and frees
        /// tabelaEscolhida; a column from the X table only shows a warning and leaves Y empty.
        /// </summary>
        private void tvUniao_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Parent != null)
            {
                if (!this.troca)
                {
                    this.tabelaEscolhida = e.Node.Parent.Text;
                    this.txtUniaoTabelaX.Text = e.Node.Parent.Text + "." + e.Node.Text;
                    return;
                }
                if (!(e.Node.Parent.Text.Trim() == this.tabelaEscolhida.Trim()))
                {
                    this.txtUniaoTabelaY.Text = e.Node.Parent.Text + "." + e.Node.Text;
                    this.tabelaEscolhida = "";
                    return;
                }
                Alert.Atencao("Campo para tabela \"" + this.tabelaEscolhida + "\" Já excolhido!");
            }
        }

        /// <summary>
        /// Joining needs at least two checked tables. Disabling tvTabelas stops its AfterCheck from
        /// rebuilding tvUniao while pairs are being picked. Both the "&gt;&gt;" and "&lt;&lt;"
        /// buttons beside the table tree are wired to this handler.
        /// </summary>
        private void btUnirTabelas_Click(object sender, EventArgs e)
        {
            if (this.tvUniao.Nodes.Count > 1)
            {
                this.tvTabelas.Enabled = false;
                this.tvUniao.Enabled = true;
                this.txtUniaoTabelaX.Enabled = true;
                this.txtUniaoTabelaX.ReadOnly = true;
                this.btUniaoIgual.Enabled = true;
                return;
            }
            Alert.Atencao("Selecione Pelo Menos Duas Tabelas!");
        }

        /// <summary>
        /// Confirms X and switches tvUniao_AfterSelect into Y mode. OK becomes available only after
        /// this step.
        /// </summary>
        private void btUniaoIgual_Click(object sender, EventArgs e)
        {
            if (this.txtUniaoTabelaX.Text != "")
            {
                this.txtUniaoTabelaY.Enabled = true;
                this.btUniaoIgual.Enabled = false;
                this.btUniaoOk.Enabled = true;
                this.troca = true;
                return;
            }
            Alert.Atencao("Informe o Campo!");
        }

        /// <summary>
        /// Both sides must be filled. The pair is appended without a duplicate check, and the form
        /// returns to X mode with both boxes empty for the next pair.
        /// </summary>
        private void btUniaoOk_Click(object sender, EventArgs e)
        {
            if (this.txtUniaoTabelaX.Text != "" && this.txtUniaoTabelaY.Text != "")
            {
                ListViewItem item = this.listaUniao.Items.Add(this.txtUniaoTabelaX.Text.Trim());
                item.SubItems.Add(this.txtUniaoTabelaY.Text.Trim());
                this.btUniaoOk.Enabled = false;
                this.txtUniaoTabelaY.Enabled = false;
                this.txtUniaoTabelaX.Enabled = true;
                this.btUniaoIgual.Enabled = true;
                this.troca = false;
                this.txtUniaoTabelaX.Text = "";
                this.txtUniaoTabelaY.Text = "";
                return;
            }
            Alert.Atencao("Informe o Campo!");
        }

        /// <summary>
        /// Removes the selected join pair, so it no longer appears in the generated WHERE.
        /// </summary>
        private void listaUniao_DoubleClick(object sender, EventArgs e)
        {
            this.listaUniao.Items.Remove(this.listaUniao.SelectedItems[0]);
        }

        /// <summary>
        /// Resets the inputs, then looks up the selected column's DATA_TYPE with a TOP 1 query. The
        /// tests run in the order char/text, date, numeric/int, real/money, bit, and the first
        /// match wins because each branch returns. For example, "varchar" sets up a single text box
        /// and "datetime" two masked date boxes. A type matching none of them leaves both boxes
        /// disabled, condicao null and tipocampo "".
        /// </summary>
        private void tvCamposCondicoes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.txtcondicaoDe.Text = "";
            this.txtcondicaoDe.Enabled = false;
            this.txtcondicaoDe.Mask = "";
            this.txtCondicaoA.Text = "";
            this.txtCondicaoA.Enabled = false;
            this.txtCondicaoA.Mask = "";
            this.lbTipo.Text = "";
            this.lbDescTipo.Visible = false;
            this.condicao = null;
            this.tipocampo = "";
            base.Refresh();
            if (e.Node.Parent != null)
            {
                string Tipo = "";
                Tipo = this.getBuscaCampoSqlServer("DATA_TYPE", "INFORMATION_SCHEMA.COLUMNS", "WHERE TABLE_NAME = '" + e.Node.Parent.Text.Replace("'", "''") + "' AND COLUMN_NAME = '" + e.Node.Text.Replace("'", "''") + "'", "TOP 1");
                // Case-insensitive substring tests, so "nvarchar", "nchar" and "ntext" all take
                // this branch.
                if (Tipo.ToLower().Contains("CHAR".ToLower()) || Tipo.ToLower().Contains("TEXT".ToLower()))
                {
                    this.condicao = new Tabelas();
                    this.condicao.campos = e.Node.Text;
                    this.condicao.tabela = e.Node.Parent.Text;
                    this.condicao.tipo = Tipo;
                    this.txtcondicaoDe.Mask = "";
                    this.txtcondicaoDe.Focus();
                    this.txtcondicaoDe.Enabled = true;
                    this.txtCondicaoA.Enabled = false;
                    this.tipocampo = "char";
                    this.lbTipo.Text = "Texto ?";
                    this.lbDescTipo.Visible = true;
                    return;
                }
                if (Tipo.ToLower().Contains("DATE".ToLower()))
                {
                    this.condicao = new Tabelas();
                    this.condicao.campos = e.Node.Text;
                    this.condicao.tabela = e.Node.Parent.Text;
                    this.condicao.tipo = Tipo;
                    // Both ends take a two-digit day/month and four-digit year mask. The To box is
                    // enabled for a date range.
                    this.txtcondicaoDe.Mask = "00/00/0000";
                    this.txtCondicaoA.Mask = "00/00/0000";
                    this.txtcondicaoDe.Focus();
                    this.txtcondicaoDe.Enabled = true;
                    this.txtCondicaoA.Enabled = true;
                    this.tipocampo = "date";
                    this.lbTipo.Text = "Data ?";
                    this.lbDescTipo.Visible = true;
                    return;
                }
                if (Tipo.ToLower().Contains("numeric".ToLower()) || Tipo.ToLower().Contains("int".ToLower()))
                {
                    this.condicao = new Tabelas();
                    this.condicao.campos = e.Node.Text;
                    this.condicao.tabela = e.Node.Parent.Text;
                    this.condicao.tipo = Tipo;
                    this.txtcondicaoDe.Focus();
                    this.txtcondicaoDe.Enabled = true;
                    this.txtCondicaoA.Enabled = true;
                    this.tipocampo = "numeric";
                    this.lbTipo.Text = "Nº Inteiro ?";
                    this.lbDescTipo.Visible = true;
                    return;
                }
                if (Tipo.ToLower().Contains("real".ToLower()) || Tipo.ToLower().Contains("money".ToLower()))
                {
                    this.condicao = new Tabelas();
                    this.condicao.campos = e.Node.Text;
                    this.condicao.tabela = e.Node.Parent.Text;
                    this.condicao.tipo = Tipo;
                    this.txtcondicaoDe.Focus();
                    this.txtcondicaoDe.Enabled = true;
                    this.txtCondicaoA.Enabled = true;
                    this.tipocampo = "real";
                    this.lbTipo.Text = "Nº Real ?";
                    this.lbDescTipo.Visible = true;
                    return;
                }
                if (Tipo.ToLower().Contains("BIT".ToLower()))
                {
                    this.condicao = new Tabelas();
                    this.condicao.campos = e.Node.Text;
                    this.condicao.tabela = e.Node.Parent.Text;
                    this.condicao.tipo = Tipo;
                    this.txtcondicaoDe.Mask = "";
                    this.txtcondicaoDe.Focus();
                    this.txtcondicaoDe.Enabled = true;
                    this.txtCondicaoA.Enabled = false;
                    this.tipocampo = "bit";
                    this.lbTipo.Text = "Logico ?";
                    this.lbDescTipo.Visible = true;
                }
            }
        }

        /// <summary>
        /// The four columns are recreated on each click with the same widths as in Load, keeping
        /// the hidden type column. At most one branch adds a row, since tipocampo holds a single
        /// value. Each row stores "table.column", De, A and DATA_TYPE, and inputs that fail their
        /// branch's test add nothing and show no message.
        /// </summary>
        private void btCondicoesOk_Click(object sender, EventArgs e)
        {
            this.listaCondicoes.Columns.Clear();
            this.listaCondicoes.Columns.Add("Tabela / Cammpo", 200, HorizontalAlignment.Left);
            this.listaCondicoes.Columns.Add("De", 150, HorizontalAlignment.Left);
            this.listaCondicoes.Columns.Add("A", 150, HorizontalAlignment.Left);
            this.listaCondicoes.Columns.Add("Tipo", 0, HorizontalAlignment.Left);
            this.listaCondicoes.Refresh();
            if (this.tipocampo == "char" && this.txtcondicaoDe.Text != "")
            {
                ListViewItem item = this.listaCondicoes.Items.Add(this.condicao.tabela.TrimEnd(new char[0]) + "." + this.condicao.campos.TrimEnd(new char[0]));
                item.SubItems.Add(this.txtcondicaoDe.Text);
                item.SubItems.Add(this.txtCondicaoA.Text);
                item.SubItems.Add(this.condicao.tipo);
                this.listaCondicoes.Refresh();
                this.limpaCondicao();
            }
            // "  /  /" is what the date mask reads when nothing was typed, so both ends must be
            // entered, as dates that exist.
            if (this.tipocampo == "date" && this.txtcondicaoDe.Text != "  /  /" && this.txtCondicaoA.Text != "  /  /"
                && DateTime.TryParse(this.txtcondicaoDe.Text, out _) && DateTime.TryParse(this.txtCondicaoA.Text, out _))
            {
                ListViewItem item = this.listaCondicoes.Items.Add(this.condicao.tabela.TrimEnd(new char[0]) + "." + this.condicao.campos.TrimEnd(new char[0]));
                // Both dates are parsed with the current culture and rewritten year first, which
                // is the form btGerarCodigo_Click puts inside the BETWEEN literals.
                item.SubItems.Add(Convert.ToDateTime(this.txtcondicaoDe.Text).ToString("yyyy/MM/dd"));
                item.SubItems.Add(Convert.ToDateTime(this.txtCondicaoA.Text).ToString("yyyy/MM/dd"));
                item.SubItems.Add(this.condicao.tipo);
                this.listaCondicoes.Refresh();
                this.limpaCondicao();
            }
            // Numeric and real rows need both boxes filled. With an operator suffix, A was filled
            // by txtcondicaoDe_Leave from the number typed in De.
            if ((this.tipocampo == "numeric" || this.tipocampo == "real") && this.txtcondicaoDe.Text != "" && this.txtCondicaoA.Text != "")
            {
                ListViewItem item = this.listaCondicoes.Items.Add(this.condicao.tabela.TrimEnd(new char[0]) + "." + this.condicao.campos.TrimEnd(new char[0]));
                item.SubItems.Add(this.txtcondicaoDe.Text);
                item.SubItems.Add(this.txtCondicaoA.Text);
                item.SubItems.Add(this.condicao.tipo);
                this.listaCondicoes.Refresh();
                this.limpaCondicao();
            }
            // Only De is required for bit rows; A is stored but btGerarCodigo_Click never reads it
            // for this type.
            if (this.tipocampo == "bit" && this.txtcondicaoDe.Text != "")
            {
                ListViewItem item = this.listaCondicoes.Items.Add(this.condicao.tabela.TrimEnd(new char[0]) + "." + this.condicao.campos.TrimEnd(new char[0]));
                item.SubItems.Add(this.txtcondicaoDe.Text);
                item.SubItems.Add(this.txtCondicaoA.Text);
                item.SubItems.Add(this.condicao.tipo);
                this.listaCondicoes.Refresh();
                this.limpaCondicao();
            }
        }

        /// <summary>
        /// Clears the inputs and condicao but keeps tipocampo and the tree selection. Another click
        /// on OK without new input therefore adds nothing, because the text checks fail.
        /// </summary>
        private void limpaCondicao()
        {
            this.txtcondicaoDe.Text = "";
            this.txtCondicaoA.Text = "";
            this.txtcondicaoDe.Enabled = false;
            this.txtCondicaoA.Enabled = false;
            this.condicao = null;
        }

        /// <summary>
        /// Filters need at least one checked table. Disabling tvTabelas stops its AfterCheck from
        /// rebuilding tvCamposCondicoes mid-edit. Both the "&gt;&gt;" and "&lt;&lt;" buttons beside
        /// the join tree are wired to this handler.
        /// </summary>
        private void btUsarCond_Click(object sender, EventArgs e)
        {
            if (this.tvCamposCondicoes.Nodes.Count > 0)
            {
                this.tvTabelas.Enabled = false;
                this.tvCamposCondicoes.Enabled = true;
                return;
            }
            Alert.Atencao("Selecione Pelo Menos Uma Tabela!");
        }

        /// <summary>
        /// Removes the selected filter row from the statement to be generated.
        /// </summary>
        private void listaCondicoes_DoubleClick(object sender, EventArgs e)
        {
            this.listaCondicoes.Items.Remove(this.listaCondicoes.SelectedItems[0]);
        }

        /// <summary>
        /// Validates De when focus leaves it. Integers and reals may end in "=", "&lt;" or "&gt;":
        /// the number before the suffix is parsed and written to A, and A is disabled, so "123&gt;"
        /// puts "123" in A. Without a suffix the whole text must parse and A stays editable for a
        /// range. On failure a warning is shown and focus returns with the text selected.
        /// </summary>
        private void txtcondicaoDe_Leave(object sender, EventArgs e)
        {
            if (this.tipocampo == "numeric" && this.txtcondicaoDe.Text != "")
            {
                if (this.txtcondicaoDe.Text.Substring(this.txtcondicaoDe.Text.Length - 1, 1) != "=" && this.txtcondicaoDe.Text.Substring(this.txtcondicaoDe.Text.Length - 1, 1) != "<" && this.txtcondicaoDe.Text.Substring(this.txtcondicaoDe.Text.Length - 1, 1) != ">")
                {
                    try
                    {
                        // The parsed value is discarded; the call serves only to throw on
                        // non-integer text such as "12a".
                        Convert.ToInt32(this.txtcondicaoDe.Text);
                    }
                    catch (Exception)
                    {
                        Alert.Atencao("Este campo requer valores numericos do Tipo Inteiro!");
                        this.txtcondicaoDe.Focus();
                        this.txtcondicaoDe.SelectAll();
                    }
                }
                if (this.txtcondicaoDe.Text.Substring(this.txtcondicaoDe.Text.Length - 1, 1) == "=" || this.txtcondicaoDe.Text.Substring(this.txtcondicaoDe.Text.Length - 1, 1) == "<" || this.txtcondicaoDe.Text.Substring(this.txtcondicaoDe.Text.Length - 1, 1) == ">")
                {
                    try
                    {
                        this.txtCondicaoA.Text = Convert.ToInt32(this.txtcondicaoDe.Text.Substring(0, this.txtcondicaoDe.Text.Length - 1)).ToString();
                    }
                    catch (Exception)
                    {
                        Alert.Atencao("Este campo requer valores numericos do Tipo Inteiro!");
                        this.txtcondicaoDe.Focus();
                        this.txtcondicaoDe.SelectAll();
                    }
                    this.txtCondicaoA.Enabled = false;
                }
                else
                {
                    this.txtCondicaoA.Enabled = true;
                }
            }
            if (this.tipocampo == "real" && this.txtcondicaoDe.Text != "")
            {
                if (this.txtcondicaoDe.Text.Substring(this.txtcondicaoDe.Text.Length - 1, 1) != "=" && this.txtcondicaoDe.Text.Substring(this.txtcondicaoDe.Text.Length - 1, 1) != "<" && this.txtcondicaoDe.Text.Substring(this.txtcondicaoDe.Text.Length - 1, 1) != ">")
                {
                    try
                    {
                        // Parsing uses the current culture, so the decimal separator expected here
                        // is the one that culture uses.
                        Convert.ToDouble(this.txtcondicaoDe.Text);
                    }
                    catch (Exception)
                    {
                        Alert.Atencao("Este campo requer valores numericos do Tipo Real!");
                        this.txtcondicaoDe.Focus();
                        this.txtcondicaoDe.SelectAll();
                    }
                }
                if (this.txtcondicaoDe.Text.Substring(this.txtcondicaoDe.Text.Length - 1, 1) == "=" || this.txtcondicaoDe.Text.Substring(this.txtcondicaoDe.Text.Length - 1, 1) == "<" || this.txtcondicaoDe.Text.Substring(this.txtcondicaoDe.Text.Length - 1, 1) == ">")
                {
                    try
                    {
                        this.txtCondicaoA.Text = Convert.ToDouble(this.txtcondicaoDe.Text.Substring(0, this.txtcondicaoDe.Text.Length - 1)).ToString();
                    }
                    catch (Exception)
                    {
                        Alert.Atencao("Este campo requer valores numericos do Tipo Real!");
                        this.txtcondicaoDe.Focus();
                        this.txtcondicaoDe.SelectAll();
                    }
                    this.txtCondicaoA.Enabled = false;
                }
                else
                {
                    this.txtCondicaoA.Enabled = true;
                }
            }
            if (this.tipocampo == "date" && this.txtcondicaoDe.Text != "")
            {
                // A date in De is copied into A and focus moves there, so by default the range
                // covers that single day.
                this.txtCondicaoA.Text = this.txtcondicaoDe.Text;
                this.txtCondicaoA.Focus();
                this.txtCondicaoA.SelectAll();
            }
            // Bit accepts only "0" or "1"; any other non-empty text triggers a warning.
            if (this.tipocampo == "bit" && this.txtcondicaoDe.Text != "" && this.txtcondicaoDe.Text != "0" && this.txtcondicaoDe.Text != "1")
            {
                Alert.Atencao("Este campo requer Valores Lógicos. Informe \"1\" para Verdadeiro ou \"0\" para Falso!");
                this.txtcondicaoDe.Focus();
                this.txtcondicaoDe.SelectAll();
            }
        }

        /// <summary>
        /// Shows the input help for the current tipocampo, including the "=", "&gt;" and "&lt;"
        /// suffix conventions that btGerarCodigo_Click turns into SQL.
        /// </summary>
        private void lbTipo_Click(object sender, EventArgs e)
        {
            if (this.tipocampo == "char")
            {
                Alert.Informacao("Para este tipo de campo deve-se informar valores para busca de textos ou caracteres. O valor informado será procurado em todas as partes do texto, para busca de forma integra informe o valor de \"=\" no final dos caracteres informados! Explo: texto= ");
            }
            if (this.tipocampo == "date")
            {
                Alert.Informacao("Para este tipo de campo deve-se informar valores para busca entre intervalo de datas. Para buscar somente uma data, informar o mesmo valor nos dois campos.");
            }
            if (this.tipocampo == "numeric")
            {
                Alert.Informacao("Para este tipo de campo deve-se informar valores para busca entre intervalo de números do tipo inteiro. Para busca de valores Iguais, Maiores ou Menores informe o valore de \"=\", \">\" ou \"<\" respectivamente no final do número informado. Expo 123=, 123> ou 123< ");
            }
            if (this.tipocampo == "real")
            {
                Alert.Informacao("Para este tipo de campo deve-se informar valores para busca entre intervalo de números do tipo real (Ponto Flutuantes ou não). Para busca de valores Iguais, Maiores ou Menores informe o valore de \"=\", \">\" ou \"<\" respectivamente no final do número informado. Expo 1,23=, 1,23> ou 1,23< ");
            }
            if (this.tipocampo == "bit")
            {
                Alert.Informacao("Para este tipo de campo deve-se informar valores de tipo Lógicos. Informe \"1\" para Verdadeiro ou \"0\" para Falso! ");
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees Enter before the focused control, turns it into Tab
        /// to move to the next field, and suppresses the original key press.
        /// </summary>
        private void FormBuscaDinamica_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                SendKeys.Send("{TAB}");
                e.SuppressKeyPress = true;
            }
        }

        private void rbTodos_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbTodos.Checked)
            {
                this.txtNum.Enabled = false;
                this.txtNum.Text = "";
            }
        }

        /// <summary>
        /// Selecting the count option enables its box and moves focus there, which means
        /// txtNum_Leave validates it when the user moves on.
        /// </summary>
        private void rbNum_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbNum.Checked)
            {
                this.txtNum.Enabled = true;
                this.txtNum.Focus();
            }
        }

        /// <summary>
        /// Selects the first table whose name contains the typed text, ignoring case. Each
        /// non-matching node sets the selection back to node 0, so with no match the first table
        /// ends up selected. Empty text matches the first node, and an empty tree is left alone.
        /// </summary>
        private void txtBuscaTabela_TextChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < this.tvTabelas.Nodes.Count; i++)
            {
                if (this.tvTabelas.Nodes[i].Text.ToLower().Contains(this.txtBuscaTabela.Text.ToLower()))
                {
                    this.tvTabelas.SelectedNode = this.tvTabelas.Nodes[i];
                    break;
                }
                this.tvTabelas.SelectedNode = this.tvTabelas.Nodes[0];
            }
        }

        /// <summary>
        /// Re-queries the schema with the current table and column filters, replacing the whole
        /// tree.
        /// </summary>
        private void btBuscarTab_Click(object sender, EventArgs e)
        {
            this.alimentaListaSqlServer();
        }

        /// <summary>
        /// The count must parse as an Int32, and an empty box fails too. On failure a warning is
        /// shown and focus stays in the box with its text selected.
        /// </summary>
        private void txtNum_Leave(object sender, EventArgs e)
        {
            try
            {
                Convert.ToInt32(this.txtNum.Text);
            }
            catch (Exception)
            {
                Alert.Atencao("Informe Números Inteiros");
                this.txtNum.Focus();
                this.txtNum.SelectAll();
            }
        }

        /// <summary>
        /// Releases the designer components before the base Form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBuscaDinamica));
            this.rbTodos = new RadioButton();
            this.label11 = new Label();
            this.txtBuscaTabela = new TextBox();
            this.lbTipo = new Label();
            this.txtNum = new TextBox();
            this.rbNum = new RadioButton();
            this.panel1 = new Panel();
            this.btBuscarTab = new Button();
            this.label12 = new Label();
            this.txtBuscaCampo = new TextBox();
            this.label8 = new Label();
            this.listaUniao = new ListView();
            this.TabelaX = new ColumnHeader();
            this.TabelaY = new ColumnHeader();
            this.groupBox1 = new GroupBox();
            this.listaCondicoes = new ListView();
            this.label9 = new Label();
            this.groupBox2 = new GroupBox();
            this.tvTabelas = new TreeView();
            this.tvUniao = new TreeView();
            this.txtUniaoTabelaX = new TextBox();
            this.button2 = new Button();
            this.btUsarCond = new Button();
            this.label1 = new Label();
            this.txtUniaoTabelaY = new TextBox();
            this.lbDescTipo = new Label();
            this.txtcondicaoDe = new MaskedTextBox();
            this.btUniaoIgual = new Button();
            this.button1 = new Button();
            this.btUnirTabelas = new Button();
            this.label2 = new Label();
            this.btUniaoOk = new Button();
            this.tvCamposCondicoes = new TreeView();
            this.label5 = new Label();
            this.btCondicoesOk = new Button();
            this.label3 = new Label();
            this.txtCondicaoA = new MaskedTextBox();
            this.label6 = new Label();
            this.label4 = new Label();
            this.label7 = new Label();
            this.label10 = new Label();
            this.btGerarCodigo = new Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbTodos
            // 
            this.rbTodos.AutoSize = true;
            this.rbTodos.Checked = true;
            this.rbTodos.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.rbTodos.Location = new Point(182, 553);
            this.rbTodos.Name = "rbTodos";
            this.rbTodos.Size = new Size(60, 17);
            this.rbTodos.TabIndex = 23;
            this.rbTodos.TabStop = true;
            this.rbTodos.Text = "Todos";
            this.rbTodos.UseVisualStyleBackColor = true;
            this.rbTodos.CheckedChanged += new EventHandler(this.rbTodos_CheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(22, 11);
            this.label11.Name = "label11";
            this.label11.Size = new Size(72, 13);
            this.label11.TabIndex = 25;
            this.label11.Text = "Busca Tab:";
            // 
            // txtBuscaTabela
            // 
            this.txtBuscaTabela.Location = new Point(116, 8);
            this.txtBuscaTabela.Name = "txtBuscaTabela";
            this.txtBuscaTabela.Size = new Size(203, 20);
            this.txtBuscaTabela.TabIndex = 1;
            this.txtBuscaTabela.TextChanged += new EventHandler(this.txtBuscaTabela_TextChanged);
            // 
            // lbTipo
            // 
            this.lbTipo.AutoSize = true;
            this.lbTipo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbTipo.Location = new Point(963, 16);
            this.lbTipo.Name = "lbTipo";
            this.lbTipo.Size = new Size(32, 13);
            this.lbTipo.TabIndex = 23;
            this.lbTipo.Text = "xczx";
            this.lbTipo.Click += new EventHandler(this.lbTipo_Click);
            // 
            // txtNum
            // 
            this.txtNum.Enabled = false;
            this.txtNum.Location = new Point(268, 552);
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new Size(70, 20);
            this.txtNum.TabIndex = 26;
            this.txtNum.Leave += new EventHandler(this.txtNum_Leave);
            // 
            // rbNum
            // 
            this.rbNum.AutoSize = true;
            this.rbNum.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.rbNum.Location = new Point(248, 555);
            this.rbNum.Name = "rbNum";
            this.rbNum.Size = new Size(14, 13);
            this.rbNum.TabIndex = 24;
            this.rbNum.UseVisualStyleBackColor = true;
            this.rbNum.CheckedChanged += new EventHandler(this.rbNum_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btBuscarTab);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.txtBuscaCampo);
            this.panel1.Controls.Add(this.txtBuscaTabela);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.listaUniao);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1064, 525);
            this.panel1.TabIndex = 21;
            // 
            // btBuscarTab
            // 
            this.btBuscarTab.Image = ((Image)(resources.GetObject("btBuscarTab.Image")));
            this.btBuscarTab.Location = new Point(325, 19);
            this.btBuscarTab.Name = "btBuscarTab";
            this.btBuscarTab.Size = new Size(24, 23);
            this.btBuscarTab.TabIndex = 28;
            this.btBuscarTab.UseVisualStyleBackColor = true;
            this.btBuscarTab.Click += new EventHandler(this.btBuscarTab_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(22, 37);
            this.label12.Name = "label12";
            this.label12.Size = new Size(88, 13);
            this.label12.TabIndex = 25;
            this.label12.Text = "Busca Campo:";
            // 
            // txtBuscaCampo
            // 
            this.txtBuscaCampo.Location = new Point(116, 34);
            this.txtBuscaCampo.Name = "txtBuscaCampo";
            this.txtBuscaCampo.Size = new Size(203, 20);
            this.txtBuscaCampo.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(25, 375);
            this.label8.Name = "label8";
            this.label8.Size = new Size(50, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "Uniões:";
            // 
            // listaUniao
            // 
            this.listaUniao.Columns.AddRange(new ColumnHeader[] {
            this.TabelaX,
            this.TabelaY});
            this.listaUniao.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listaUniao.FullRowSelect = true;
            this.listaUniao.GridLines = true;
            this.listaUniao.Location = new Point(25, 391);
            this.listaUniao.Name = "listaUniao";
            this.listaUniao.Size = new Size(489, 113);
            this.listaUniao.TabIndex = 8;
            this.listaUniao.UseCompatibleStateImageBehavior = false;
            this.listaUniao.View = View.Details;
            this.listaUniao.DoubleClick += new EventHandler(this.listaUniao_DoubleClick);
            // 
            // TabelaX
            // 
            this.TabelaX.Text = "Tabela / Campo X";
            this.TabelaX.Width = 220;
            // 
            // TabelaY
            // 
            this.TabelaY.Text = "Tabela / Campo Y";
            this.TabelaY.Width = 220;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listaCondicoes);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Location = new Point(15, 366);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1032, 147);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            // 
            // listaCondicoes
            // 
            this.listaCondicoes.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listaCondicoes.FullRowSelect = true;
            this.listaCondicoes.GridLines = true;
            this.listaCondicoes.Location = new Point(526, 25);
            this.listaCondicoes.Name = "listaCondicoes";
            this.listaCondicoes.Size = new Size(489, 113);
            this.listaCondicoes.TabIndex = 1;
            this.listaCondicoes.UseCompatibleStateImageBehavior = false;
            this.listaCondicoes.View = View.Details;
            this.listaCondicoes.DoubleClick += new EventHandler(this.listaCondicoes_DoubleClick);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(523, 9);
            this.label9.Name = "label9";
            this.label9.Size = new Size(70, 13);
            this.label9.TabIndex = 20;
            this.label9.Text = "Condições:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tvTabelas);
            this.groupBox2.Controls.Add(this.tvUniao);
            this.groupBox2.Controls.Add(this.txtUniaoTabelaX);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.btUsarCond);
            this.groupBox2.Controls.Add(this.lbTipo);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtUniaoTabelaY);
            this.groupBox2.Controls.Add(this.lbDescTipo);
            this.groupBox2.Controls.Add(this.txtcondicaoDe);
            this.groupBox2.Controls.Add(this.btUniaoIgual);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.btUnirTabelas);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.btUniaoOk);
            this.groupBox2.Controls.Add(this.tvCamposCondicoes);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.btCondicoesOk);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtCondicaoA);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new Point(15, 60);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(1032, 305);
            this.groupBox2.TabIndex = 27;
            this.groupBox2.TabStop = false;
            // 
            // tvTabelas
            // 
            this.tvTabelas.BackColor = Color.White;
            this.tvTabelas.CheckBoxes = true;
            this.tvTabelas.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tvTabelas.HideSelection = false;
            this.tvTabelas.Location = new Point(10, 32);
            this.tvTabelas.Name = "tvTabelas";
            this.tvTabelas.Size = new Size(294, 252);
            this.tvTabelas.TabIndex = 1;
            this.tvTabelas.AfterCheck += new TreeViewEventHandler(this.tvTabelas_AfterCheck);
            // 
            // tvUniao
            // 
            this.tvUniao.Enabled = false;
            this.tvUniao.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tvUniao.Location = new Point(357, 32);
            this.tvUniao.Name = "tvUniao";
            this.tvUniao.Size = new Size(298, 198);
            this.tvUniao.TabIndex = 4;
            this.tvUniao.AfterCheck += new TreeViewEventHandler(this.tvUniao_AfterCheck);
            this.tvUniao.AfterSelect += new TreeViewEventHandler(this.tvUniao_AfterSelect);
            // 
            // txtUniaoTabelaX
            // 
            this.txtUniaoTabelaX.BackColor = SystemColors.Window;
            this.txtUniaoTabelaX.Enabled = false;
            this.txtUniaoTabelaX.Location = new Point(447, 235);
            this.txtUniaoTabelaX.Name = "txtUniaoTabelaX";
            this.txtUniaoTabelaX.ReadOnly = true;
            this.txtUniaoTabelaX.Size = new Size(208, 20);
            this.txtUniaoTabelaX.TabIndex = 5;
            // 
            // button2
            // 
            this.button2.Location = new Point(664, 131);
            this.button2.Name = "button2";
            this.button2.Size = new Size(41, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "<<";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.btUsarCond_Click);
            // 
            // btUsarCond
            // 
            this.btUsarCond.Location = new Point(664, 102);
            this.btUsarCond.Name = "btUsarCond";
            this.btUsarCond.Size = new Size(41, 23);
            this.btUsarCond.TabIndex = 3;
            this.btUsarCond.Text = ">>";
            this.btUsarCond.UseVisualStyleBackColor = true;
            this.btUsarCond.Click += new EventHandler(this.btUsarCond_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(10, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(192, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Selecione as Tabelas e Campos:";
            // 
            // txtUniaoTabelaY
            // 
            this.txtUniaoTabelaY.BackColor = SystemColors.Window;
            this.txtUniaoTabelaY.Enabled = false;
            this.txtUniaoTabelaY.Location = new Point(447, 261);
            this.txtUniaoTabelaY.Name = "txtUniaoTabelaY";
            this.txtUniaoTabelaY.ReadOnly = true;
            this.txtUniaoTabelaY.Size = new Size(208, 20);
            this.txtUniaoTabelaY.TabIndex = 6;
            // 
            // lbDescTipo
            // 
            this.lbDescTipo.AutoSize = true;
            this.lbDescTipo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbDescTipo.Location = new Point(921, 16);
            this.lbDescTipo.Name = "lbDescTipo";
            this.lbDescTipo.Size = new Size(36, 13);
            this.lbDescTipo.TabIndex = 22;
            this.lbDescTipo.Text = "Tipo:";
            this.lbDescTipo.Visible = false;
            // 
            // txtcondicaoDe
            // 
            this.txtcondicaoDe.Enabled = false;
            this.txtcondicaoDe.Location = new Point(752, 236);
            this.txtcondicaoDe.Name = "txtcondicaoDe";
            this.txtcondicaoDe.Size = new Size(226, 20);
            this.txtcondicaoDe.TabIndex = 8;
            this.txtcondicaoDe.Leave += new EventHandler(this.txtcondicaoDe_Leave);
            // 
            // btUniaoIgual
            // 
            this.btUniaoIgual.Enabled = false;
            this.btUniaoIgual.Location = new Point(661, 234);
            this.btUniaoIgual.Name = "btUniaoIgual";
            this.btUniaoIgual.Size = new Size(41, 23);
            this.btUniaoIgual.TabIndex = 12;
            this.btUniaoIgual.Text = "=";
            this.btUniaoIgual.UseVisualStyleBackColor = true;
            this.btUniaoIgual.Click += new EventHandler(this.btUniaoIgual_Click);
            // 
            // button1
            // 
            this.button1.Location = new Point(310, 131);
            this.button1.Name = "button1";
            this.button1.Size = new Size(41, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "<<";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.btUnirTabelas_Click);
            // 
            // btUnirTabelas
            // 
            this.btUnirTabelas.Location = new Point(310, 102);
            this.btUnirTabelas.Name = "btUnirTabelas";
            this.btUnirTabelas.Size = new Size(41, 23);
            this.btUnirTabelas.TabIndex = 2;
            this.btUnirTabelas.Text = ">>";
            this.btUnirTabelas.UseVisualStyleBackColor = true;
            this.btUnirTabelas.Click += new EventHandler(this.btUnirTabelas_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(713, 239);
            this.label2.Name = "label2";
            this.label2.Size = new Size(27, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "De:";
            // 
            // btUniaoOk
            // 
            this.btUniaoOk.Enabled = false;
            this.btUniaoOk.Location = new Point(661, 261);
            this.btUniaoOk.Name = "btUniaoOk";
            this.btUniaoOk.Size = new Size(41, 23);
            this.btUniaoOk.TabIndex = 13;
            this.btUniaoOk.Text = "OK";
            this.btUniaoOk.UseVisualStyleBackColor = true;
            this.btUniaoOk.Click += new EventHandler(this.btUniaoOk_Click);
            // 
            // tvCamposCondicoes
            // 
            this.tvCamposCondicoes.Enabled = false;
            this.tvCamposCondicoes.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tvCamposCondicoes.Location = new Point(716, 32);
            this.tvCamposCondicoes.Name = "tvCamposCondicoes";
            this.tvCamposCondicoes.Size = new Size(292, 198);
            this.tvCamposCondicoes.TabIndex = 7;
            this.tvCamposCondicoes.AfterSelect += new TreeViewEventHandler(this.tvCamposCondicoes_AfterSelect);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(713, 265);
            this.label5.Name = "label5";
            this.label5.Size = new Size(19, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "A:";
            // 
            // btCondicoesOk
            // 
            this.btCondicoesOk.Location = new Point(983, 249);
            this.btCondicoesOk.Name = "btCondicoesOk";
            this.btCondicoesOk.Size = new Size(32, 23);
            this.btCondicoesOk.TabIndex = 10;
            this.btCondicoesOk.Text = "OK";
            this.btCondicoesOk.UseVisualStyleBackColor = true;
            this.btCondicoesOk.Click += new EventHandler(this.btCondicoesOk_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(354, 239);
            this.label3.Name = "label3";
            this.label3.Size = new Size(87, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Campo Tab X:";
            // 
            // txtCondicaoA
            // 
            this.txtCondicaoA.Enabled = false;
            this.txtCondicaoA.Location = new Point(752, 262);
            this.txtCondicaoA.Name = "txtCondicaoA";
            this.txtCondicaoA.Size = new Size(226, 20);
            this.txtCondicaoA.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(354, 16);
            this.label6.Name = "label6";
            this.label6.Size = new Size(111, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "União de Tabelas:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(354, 265);
            this.label4.Name = "label4";
            this.label4.Size = new Size(87, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Campo Tab Y:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(713, 16);
            this.label7.Name = "label7";
            this.label7.Size = new Size(70, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Condições:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new Point(25, 556);
            this.label10.Name = "label10";
            this.label10.Size = new Size(151, 13);
            this.label10.TabIndex = 22;
            this.label10.Text = "Quantidade de Registros:";
            // 
            // btGerarCodigo
            // 
            this.btGerarCodigo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btGerarCodigo.Location = new Point(957, 546);
            this.btGerarCodigo.Name = "btGerarCodigo";
            this.btGerarCodigo.Size = new Size(119, 23);
            this.btGerarCodigo.TabIndex = 25;
            this.btGerarCodigo.Text = "Gerar Código SQL";
            this.btGerarCodigo.UseVisualStyleBackColor = true;
            this.btGerarCodigo.Click += new EventHandler(this.btGerarCodigo_Click);
            // 
            // FormBuscaDinamica
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1089, 577);
            this.Controls.Add(this.rbTodos);
            this.Controls.Add(this.txtNum);
            this.Controls.Add(this.rbNum);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btGerarCodigo);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormBuscaDinamica";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Busca Dinâmica";
            this.Load += new EventHandler(this.FormBuscaDinamica_Load);
            this.KeyDown += new KeyEventHandler(this.FormBuscaDinamica_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
