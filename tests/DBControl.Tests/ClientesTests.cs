/*
 * Drives the screens that work inside a client database, all on the sample database Service or a
 * fresh copy of it: the SQL editor FormEventosSql, the query builder FormBuscaDinamica it opens,
 * the FormAnaliseBase analysis and the FormResetBases service reset. Private controls and handlers
 * are reached through Privado, and the message boxes shown are checked through the captions
 * collected by Mensagens. Results are read either from the editor's grids or directly with SQL on
 * the master connection through Valores. The service reset tests share Persist.connOutraBase, so
 * whether it is open depends on what ran before; one test checks that a new reset starts with it
 * closed.
 */
using ControlaBases.Classes;
using ControlaBases.Views;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DBControl.Tests
{
    /// <summary>
    /// The screens that work inside a client database, on the stand-in's sample database Service:
    /// the SQL editor, the query builder, the database analysis and the service reset.
    /// </summary>
    public class ClientesTests
    {
        /// <summary>
        /// Database name used by the editor, the analysis and the reset tests, and as the untouched
        /// source in the reset test.
        /// </summary>
        private const string Banco = "Service";

        // The editor as UCBasesGenericas.BtnInstrucaoSQL_Click opens it.
        private static FormEventosSql AbrirEditor()
        {
            // Both nomeBanco and the window title are set as the generic bases screen sets them.
            var editor = new FormEventosSql { nomeBanco = Banco, Text = "Instruções SQL Server - BASE: " + Banco };
            editor.Show();
            return editor;
        }

        /// <summary>
        /// Each result set the editor displays is a FormResultadoSql inside gbAreaResultado, so the
        /// count of these controls is the count of shown results.
        /// </summary>
        private static FormResultadoSql[] Grades(FormEventosSql editor) =>
            Privado.Campo<GroupBox>(editor, "gbAreaResultado").Controls.OfType<FormResultadoSql>().ToArray();

        /// <summary>
        /// The editor's message box text, where a run reports affected rows.
        /// </summary>
        private static string Mensagem(FormEventosSql editor) => Privado.Campo<RichTextBox>(editor, "txtMensagens").Text;

        // Runs passos in the query builder that the editor's button opens, once its tables are
        // listed; returns what failed there (the builder is then closed).
        private static Exception BuscaDinamica(FormEventosSql editor, Action<FormBuscaDinamica> passos)
        {
            // Set inside the callback, so a failure in the builder reaches the test instead of
            // being lost.
            Exception falha = null;
            // The condition requires the builder to be visible, its tables tree filled and no
            // FormProgresso open, so the steps act on a loaded builder; on an exception the
            // builder is closed.
            using (Privado.Quando<FormBuscaDinamica>(f => f.Visible && Privado.Campo<TreeView>(f, "tvTabelas").Nodes.Count > 0 && !System.Windows.Forms.Application.OpenForms.OfType<FormProgresso>().Any(), busca =>
            {
                try { passos(busca); }
                catch (Exception e) { falha = e; busca.Close(); }
            }))
                Privado.Chamar(editor, "btBuscaDinamica_Click");
            // Null when no step threw.
            return falha;
        }

        // A column's values in a database, read on the master connection.
        private static string[] Valores(string banco, string sql) =>
            AlimentaObjetos.GetBuscaDinamicaBases(sql.Replace("dbo.", "[" + banco + "].dbo.")).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();

        [Fact]
        public void EditorListaAsTabelasMostraOSelectNaGradeEContaAsLinhasDoUpdate()
        {
            using (var mensagens = new Mensagens())
            using (var editor = AbrirEditor())
            {
                // Table nodes are at the root of trwEsquena and their columns are child nodes
                // written as "name (type)".
                var tabelas = Privado.Campo<TreeView>(editor, "trwEsquena").Nodes.Cast<TreeNode>().ToList();
                Assert.Contains("Clientes", tabelas.Select(n => n.Text));
                Assert.Contains("Orçamentos", tabelas.Select(n => n.Text));
                Assert.Contains("Nome (nvarchar(150))", tabelas.Single(n => n.Text == "Clientes").Nodes.Cast<TreeNode>().Select(n => n.Text));

                // A query over two lines; three clients have Tipo 'C', the first by CodCliente
                // being "Cliente Monitorado S/A".
                editor.txtSql.Text = "select CodCliente, Nome\nfrom Clientes where Tipo = 'C' order by CodCliente";
                Privado.Chamar(editor, "btExecutar_Click");
                // The colouring after the run leaves nothing selected (F5 runs a selection alone)
                // and the text as typed.
                Assert.Equal(0, editor.txtSql.SelectionLength);
                Assert.Equal("select CodCliente, Nome\nfrom Clientes where Tipo = 'C' order by CodCliente", editor.txtSql.Text);
                // Exactly one grid, for the single select.
                var grade = Grades(editor).Single();
                Assert.Equal("Linhas: 3", grade.lbLinhas.Text);
                Assert.Equal("Cliente Monitorado S/A", grade.listaResultadoBusca.Rows[0].Cells["Nome"].Value);

                // Two results in one piece: the grid shows the first, and the reader is closed for
                // the next run; a line break after the last ';' is no query.
                editor.txtSql.Text = "select Nome from Clientes select Nome from Empresas";
                Privado.Chamar(editor, "btExecutar_Click");
                // A trailing ';' followed by a line break must not count as a second query or
                // report an error.
                editor.txtSql.Text = "select Nome from Clientes;\n";
                Privado.Chamar(editor, "btExecutar_Click");
                // Only one grid remains after these runs, so each run replaces the earlier
                // results.
                Assert.Single(Grades(editor));
                Assert.Equal("", Mensagem(editor));

                editor.txtSql.Text = "update Clientes set Nome = Nome where Tipo = 'V'";
                Privado.Chamar(editor, "btExecutar_Click");
                // The exact text, trailing space and newline included; two clients have Tipo 'V'.
                Assert.Equal("Executado com Sucesso! 2 Linhas Afetadas \n", Mensagem(editor));
                // An update shows no grid, only the affected-row message.
                Assert.Empty(Grades(editor));
                Assert.Empty(mensagens.Legendas);
            }
        }

        [Fact]
        public void BuscaDinamicaDeDuasTabelasUnidasComCondicaoTrazAsLinhasCertasNoEditor()
        {
            using (var mensagens = new Mensagens())
            using (var editor = AbrirEditor())
            {
                Assert.Null(BuscaDinamica(editor, busca =>
                {
                    // Finds a table node in the named tree, then one of its field nodes when campo
                    // is given; Single throws if a name is missing or repeated.
                    TreeNode No(string arvore, string tabela, string campo = null)
                    {
                        var t = Privado.Campo<TreeView>(busca, arvore).Nodes.Cast<TreeNode>().Single(n => n.Text == tabela);
                        return campo == null ? t : t.Nodes.Cast<TreeNode>().Single(n => n.Text == campo);
                    }
                    // Checking fields in tvTabelas picks the selected columns.
                    No("tvTabelas", "Clientes", "Nome").Checked = true;
                    No("tvTabelas", "Empresas", "RazãoSocial").Checked = true;

                    // The join is built as Clientes.Empresa, then the equals button, then
                    // Empresas.CodEmpresa, then confirm.
                    Privado.Chamar(busca, "btUnirTabelas_Click");
                    Privado.Campo<TreeView>(busca, "tvUniao").SelectedNode = No("tvUniao", "Clientes", "Empresa");
                    Privado.Chamar(busca, "btUniaoIgual_Click");
                    Privado.Campo<TreeView>(busca, "tvUniao").SelectedNode = No("tvUniao", "Empresas", "CodEmpresa");
                    Privado.Chamar(busca, "btUniaoOk_Click");

                    // The condition on RazãoSocial with one value becomes a like '%...%' test in
                    // the generated SQL.
                    Privado.Chamar(busca, "btUsarCond_Click");
                    Privado.Campo<TreeView>(busca, "tvCamposCondicoes").SelectedNode = No("tvCamposCondicoes", "Empresas", "RazãoSocial");
                    Privado.Campo<MaskedTextBox>(busca, "txtcondicaoDe").Text = "Exemplo Ltda";
                    Privado.Chamar(busca, "btCondicoesOk_Click");

                    // Generating the code fills the editor's text and shows its result grid.
                    Privado.Chamar(busca, "btGerarCodigo_Click");
                }));
                Assert.Empty(mensagens.Legendas);
                // Case is ignored when comparing the generated SQL.
                Assert.Equal("SELECT  Clientes.Nome, Empresas.RazãoSocial FROM  Clientes, Empresas WHERE Clientes.Empresa = Empresas.CodEmpresa and Empresas.RazãoSocial like '%Exemplo Ltda%'", editor.txtSql.Text, ignoreCase: true);
                var grade = Grades(editor).Single();
                Assert.Equal("Linhas: 2", grade.lbLinhas.Text);
                // The empty new row of the grid is skipped and the names sorted, since the query
                // has no order by.
                Assert.Equal(new[] { "Cliente Monitorado S/A", "Cliente Rastreado Ltda" },
                    grade.listaResultadoBusca.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["Nome"].Value.ToString()).OrderBy(n => n));
            }
        }

        [Fact]
        public void BuscaDinamicaDeUmDiaTrazAsHorasDoDiaEIgnoraDataInexistente()
        {
            // The Emissão of order 1, read directly, gives a day that exists in the data.
            var emissao = (DateTime)AlimentaObjetos.GetBuscaDinamicaBases("select Emissão from [Service].dbo.Orçamentos where CodOrçamento = 1").Rows[0][0];
            using (var mensagens = new Mensagens())
            using (var editor = AbrirEditor())
            {
                Assert.Null(BuscaDinamica(editor, busca =>
                {
                    // Finds the Orçamentos.Emissão node in whichever builder tree is named.
                    TreeNode No(string arvore) => Privado.Campo<TreeView>(busca, arvore).Nodes.Cast<TreeNode>().Single(n => n.Text == "Orçamentos").Nodes.Cast<TreeNode>().Single(n => n.Text == "Emissão");
                    No("tvTabelas").Checked = true;
                    Privado.Chamar(busca, "btUsarCond_Click");
                    Privado.Campo<TreeView>(busca, "tvCamposCondicoes").SelectedNode = No("tvCamposCondicoes");
                    // The same day goes into both the from and to boxes, a range of one day.
                    void Condicao(string dia)
                    {
                        Privado.Campo<MaskedTextBox>(busca, "txtcondicaoDe").Text = dia;
                        Privado.Campo<MaskedTextBox>(busca, "txtCondicaoA").Text = dia;
                        Privado.Chamar(busca, "btCondicoesOk_Click");
                    }
                    // 31/02/2026 is not a valid date, so no condition may be added.
                    Condicao("31/02/2026");
                    Assert.Empty(Privado.Campo<ListView>(busca, "listaCondicoes").Items);
                    // The real day as dd/MM/yyyy; the single row found shows that a one-day range
                    // matches the order whatever its time of day.
                    Condicao(emissao.ToString("dd/MM/yyyy"));
                    Privado.Chamar(busca, "btGerarCodigo_Click");
                }));
                Assert.Empty(mensagens.Legendas);
                Assert.Equal("Linhas: 1", Grades(editor).Single().lbLinhas.Text);
            }
        }

        [Fact]
        public void AnaliseDaBaseListaAsVerificacoesEOServiceResetConectaDepois()
        {
            using (var mensagens = new Mensagens())
            using (var analise = new FormAnaliseBase { bancoSelecionado = Banco })
            {
                analise.Show();
                // Runs the checks on the database chosen in bancoSelecionado.
                Privado.Chamar(analise, "Button1_Click");

                Assert.Empty(mensagens.Legendas);
                // Each result row becomes its sub-items after the first, joined by '|', for
                // comparison with the expected lines.
                var linhas = Privado.Campo<ListView>(analise, "listaResultados").Items.Cast<ListViewItem>()
                    .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text))).ToList();
                Assert.Contains("0001|0001|NÃO|Forma de Pagamento Padrão do Faturamento em Lote", linhas);
                Assert.Contains("0002|0002|SIM|Forma de Pagamento Padrão do Faturamento em Lote", linhas);
                Assert.Contains("0000|0000|NÃO|O Gerenciador de E-mails está configurado", linhas);
                Assert.Contains("0000|0002|SIM|O Centro de Resultados Padrão dos Clientes de Locação NÃO está configurado", linhas);
                Assert.Contains("0001|0001|NÃO|Os Centros de Resultados Padrões para OSs estão configurados", linhas);
                Assert.Contains("0000|0000|SIM|Há 2 Usuários com Permissão para Alterar Usuários", linhas);
                // Every listed row must also be in the tbResultados table, and no more.
                Assert.Equal(linhas.Count, Privado.Campo<DataTable>(analise, "tbResultados").Rows.Count);
            }

            // The analysis leaves the shared connection open, and so does a finished reset: the
            // next service reset starts closed, refuses Executar and connects.
            using (var mensagens = new Mensagens())
            {
                // The first reset connects, leaving the shared connection open.
                using (var reset = AbrirServiceReset())
                {
                    Conectar(reset, Banco);
                    Assert.Equal("Conexão Sql Server (Aberta):", Privado.Campo<Label>(reset, "lblConexaoOutraBase").Text);
                }
                using (var reset = AbrirServiceReset())
                {
                    // Captions from opening the form are dropped so only those of the next two
                    // actions are checked.
                    mensagens.Legendas.Clear();
                    Assert.Equal(ConnectionState.Closed, Persist.connOutraBase.State);
                    Privado.Campo<RadioButton>(reset, "rdbOutrasBases").Checked = true;
                    // Executar on "Outras Bases" before connecting must raise the "Atenção"
                    // message; connecting then raises "Aviso".
                    Privado.Chamar(reset, "BtnExecutar_Click");
                    Conectar(reset, Banco);
                    Assert.Equal(new[] { "DB Control - Atenção", "DB Control - Aviso" }, mensagens.Legendas);
                }
            }
        }

        // The service reset as the main window opens it.
        private static FormResetBases AbrirServiceReset()
        {
            // Base id 0, unlike ServiceResetTrocaOsEmailsEAsPastasDaBase, which passes the Base_id
            // of a registered base.
            var reset = new FormResetBases(0, Sessao.Abrir());
            reset.Show();
            return reset;
        }

        // Connects the service reset's "Outras Bases" to banco on the stand-in, as a user types it.
        private static void Conectar(FormResetBases reset, string banco)
        {
            // Reads the saved server, user and password so the test types the same values the
            // program uses.
            var configuracoes = new ControlaBases.Properties.Settings();
            Privado.Campo<RadioButton>(reset, "rdbOutrasBases").Checked = true;
            Privado.Campo<TextBox>(reset, "txtIpServidor").Text = configuracoes.Servidor;
            Privado.Campo<TextBox>(reset, "txtBancoDados").Text = banco;
            Privado.Campo<TextBox>(reset, "txtUsuario").Text = configuracoes.Usuario;
            Privado.Campo<TextBox>(reset, "txtSenha").Text = configuracoes.Senha;
            Privado.Campo<Button>(reset, "btnConectar").PerformClick();
        }

        [Fact]
        public void ConexaoDeOutraBaseFicaGravadaComAsDemaisConfiguracoes()
        {
            using (new Mensagens())
            using (var reset = AbrirServiceReset())
            {
                Conectar(reset, Banco);
                // Saves the new connection into the program's settings.
                Privado.Chamar(reset, "BtnNovaConexao_Click");
            }

            // A new Settings instance reads back what was saved: the other base's name is stored,
            // while the server and main database keep their values.
            var gravadas = new ControlaBases.Properties.Settings();
            Assert.Equal(Banco, gravadas.BancoOutrasBases);
            Assert.Equal("127.0.0.1", gravadas.Servidor);
            Assert.Equal("dbcontrol", gravadas.Banco);
        }

        [Fact]
        public void BancoQueNaoEDoServiceNaoFicaConectadoNoServiceReset()
        {
            using (var mensagens = new Mensagens())
            using (var reset = AbrirServiceReset())
            {
                // The first opening in a run may tell of the folders it created.
                mensagens.Legendas.Clear();
                // A database that is not a Service database must leave the connection closed, and
                // each of the two attempts must raise one "Atenção" message.
                Conectar(reset, "Oraculo");
                Assert.Equal(ConnectionState.Closed, Persist.connOutraBase.State);
                Conectar(reset, "Oraculo");
                Assert.Equal(new[] { "DB Control - Atenção", "DB Control - Atenção" }, mensagens.Legendas);
            }
        }

        [Fact]
        public void ServiceResetTrocaOsEmailsEAsPastasDaBase()
        {
            var controller = Sessao.Abrir();
            // A unique copy of Service, registered in Bases so the reset can be opened with its
            // Base_id.
            var banco = "reset_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Sessao.RestaurarService(banco);
            AlimentaObjetos.SetInsereRegistro("Bases", "Base, DataRestauracao, Generica, Ativa", "'" + banco + "', GetDate(), 1, 1");
            var baseId = Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("Base_id", "Bases", "Where Base = '" + banco + "'"));
            try
            {
                string email;
                string[] pastas;
                using (var mensagens = new Mensagens())
                using (var reset = new FormResetBases(baseId, controller))
                {
                    reset.Show();
                    // The reset opens with this base already selected in listBases.
                    Assert.Equal(banco, Privado.Campo<ListBox>(reset, "listBases").Text);
                    email = Privado.Campo<TextBox>(reset, "txtCliEmail").Text;
                    // Box values in the same order as the eight Union All rows compared below.
                    pastas = new[] { "txtDirModContrato", "txtDirGerContrato", "txtDirArquivos", "txtDirArquivos", "txtDirRemBancaria", "txtDirRetBancario", "txtDirRetBancarioSeg", "txtDirXmlNfse" }
                        .Select(caixa => Privado.Campo<TextBox>(reset, caixa).Text).ToArray();
                    Assert.Equal(Sessao.EmailAdmin, email);
                    Assert.All(pastas, p => Assert.NotEqual("", p));
                    // Every action checkbox in pnlAcoes starts checked, so Executar applies all of
                    // them.
                    Assert.All(Privado.Campo<Panel>(reset, "pnlAcoes").Controls.OfType<CheckBox>(), c => Assert.True(c.Checked));

                    Privado.Chamar(reset, "BtnExecutar_Click");

                    // The run must end with the "Aviso" message and no caption ending in "Erro".
                    Assert.Equal("DB Control - Aviso", mensagens.Legendas.Last());
                    Assert.DoesNotContain(mensagens.Legendas, l => l.EndsWith("Erro"));
                }

                // Union drops duplicates, so a single value means every e-mail column read here
                // holds the address from txtCliEmail.
                Assert.Equal(new[] { email }, Valores(banco, "Select Email From dbo.Clientes Union Select EmailNotaDigital From dbo.Clientes Union Select EmailCobrança From dbo.Clientes " +
                    "Union Select Email From dbo.Empresas Union Select Email From dbo.ClientesPostos Where Email Is Not Null Union Select Email From dbo.AceiteDigitalTestemunha"));
                // Union All keeps each row, so each folder column must hold its box's value in
                // that order.
                Assert.Equal(pastas, Valores(banco, "Select Descreve From dbo.DadosEntidades Where CodEntidade = 107 Union All Select Descreve From dbo.DadosEntidades Where CodEntidade = 76 " +
                    "Union All Select Descreve From dbo.DadosEntidades Where CodEntidade = 87 Union All Select Descreve From dbo.DadosEntidades Where CodEntidade = 172 " +
                    "Union All Select Pasta From dbo.BancosEmpresa Where Empresa = 1 Union All Select PastaRetorno From dbo.BancosEmpresa Where Empresa = 1 " +
                    "Union All Select PastaSegurança From dbo.BancosEmpresa Where Empresa = 1 Union All Select PastaXMLs From dbo.ParametrosNFSe"));
                // The source database Service must keep its own address for client 10.
                Assert.Equal(new[] { "financeiro@cliente10.local" }, Valores(Banco, "Select Email From dbo.Clientes Where CodCliente = 10"));
                // The reset leaves no mail server accounts in the copy.
                Assert.Empty(Valores(banco, "Select Email From dbo.MailServerContas"));
            }
            finally
            {
                // The master connection is moved back to master before the drop, which fails while
                // the connection is still in the copy.
                new SqlCommand("Use master", Persist.ConnBancos()).ExecuteNonQuery();
                Controle.RemoveBaseGenerica(banco);
            }
        }
    }
}
