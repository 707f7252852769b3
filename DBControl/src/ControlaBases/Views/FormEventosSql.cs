/*
 * Runs a SQL Server query window for one database. On load it fills a tree with each table and its
 * columns, read from INFORMATION_SCHEMA. It then runs SQL taken from the editor, from the editor's
 * selection, or built from a double-clicked tree node. Text is split on ';': SELECT text fills
 * result forms embedded and stacked in the result area, and other statements report rows affected
 * on the messages tab. Every query goes through getBuscaDinamicaBancos or executaSql with the
 * connection Persist gives for nomeBanco, which must be set before Load; closing the form disposes
 * and removes the matching entry in Persist.listaConn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ControlaBases.Classes;

namespace ControlaBases.Views
{
    public class FormEventosSql : Form
    {
        /// <summary>
        /// Database name passed to every query and used on close to find the connection entry to
        /// drop; it must be assigned before the form loads, since Load shows it and builds the tree
        /// from it.
        /// </summary>
        public string nomeBanco;
        private IContainer components;
        private ImageList ilImagens;
        private ToolStripMenuItem btExecutar;
        private TreeView trwEsquena;
        private GroupBox groupBox1;
        private Panel panel1;
        private Label label1;
        private TextBox txtFiltro;
        private CheckBox cbFiltroTabelas;
        private Panel panel2;
        private Button btFiltrarTabela;
        private CheckBox cbFintroCampos;
        private ContextMenuStrip contextMenuStrip1;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer1;
        private GroupBox gbAreaResultado;
        private TabControl tcSql;
        private TabPage tpSql;
        public RichTextBox txtSql;
        private TabPage tbMensagens;
        private RichTextBox txtMensagens;
        private ToolStripMenuItem btAbrirSql;
        private ToolStripMenuItem btSalvarSql;
        public ToolStripMenuItem lbBanco;
        private MenuStrip menuStrip1;
        private OpenFileDialog ofBuscaBanco;
        private ProgressBar pbCarregando;
        private ToolStripMenuItem btBuscaEstatica;
        private ToolStripMenuItem btBuscaDinamica;
        private Label lbCE;
        /// <summary>
        /// Result forms currently embedded in gbAreaResultado; each run closes them and starts a
        /// new list, and ajustaFormularios re-lays them out on resize.
        /// </summary>
        List<formsEscravos> listaForms = new List<formsEscravos>();

        public FormEventosSql()
        {
            this.InitializeComponent();
        }

        private void FormEventosSql_Load(object sender, EventArgs e)
        {
            // Load is the first point where nomeBanco is available, so the label and the
            // unfiltered tree are built here rather than in the constructor.
            this.lbBanco.Text = "Banco: " + this.nomeBanco;
            this.alimentaEsquema("");
        }

        public void alimentaEsquema(string filtro)
        {
            try
            {
                this.trwEsquena.Nodes.Clear();
                // Single quotes are doubled because the filter is pasted into SQL literals; for
                // example, o'x becomes o''x.
                string filtroSeguro = (filtro ?? "").Replace("'", "''");
                // The WHERE clause depends on the two check boxes. With both checked and filter
                // "cli", it reads Table_Name LIKE '%cli%' OR column_name LIKE '%cli%'. With only
                // Tabelas checked, the column test becomes LIKE '%%' joined by AND, which filters
                // by table name alone. With neither checked, every table matches. GROUP BY keeps
                // one row per table.
                using (DataTable tabelas = FormEventosSql.getBuscaDinamicaBancos("SELECT Table_Name FROM INFORMATION_SCHEMA.Columns WHERE (Table_Name LIKE '%" + (this.cbFiltroTabelas.Checked ? filtroSeguro : "") + "%' " + ((this.cbFiltroTabelas.Checked && this.cbFintroCampos.Checked) ? "OR" : "AND") + " column_name LIKE '%" + (this.cbFintroCampos.Checked ? filtroSeguro : "") + "%') GROUP BY Table_Name Order By Table_name", this.nomeBanco))
                {
                    this.pbCarregando.Visible = true;
                    this.lbCE.Visible = true;
                    this.pbCarregando.Value = 0;
                    // The bar's maximum is the table count, so the Value++ below reaches exactly
                    // Maximum after the last table.
                    this.pbCarregando.Maximum = tabelas.Rows.Count;
                    this.pbCarregando.Width = this.trwEsquena.Width - 35;
                    this.lbCE.Width = this.trwEsquena.Width - 35;
                    // Refresh paints the label at once, because the loop below runs on the UI
                    // thread and would otherwise hold off painting.
                    this.lbCE.Refresh();
                    foreach (DataRow row in tabelas.Rows)
                    {
                        TreeNode noTabela = new TreeNode();
                        noTabela.Text = row["Table_Name"].ToString();
                        noTabela.ImageIndex = 0;
                        // A second query runs for each table to list its columns; the table name
                        // is quote-doubled again because it is pasted into a literal.
                        foreach (DataRow row2 in FormEventosSql.getBuscaDinamicaBancos("SELECT Column_Name, Data_Type, Character_Maximum_length FROM INFORMATION_SCHEMA.Columns WHERE Table_name = '" + noTabela.Text.Replace("'", "''") + "' ORDER BY column_name", this.nomeBanco).Rows)
                        {
                            // Column nodes read like "Name (varchar(50))". For a type with no
                            // maximum length, the DBNull prints as empty, giving "Id (int())".
                            // Image 1 marks columns and image 0 marks tables.
                            noTabela.Nodes.Add(row2["Column_Name"].ToString() + " (" + row2["Data_Type"].ToString() + "(" + row2["Character_Maximum_length"].ToString() + "))").ImageIndex = 1;
                        }
                        this.trwEsquena.Nodes.Add(noTabela);
                        this.pbCarregando.Value++;
                    }
                }
                this.pbCarregando.Visible = false;
                this.lbCE.Visible = false;
            }
            catch (Exception ex)
            {
                Alert.Erro("Local: " + ex.Source + "\nErro:" + ex.Message);
            }
        }

        /// <summary>
        /// Loads every row of the reader's first result into a DataTable before returning, and
        /// closes the reader.
        /// </summary>
        public static DataTable getBuscaDinamicaBancos(string sql, string banco)
        {
            DataTable dataTable = new DataTable();
            // Exceptions from the connection or the query are not caught here; alimentaEsquema and
            // eventoBtExecutar catch them and show the message.
            using (SqlCommand sqlCommand = new SqlCommand(sql, Persist.ConnBasesDinamica(banco)))
            {
                using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                    dataTable.Load(dataReader);
            }
            return dataTable;
        }

        public int executaSql(string sql, string banco)
        {
            try
            {
                using (SqlCommand sqlCommand = new SqlCommand(sql, Persist.ConnBasesDinamica(banco)))
                {
                    // CommandTimeout is counted in seconds.
                    sqlCommand.CommandTimeout = 300000;
                    return sqlCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept; eventoBtExecutar writes ex2.Message to the messages
                // tab.
                throw new Exception(ex.Message);
            }
        }

        private void trwEsquena_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Copies the node's own image to the selected-image slot, so a selected column keeps
            // the column icon instead of the default image 0.
            this.trwEsquena.SelectedImageIndex = this.trwEsquena.SelectedNode.ImageIndex;
        }

        private void FormEventosSql_KeyDown(object sender, KeyEventArgs e)
        {
            // The form receives keys before its controls because KeyPreview is set in
            // InitializeComponent, so F5 works from the editor.
            if (e.KeyCode == Keys.F5)
            {
                this.eventoBtExecutar("");
            }
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
            {
                // Space and Return pass the editor to AlimentaObjetos.eventoAlterarCores while
                // typing.
                AlimentaObjetos.eventoAlterarCores(this.txtSql);
            }
        }

        private void btExecutar_Click(object sender, EventArgs e)
        {
            this.eventoBtExecutar("");
        }

        public void eventoBtExecutar(string sqlParam)
        {
            try
            {
                // sqlParam takes priority over the editor. With an empty sqlParam, selected text
                // is run if any, otherwise the whole editor.
                if (this.txtSql.Text != "" || sqlParam != "")
                {
                    // Result forms from the previous run are closed before the list is replaced,
                    // so they do not pile up in the result area.
                    for (int i = 0; i < this.listaForms.Count; i++)
                    {
                        this.listaForms[i].form.Close();
                    }
                    this.listaForms = new List<formsEscravos>();
                    string textoSql = "";
                    if (sqlParam == "")
                    {
                        if (this.txtSql.SelectedText != "")
                        {
                            textoSql = this.txtSql.SelectedText;
                        }
                        else
                        {
                            textoSql = this.txtSql.Text;
                        }
                    }
                    else
                    {
                        textoSql = sqlParam;
                    }
                    string[] comandos = textoSql.Split(new char[]
                    {
                        ';'
                    });
                    // quantidadeComandos counts the non-blank pieces and sets each grid's
                    // height. For "select 1; select 2;" there are 3 pieces and
                    // quantidadeComandos is 2.
                    int quantidadeComandos = comandos.Length;
                    for (int j = 0; j < comandos.Length; j++)
                    {
                        string comando = comandos[j];
                        if (comando.Trim() == "")
                        {
                            quantidadeComandos--;
                        }
                    }
                    int vaziosPulados = 0;
                    this.txtMensagens.Text = "";
                    this.txtMensagens.ForeColor = Color.Black;
                    // Newlines are removed before the SELECT test, and ToUpper on both sides makes
                    // the test case-insensitive ("SeLeCt" matches). Leading spaces are not
                    // removed, so " select" takes the ExecuteNonQuery path.
                    string textoSemQuebras = textoSql.Replace("\n", "");
                    for (int k = 0; k < comandos.Length; k++)
                    {
                        if (textoSemQuebras.Length >= 6 && textoSemQuebras.Substring(0, 6).ToUpper() == "select".ToUpper())
                        {
                            try
                            {
                                string comando = comandos[k];
                                if (comando.Trim() != "")
                                {
                                    // vaziosPulados counts the empty pieces skipped so far, so
                                    // grids stack with no gaps. With an area 537 high and
                                    // quantidadeComandos 2, each grid gets 268 and the second
                                    // starts at 268.
                                    int topo = this.gbAreaResultado.Size.Height / quantidadeComandos * (k - vaziosPulados);
                                    // Newlines inside the piece become spaces before it is sent.
                                    using (DataTable resultado = FormEventosSql.getBuscaDinamicaBancos(comandos[k].Replace("\n", " "), this.nomeBanco))
                                    {
                                        FormResultadoSql formResultadoSql = new FormResultadoSql();
                                        formResultadoSql.listaResultadoBusca.DataSource = resultado;
                                        formResultadoSql.listaResultadoBusca.Refresh();
                                        formResultadoSql.Height = this.gbAreaResultado.Size.Height / quantidadeComandos;
                                        formResultadoSql.Width = this.gbAreaResultado.Size.Width;
                                        formResultadoSql.Top = topo;
                                        formResultadoSql.lbLinhas.Text = "Linhas: " + resultado.Rows.Count.ToString();
                                        // A form must stop being top-level before it can be added
                                        // to another control's Controls; Controls.Add throws for a
                                        // top-level form.
                                        formResultadoSql.TopLevel = false;
                                        this.gbAreaResultado.Controls.Add(formResultadoSql);
                                        formResultadoSql.Show();
                                        this.listaForms.Add(new formsEscravos
                                        {
                                            form = formResultadoSql
                                        });
                                        // DoEvents lets each grid paint before the next piece is
                                        // queried, so results show one by one.
                                        Application.DoEvents();
                                        this.Refresh();
                                        // continue skips the ExecuteNonQuery block below, which is
                                        // reached only when the text did not start with select.
                                        continue;
                                    }
                                }
                                // Blank pieces land here, so the next grid's top uses one fewer
                                // slot.
                                vaziosPulados++;
                                continue;
                            }
                            catch (Exception ex)
                            {
                                // Any open form named FormProgresso is closed so the error is not
                                // hidden behind it.
                                for (int l = 0; l < Application.OpenForms.Count; l++)
                                {
                                    if (Application.OpenForms[l].Name == "FormProgresso")
                                    {
                                        Application.OpenForms[l].Close();
                                    }
                                }
                                this.tcSql.SelectedTab = this.tbMensagens;
                                this.txtMensagens.Text = this.txtMensagens.Text + ex.Message + "\n";
                                if (ex.Message.Contains("Incorrect syntax near"))
                                {
                                    // A syntax error in a SELECT run adds a hint to end each
                                    // select command with ";".
                                    this.txtMensagens.Text = this.txtMensagens.Text + "\n\r" + "Informe \";\" no final de cada comando de seleção!";
                                }
                                this.txtMensagens.ForeColor = Color.Red;
                                continue;
                            }
                        }
                        try
                        {
                            string comando = comandos[k];
                            if (comando != "")
                            {
                                // Each non-empty piece runs as its own command, and every result
                                // or error is added as a separate line on the messages tab.
                                int linhasAfetadas = this.executaSql(comandos[k], this.nomeBanco);
                                this.tcSql.SelectedTab = this.tbMensagens;
                                this.txtMensagens.Text = this.txtMensagens.Text + "Executado com Sucesso! " + linhasAfetadas.ToString() + " Linhas Afetadas \n";
                                this.txtMensagens.ForeColor = Color.Blue;
                            }
                        }
                        catch (Exception ex2)
                        {
                            this.tcSql.SelectedTab = this.tbMensagens;
                            this.txtMensagens.Text = this.txtMensagens.Text + ex2.Message + "\n";
                            this.txtMensagens.ForeColor = Color.Red;
                        }
                    }
                }
                // The editor is recolored after each run, whether it ran the editor's text or a
                // passed sqlParam.
                AlimentaObjetos.eventoAlterarCores(this.txtSql);
            }
            catch (Exception ex3)
            {
                for (int m = 0; m < Application.OpenForms.Count; m++)
                {
                    if (Application.OpenForms[m].Name == "FormProgresso")
                    {
                        Application.OpenForms[m].Close();
                    }
                }
                this.tcSql.SelectedTab = this.tbMensagens;
                this.txtMensagens.Text = this.txtMensagens.Text + ex3.Message + "\n";
                this.txtMensagens.ForeColor = Color.Red;
            }
        }

        private void FormEventosSql_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the first entry whose banco matches is disposed and removed. The break is
            // needed because removing from the list during foreach would make the next step of the
            // loop throw.
            foreach (Conexoes conexoes in Persist.listaConn)
            {
                if (conexoes.banco == this.nomeBanco)
                {
                    conexoes.conn.Dispose();
                    Persist.listaConn.Remove(conexoes);
                    break;
                }
            }
        }

        private void trwEsquena_DoubleClick(object sender, EventArgs e)
        {
            if (this.trwEsquena.SelectedNode == null)
            {
                return;
            }
            // A node without a parent is a table, so the whole table is selected.
            if (this.trwEsquena.SelectedNode.Parent == null)
            {
                this.eventoBtExecutar("Select * From " + this.trwEsquena.SelectedNode.Text);
                return;
            }
            // The column name is the text before the first '('. For "Id (int())" this gives "Id "
            // with a trailing space, which SQL ignores in "Select Id  From T".
            string nomeColuna = this.trwEsquena.SelectedNode.Text.Split(new char[]
            {
                '('
            })[0];
            this.eventoBtExecutar(string.Concat(new string[]
            {
                "Select ",
                nomeColuna,
                " From ",
                this.trwEsquena.SelectedNode.Parent.Text
            }));
        }

        private void btFiltrarTabela_Click(object sender, EventArgs e)
        {
            this.alimentaEsquema(this.txtFiltro.Text);
        }

        private void txtFiltro_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return only moves focus to the filter button and does not run the filter; the
                // filter runs when that button is clicked.
                this.btFiltrarTabela.Focus();
            }
        }

        private bool salvaSql()
        {
            bool result;
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Arquivo SQL|*.sql";
                saveFileDialog.Title = "Salvar SQL";
                saveFileDialog.FileName = "SQL1";
                // The dialog's result is not checked. A file is written only when the name has
                // changed from the default "SQL1"; otherwise false is returned and nothing is
                // saved.
                saveFileDialog.ShowDialog();
                if (saveFileDialog.FileName != "SQL1")
                {
                    using (FileStream fileStream = (FileStream)saveFileDialog.OpenFile())
                    {
                        this.txtSql.SaveFile(fileStream, RichTextBoxStreamType.PlainText);
                        // Turning the button off marks the text as saved. FormClosing reads this
                        // flag to decide whether to ask again.
                        this.btSalvarSql.Enabled = false;
                        fileStream.Close();
                        result = true;
                        return result;
                    }
                }
                result = false;
            }
            return result;
        }

        private void abreSql()
        {
            // The save result is ignored, so declining or cancelling the save still goes on to the
            // open dialog.
            if (this.txtSql.Text != "" && Alert.Questao("Deseja Salvar o SQL atual?"))
            {
                this.salvaSql();
            }
            this.ofBuscaBanco.Filter = "Arquivos SQL (*.sql)|*.sql|Todos (*.*)|*.*";
            if (this.ofBuscaBanco.ShowDialog() == DialogResult.OK)
            {
                StreamReader streamReader = new StreamReader(this.ofBuscaBanco.FileName ?? "", Encoding.Default);
                string linha = "";
                this.txtSql.Text = "";
                while ((linha = streamReader.ReadLine()) != null)
                {
                    // Lines are joined with "\r", the line break RichTextBox uses. The file is
                    // decoded with Encoding.Default.
                    this.txtSql.Text = this.txtSql.Text + linha + "\r";
                }
                AlimentaObjetos.eventoAlterarCores(this.txtSql);
                streamReader.Dispose();
            }
        }

        private void btSalvarSql_Click(object sender, EventArgs e)
        {
            this.salvaSql();
        }

        private void btAbrirSql_Click(object sender, EventArgs e)
        {
            this.abreSql();
        }

        private void txtSql_TextChanged(object sender, EventArgs e)
        {
            // Text made only of newlines and spaces counts as empty and keeps Save off; tabs still
            // count as content.
            if (this.txtSql.Text.Replace("\n", "").Replace(" ", "") != "")
            {
                this.btSalvarSql.Enabled = true;
                return;
            }
            this.btSalvarSql.Enabled = false;
        }

        private void ajustaFormularios()
        {
            for (int i = 0; i < this.listaForms.Count; i++)
            {
                // Slots are divided by the number of forms actually shown. For a height of 537 and
                // 3 forms, each gets 179, at tops 0, 179 and 358. Pieces that failed during the
                // run are not counted, so the stack closes up.
                this.listaForms[i].form.Top = this.gbAreaResultado.Size.Height / this.listaForms.Count * i;
                this.listaForms[i].form.Height = this.gbAreaResultado.Size.Height / this.listaForms.Count;
                this.listaForms[i].form.Width = this.gbAreaResultado.Size.Width;
            }
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            this.ajustaFormularios();
        }

        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            this.ajustaFormularios();
        }

        private void FormEventosSql_Resize(object sender, EventArgs e)
        {
            this.ajustaFormularios();
        }

        private void btBuscaEstatica_Click(object sender, EventArgs e)
        {
            try
            {
                FormBuscaEstatica formBuscaEstatica = new FormBuscaEstatica();
                formBuscaEstatica.banco = this.nomeBanco;
                // The dialog gets the database name and a reference to this form before it opens,
                // through AlimentaObjetos.ShowDialog.
                formBuscaEstatica.form = this;
                formBuscaEstatica.txtBusca.Focus();
                AlimentaObjetos.ShowDialog(formBuscaEstatica);
            }
            catch (Exception ex)
            {
                Alert.Erro("Local: " + ex.Source + "\nErro:" + ex.Message);
            }
        }

        private void btBuscaDinamica_Click(object sender, EventArgs e)
        {
            try
            {
                FormBuscaDinamica formBuscaDinamica = new FormBuscaDinamica();
                formBuscaDinamica.banco = this.nomeBanco;
                formBuscaDinamica.form = this;
                AlimentaObjetos.ShowDialog(formBuscaDinamica);
            }
            catch (Exception ex)
            {
                Alert.Erro("Local: " + ex.Source + "\nErro:" + ex.Message);
            }
        }

        private void FormEventosSql_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled only when there are unsaved edits, the user agrees to save, and
            // salvaSql returns false. Answering no closes without saving.
            if (this.btSalvarSql.Enabled && Alert.Questao("Deseja Salvar o SQL?") && !this.salvaSql())
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the schema tree on the left of splitContainer2. The right side holds
        /// splitContainer1, split horizontally into the result area above and the SQL and message
        /// tabs below. KeyPreview is turned on so F5 reaches FormEventosSql_KeyDown, and Save
        /// starts disabled until text is typed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormEventosSql));
            this.ilImagens = new ImageList(this.components);
            this.btExecutar = new ToolStripMenuItem();
            this.trwEsquena = new TreeView();
            this.groupBox1 = new GroupBox();
            this.pbCarregando = new ProgressBar();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.txtFiltro = new TextBox();
            this.cbFiltroTabelas = new CheckBox();
            this.panel2 = new Panel();
            this.btFiltrarTabela = new Button();
            this.cbFintroCampos = new CheckBox();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.splitContainer2 = new SplitContainer();
            this.splitContainer1 = new SplitContainer();
            this.gbAreaResultado = new GroupBox();
            this.tcSql = new TabControl();
            this.tpSql = new TabPage();
            this.txtSql = new RichTextBox();
            this.tbMensagens = new TabPage();
            this.txtMensagens = new RichTextBox();
            this.btAbrirSql = new ToolStripMenuItem();
            this.btSalvarSql = new ToolStripMenuItem();
            this.lbBanco = new ToolStripMenuItem();
            this.menuStrip1 = new MenuStrip();
            this.ofBuscaBanco = new OpenFileDialog();
            this.btBuscaEstatica = new ToolStripMenuItem();
            this.btBuscaDinamica = new ToolStripMenuItem();
            this.lbCE = new Label();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.splitContainer2).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tcSql.SuspendLayout();
            this.tpSql.SuspendLayout();
            this.tbMensagens.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilImagens
            // 
            this.ilImagens.ImageStream = (ImageListStreamer)resources.GetObject("ilImagens.ImageStream");
            this.ilImagens.TransparentColor = Color.Transparent;
            this.ilImagens.Images.SetKeyName(0, "1386094174_application_view_columns.png");
            this.ilImagens.Images.SetKeyName(1, "1386094089_table_select_column.png");
            this.ilImagens.Images.SetKeyName(2, "1386093859_table.png");
            // 
            // btExecutar
            // 
            this.btExecutar.Image = (Image)resources.GetObject("btExecutar.Image");
            this.btExecutar.Name = "btExecutar";
            this.btExecutar.Size = new Size(102, 20);
            this.btExecutar.Text = "Executar (F5)";
            this.btExecutar.Click += new EventHandler(this.btExecutar_Click);
            // 
            // trwEsquena
            // 
            this.trwEsquena.BorderStyle = BorderStyle.FixedSingle;
            this.trwEsquena.Dock = DockStyle.Fill;
            this.trwEsquena.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.trwEsquena.ImageIndex = 0;
            this.trwEsquena.ImageList = this.ilImagens;
            this.trwEsquena.Location = new Point(3, 16);
            this.trwEsquena.Name = "trwEsquena";
            this.trwEsquena.SelectedImageIndex = 0;
            this.trwEsquena.ShowNodeToolTips = true;
            this.trwEsquena.Size = new Size(288, 654);
            this.trwEsquena.TabIndex = 0;
            this.trwEsquena.AfterSelect += new TreeViewEventHandler(this.trwEsquena_AfterSelect);
            this.trwEsquena.DoubleClick += new EventHandler(this.trwEsquena_DoubleClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbCE);
            this.groupBox1.Controls.Add(this.pbCarregando);
            this.groupBox1.Controls.Add(this.trwEsquena);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(294, 712);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tabelas / Campos:";
            // 
            // pbCarregando
            // 
            this.pbCarregando.Location = new Point(10, 322);
            this.pbCarregando.Name = "pbCarregando";
            this.pbCarregando.Size = new Size(226, 27);
            this.pbCarregando.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtFiltro);
            this.panel1.Controls.Add(this.cbFiltroTabelas);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.cbFintroCampos);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(3, 670);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(288, 39);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(43, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Filtrar:";
            // 
            // txtFiltro
            // 
            this.txtFiltro.Dock = DockStyle.Bottom;
            this.txtFiltro.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtFiltro.Location = new Point(0, 19);
            this.txtFiltro.Name = "txtFiltro";
            this.txtFiltro.Size = new Size(261, 20);
            this.txtFiltro.TabIndex = 0;
            this.txtFiltro.KeyDown += new KeyEventHandler(this.txtFiltro_KeyDown);
            // 
            // cbFiltroTabelas
            // 
            this.cbFiltroTabelas.AutoSize = true;
            this.cbFiltroTabelas.BackColor = Color.Transparent;
            this.cbFiltroTabelas.Checked = true;
            this.cbFiltroTabelas.CheckState = CheckState.Checked;
            this.cbFiltroTabelas.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cbFiltroTabelas.Location = new Point(44, 2);
            this.cbFiltroTabelas.Name = "cbFiltroTabelas";
            this.cbFiltroTabelas.Size = new Size(64, 17);
            this.cbFiltroTabelas.TabIndex = 2;
            this.cbFiltroTabelas.Text = "Tabelas";
            this.cbFiltroTabelas.UseVisualStyleBackColor = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btFiltrarTabela);
            this.panel2.Dock = DockStyle.Right;
            this.panel2.Location = new Point(261, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(27, 39);
            this.panel2.TabIndex = 1;
            // 
            // btFiltrarTabela
            // 
            this.btFiltrarTabela.Dock = DockStyle.Bottom;
            this.btFiltrarTabela.Image = (Image)resources.GetObject("btFiltrarTabela.Image");
            this.btFiltrarTabela.Location = new Point(0, 16);
            this.btFiltrarTabela.Name = "btFiltrarTabela";
            this.btFiltrarTabela.Size = new Size(27, 23);
            this.btFiltrarTabela.TabIndex = 2;
            this.btFiltrarTabela.UseVisualStyleBackColor = true;
            this.btFiltrarTabela.Click += new EventHandler(this.btFiltrarTabela_Click);
            // 
            // cbFintroCampos
            // 
            this.cbFintroCampos.AutoSize = true;
            this.cbFintroCampos.BackColor = Color.Transparent;
            this.cbFintroCampos.Checked = true;
            this.cbFintroCampos.CheckState = CheckState.Checked;
            this.cbFintroCampos.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cbFintroCampos.Location = new Point(112, 2);
            this.cbFintroCampos.Name = "cbFintroCampos";
            this.cbFintroCampos.Size = new Size(64, 17);
            this.cbFintroCampos.TabIndex = 3;
            this.cbFintroCampos.Text = "Campos";
            this.cbFintroCampos.UseVisualStyleBackColor = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(61, 4);
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = BorderStyle.Fixed3D;
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 24);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.Size = new Size(1341, 716);
            this.splitContainer2.SplitterDistance = 298;
            this.splitContainer2.TabIndex = 11;
            this.splitContainer2.SplitterMoved += new SplitterEventHandler(this.splitContainer2_SplitterMoved);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = BorderStyle.Fixed3D;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.gbAreaResultado);
            this.splitContainer1.Panel2.Controls.Add(this.tcSql);
            this.splitContainer1.Size = new Size(1039, 716);
            this.splitContainer1.SplitterDistance = 541;
            this.splitContainer1.TabIndex = 8;
            this.splitContainer1.SplitterMoved += new SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // gbAreaResultado
            // 
            this.gbAreaResultado.BackColor = Color.WhiteSmoke;
            this.gbAreaResultado.Dock = DockStyle.Fill;
            this.gbAreaResultado.Location = new Point(0, 0);
            this.gbAreaResultado.Name = "gbAreaResultado";
            this.gbAreaResultado.Size = new Size(1035, 537);
            this.gbAreaResultado.TabIndex = 0;
            this.gbAreaResultado.TabStop = false;
            // 
            // tcSql
            // 
            this.tcSql.Controls.Add(this.tpSql);
            this.tcSql.Controls.Add(this.tbMensagens);
            this.tcSql.Dock = DockStyle.Fill;
            this.tcSql.Location = new Point(0, 0);
            this.tcSql.Margin = new Padding(0);
            this.tcSql.Name = "tcSql";
            this.tcSql.SelectedIndex = 0;
            this.tcSql.Size = new Size(1035, 167);
            this.tcSql.TabIndex = 5;
            // 
            // tpSql
            // 
            this.tpSql.Controls.Add(this.txtSql);
            this.tpSql.Location = new Point(4, 22);
            this.tpSql.Name = "tpSql";
            this.tpSql.Padding = new Padding(3);
            this.tpSql.Size = new Size(1027, 141);
            this.tpSql.TabIndex = 0;
            this.tpSql.Text = "SQL";
            this.tpSql.UseVisualStyleBackColor = true;
            // 
            // txtSql
            // 
            this.txtSql.Dock = DockStyle.Fill;
            this.txtSql.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtSql.ForeColor = Color.Green;
            this.txtSql.Location = new Point(3, 3);
            this.txtSql.Margin = new Padding(0);
            this.txtSql.Name = "txtSql";
            this.txtSql.Size = new Size(1021, 135);
            this.txtSql.TabIndex = 3;
            this.txtSql.Text = "";
            this.txtSql.TextChanged += new EventHandler(this.txtSql_TextChanged);
            // 
            // tbMensagens
            // 
            this.tbMensagens.Controls.Add(this.txtMensagens);
            this.tbMensagens.Location = new Point(4, 22);
            this.tbMensagens.Name = "tbMensagens";
            this.tbMensagens.Padding = new Padding(3);
            this.tbMensagens.Size = new Size(1027, 141);
            this.tbMensagens.TabIndex = 1;
            this.tbMensagens.Text = "Mensagens";
            this.tbMensagens.UseVisualStyleBackColor = true;
            // 
            // txtMensagens
            // 
            this.txtMensagens.BorderStyle = BorderStyle.FixedSingle;
            this.txtMensagens.Dock = DockStyle.Fill;
            this.txtMensagens.Location = new Point(3, 3);
            this.txtMensagens.Name = "txtMensagens";
            this.txtMensagens.ReadOnly = true;
            this.txtMensagens.Size = new Size(1021, 135);
            this.txtMensagens.TabIndex = 0;
            this.txtMensagens.Text = "";
            // 
            // btAbrirSql
            // 
            this.btAbrirSql.Image = (Image)resources.GetObject("btAbrirSql.Image");
            this.btAbrirSql.Name = "btAbrirSql";
            this.btAbrirSql.Size = new Size(85, 20);
            this.btAbrirSql.Text = "Abrir SQL";
            this.btAbrirSql.Click += new EventHandler(this.btAbrirSql_Click);
            // 
            // btSalvarSql
            // 
            this.btSalvarSql.Enabled = false;
            this.btSalvarSql.Image = (Image)resources.GetObject("btSalvarSql.Image");
            this.btSalvarSql.Name = "btSalvarSql";
            this.btSalvarSql.Size = new Size(90, 20);
            this.btSalvarSql.Text = "Salvar SQL";
            this.btSalvarSql.Click += new EventHandler(this.btSalvarSql_Click);
            // 
            // lbBanco
            // 
            this.lbBanco.Image = (Image)resources.GetObject("lbBanco.Image");
            this.lbBanco.Name = "lbBanco";
            this.lbBanco.Size = new Size(38, 20);
            this.lbBanco.Text = ".";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = Color.White;
            this.menuStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.btExecutar,
                this.lbBanco,
                this.btSalvarSql,
                this.btAbrirSql,
                this.btBuscaEstatica,
                this.btBuscaDinamica
            });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(1341, 24);
            this.menuStrip1.TabIndex = 10;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ofBuscaBanco
            // 
            this.ofBuscaBanco.FileName = "openFileDialog1";
            // 
            // btBuscaEstatica
            // 
            this.btBuscaEstatica.Image = (Image)resources.GetObject("btBuscaEstatica.Image");
            this.btBuscaEstatica.Name = "btBuscaEstatica";
            this.btBuscaEstatica.Size = new Size(109, 20);
            this.btBuscaEstatica.Text = "Busca Estática";
            this.btBuscaEstatica.Click += new EventHandler(this.btBuscaEstatica_Click);
            // 
            // btBuscaDinamica
            // 
            this.btBuscaDinamica.Image = (Image)resources.GetObject("btBuscaDinamica.Image");
            this.btBuscaDinamica.Name = "btBuscaDinamica";
            this.btBuscaDinamica.Size = new Size(119, 20);
            this.btBuscaDinamica.Text = "Busca Dinâmica";
            this.btBuscaDinamica.Click += new EventHandler(this.btBuscaDinamica_Click);
            // 
            // lbCE
            // 
            this.lbCE.BackColor = Color.White;
            this.lbCE.Cursor = Cursors.Default;
            this.lbCE.Location = new Point(10, 306);
            this.lbCE.Name = "lbCE";
            this.lbCE.Size = new Size(205, 13);
            this.lbCE.TabIndex = 3;
            this.lbCE.Text = "Carregando Esquema";
            this.lbCE.TextAlign = ContentAlignment.TopCenter;
            // 
            // FormEventosSql
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1341, 740);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.menuStrip1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Name = "FormEventosSql";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Instruções SQL SERVER";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.FormEventosSql_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.FormEventosSql_FormClosed);
            this.Load += new EventHandler(this.FormEventosSql_Load);
            this.KeyDown += new KeyEventHandler(this.FormEventosSql_KeyDown);
            this.Resize += new EventHandler(this.FormEventosSql_Resize);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer2).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tcSql.ResumeLayout(false);
            this.tpSql.ResumeLayout(false);
            this.tbMensagens.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
