/*
 * Lists restored generic databases, filters them by name and status, and lets the user create,
 * delete, toggle the status of, analyze, inspect the SQL of, or bulk-purge them. On Load the
 * columns, the status combo and the permission-based button visibility are set up, but the list
 * stays empty until AlimentaListaBasesGenericas runs. That method sends the SQL fragment built by
 * GetFiltrosConsultaBases to the controller and refills the ListView. The per-row handlers then
 * read the selected row by fixed subitem index: 0 code, 1 name, 5 status. Writes go either through
 * SqlCommand against the DadoEntidade and Bases tables or through Controle.RemoveBaseGenerica, and
 * most successful writes finish by refilling the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ControlaBases.Classes;
using ControlaBases.Controllers;
using DBControl.Domain.Models;
using DBControl.Domain.Shared;

namespace ControlaBases.Views
{
    public partial class UCBasesGenericas : UserControl
    {
        /// <summary>
        /// Set once in the constructor; it supplies the logged-in user and the asynchronous queries
        /// for the list and the purge counts.
        /// </summary>
        private readonly Controller _controller;
        int codEquipeSelecionada;
        /// <summary>
        /// Stays null until the first refill, and a new instance is made on every refill, so
        /// ColumnClick does nothing before the list is first loaded and any chosen sort is lost
        /// after each refill.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;

        public UCBasesGenericas(Controller controller)
        {
            // Must run before anything else so that the designer controls exist when later code
            // touches them.
            InitializeComponent();
            // The style must be enabled before BackColor is set to Transparent, because WinForms
            // rejects a transparent back color on a control that does not support it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = System.Drawing.Color.Transparent;

            _controller = controller;
        }

        /// <summary>
        /// Evaluated on every access rather than cached; it yields null when the controller is
        /// null.
        /// </summary>
        Usuario _usuario => _controller?.ObterUsuarioLogado();

        /// <summary>
        /// Columns must exist before rows are added, and the status combo must be filled before
        /// GetFiltrosConsultaBases reads its SelectedValue, so this order matters.
        /// </summary>
        private void FormBasesGenericas_Load(object sender, EventArgs e)
        {
            CriarColunasGrid();
            CarregaFiltroStatus();
            ValidaPermissoes();
        }

        private void ValidaPermissoes()
        {
            // A null user (no controller or nobody logged in) makes the property reads below
            // throw.
            var usuario = this._usuario;

            btnLimpaBasesGenericas.Visible = usuario.Administrador;

            btnAnalisarBase.Visible = usuario.Lider;
        }

        /// <summary>
        /// Clear removes both columns and items; the width-0 Código column is hidden but still
        /// holds the numeric code as subitem 0, which the status and analysis handlers parse.
        /// </summary>
        private void CriarColunasGrid()
        {
            listaBasesGenericas.Clear();
            listaBasesGenericas.Columns.Add("Código", 0, HorizontalAlignment.Left);
            listaBasesGenericas.Columns.Add("Nome", 240, HorizontalAlignment.Left);
            listaBasesGenericas.Columns.Add("Última Restauração", 140, HorizontalAlignment.Left);
            listaBasesGenericas.Columns.Add("Usuário", 180, HorizontalAlignment.Left);
            listaBasesGenericas.Columns.Add("Tamanho", 80, HorizontalAlignment.Left);
            listaBasesGenericas.Columns.Add("Status", 80, HorizontalAlignment.Left);
            listaBasesGenericas.Columns.Add("Processos", 80, HorizontalAlignment.Left);
        }

        /// <summary>
        /// async void, so callers cannot await it and any follow-up code in a caller runs before
        /// the rows arrive; exceptions are caught here and shown instead of reaching the caller.
        /// </summary>
        public async void AlimentaListaBasesGenericas()
        {
            try
            {
                lvwColumnSorter = new ListViewColumnSorter();
                this.listaBasesGenericas.ListViewItemSorter = lvwColumnSorter;

                listaBasesGenericas.Items.Clear();

                // Every control in the group box, including the list, stays disabled while the
                // query is awaited; both the success path and the catch path re-enable them.
                ControlesBasesGenericasEnabled(false);

                var filtros = GetFiltrosConsultaBases();
                List<BaseGenerica> basesGenericas = await _controller.BuscarBasesGenericas(filtros);

                // An empty result only shows a notice; execution continues, so the labels end up
                // reading 0.
                if (basesGenericas.Count() == 0)
                {
                    Alert.Informacao("A consulta não retornou dados!");
                }

                basesGenericas.ForEach(x =>
                {
                    // The element order must match the columns made in CriarColunasGrid, because
                    // other handlers read SubItems[0], [1] and [5] by position.
                    var row = new string[]
                    {
                            x.Codigo.ToString(), x.Nome, x.UltimaRestauracao.ToString(), x.UsuarioRestauracao, x.GetTamanhoEmGbToString(), x.GetStatusToString(), x.Processos.ToString()
                    };

                    listaBasesGenericas.Items.Add(new ListViewItem(row));
                });

                this.lblTotal.Text = "Quantidade: " + basesGenericas.Count().ToString();

                // Sums each base's size in GB; for example 1234.5 formats as "1,234.50" where the
                // current culture uses comma grouping and a period decimal.
                var TamanhoEmGb = basesGenericas.Sum(x => x.GetTamanhoEmGb());
                this.lblTamanhoTotal.Text = $"Tamanho Total: {TamanhoEmGb.ToString("###,###,##0.00")} GB";

                // Repaints and pumps pending messages so the new rows are drawn before the
                // controls are re-enabled.
                this.Refresh();
                Application.DoEvents();
                ControlesBasesGenericasEnabled(true);
            }
            catch (Exception ex)
            {
                ControlesBasesGenericasEnabled(true);
                Alert.Erro("Erro ao tentar atualizar a lista de bases genéricas!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Each piece begins with "And " and ends with a space, so the result can be appended
        /// directly after an existing condition. With name "ab" and status 1 it yields "And
        /// de.Descricao Like '%ab%' And de.Campo2 in (1) ", and an empty name drops the Like piece.
        /// </summary>
        string GetFiltrosConsultaBases()
        {
            // Single quotes are doubled so a name such as O'Neil stays inside the SQL string
            // literal.
            var nome = this.txtFiltroNomeBaseGenerica.Text.Trim().Replace("'", "''");
            // Throws if the combo has no selection, which is why CarregaFiltroStatus runs during
            // Load.
            var status = this.CboFiltroStatus.SelectedValue.ToString();
            // "2" is the "Ambas" entry and has no stored counterpart, so it is widened to the list
            // "0,1", which matches both inactive and active rows.
            status = status == "2" ? "0,1" : status;

            var filtros = "";
            filtros += (nome.Equals("") ? "" : $"And de.Descricao Like '%{nome}%' ");
            filtros += $"And de.Campo2 in ({status}) ";
            return filtros;
        }

        private void BtRestauraBaseGenerica_Click(object sender, EventArgs e)
        {
            try
            {
                // The creation dialog opens only when the running build meets the required minimum
                // version; otherwise a warning text is shown.
                if (Controle.EstaNaVersaoMinimaObrigatoria())
                {
                    using (FormRestauraBaseGenerica formRestaurar = new FormRestauraBaseGenerica(_controller))
                    {
                        // ShowDialog blocks until the form closes, and the list is then refilled
                        // whether or not a base was created.
                        formRestaurar.ShowDialog();
                        AlimentaListaBasesGenericas();
                    }
                }
                else
                {
                    Alert.Atencao(Controle.GetAlertTextVersaoMinimaObrigatoria());
                }

            }
            catch (Exception ex)
            {
                Alert.Erro("Erro ao restaurar Base Genérica - " + ex.Message);
            }
        }

        private void BtRemoveBaseGenerica_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the catch message can name the base; it is still empty
            // if the failure happens before the selection is read.
            string nomeBase = "";
            try
            {
                if (Controle.EstaNaVersaoMinimaObrigatoria())
                {
                    if (listaBasesGenericas.SelectedIndices.Count == 1)
                    {
                        nomeBase = listaBasesGenericas.SelectedItems[0].SubItems[1].Text.Trim();

                        if (Alert.Questao($"Tem certeza que deseja excluir a base '{nomeBase}'?\r\nA ação não poderá ser desfeita!"))
                        {
                            // Any ProcessoChamado row for this base whose Status is not 'F' blocks
                            // the deletion; only a count of zero reaches RemoveBaseGenerica.
                            if (Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("Count(*) as qtde", "ProcessoChamado", $"Where Status != 'F' and Base = '{nomeBase.Replace("'", "''")}'")) > 0)
                            {
                                Alert.Atencao("Não é possível remover a Base pois a mesma possuí vínculo(s) com processo(s) não Fechado(s)!");
                            }
                            else if (Controle.RemoveBaseGenerica(nomeBase))
                            {
                                Alert.Informacao($"Base '{nomeBase}' excluída com sucesso!");
                                AlimentaListaBasesGenericas();
                            }
                        }
                    }
                    else if (listaBasesGenericas.SelectedIndices.Count > 1)
                    {
                        Alert.Atencao("Selecione apenas uma Base para ser excluída!");
                    }
                    else
                    {
                        Alert.Atencao("Selecione uma Base para ser excluída!");
                    }
                }
                else
                {
                    Alert.Atencao(Controle.GetAlertTextVersaoMinimaObrigatoria());
                }
            }
            catch (Exception ex)
            {
                Alert.Erro($"Erro ao tentar excluir a base '{nomeBase}'!\r\n" + ex.Message);
            }
        }

        private void BtnAlteraStatusGenerica_Click(object sender, EventArgs e)
        {
            int codigoBase = 0;
            string statusBase = "";
            string nomeBase = "";

            try
            {
                if (listaBasesGenericas.SelectedIndices.Count == 1)
                {
                    // The code comes from the hidden column 0, and the status is the display text
                    // in column 5.
                    codigoBase = Convert.ToInt32(listaBasesGenericas.SelectedItems[0].SubItems[0].Text);
                    statusBase = listaBasesGenericas.SelectedItems[0].SubItems[5].Text;
                    nomeBase = listaBasesGenericas.SelectedItems[0].SubItems[1].Text;

                    if (Alert.Questao($"Deseja alterar o Status da base '{nomeBase}'?"))
                    {
                        using (SqlCommand dc = new SqlCommand())
                        {
                            dc.Connection = Persist.ConnDbControl();
                            dc.Parameters.Add("@DadoEntidade_Id", SqlDbType.BigInt).Value = codigoBase;
                            // The comparison ignores case: a row shown as "Ativa" is written as
                            // "0" and any other text as "1", so each click flips the stored flag.
                            // The filter treats Campo2 values 1 and 0 the same way.
                            dc.Parameters.Add("@Ativa", SqlDbType.NVarChar).Value = (statusBase.ToUpper().Equals("ATIVA") ? "0" : "1");
                            dc.Parameters.Add("@Base", SqlDbType.NVarChar).Value = nomeBase;
                            // Updates the entity 7 row by its id; this is the same Campo2 column
                            // that the list filter and the purge queries test.
                            dc.CommandText = "Update DadoEntidade Set Campo2 = @Ativa Where Entidade_id = 7 And DadoEntidade_Id = @DadoEntidade_Id";
                            dc.CommandTimeout = 300000;
                            dc.ExecuteNonQuery();

                            // Reuses the same command and parameters to mirror the flag into Bases
                            // by name, and also sets ExcluiAutomatico to 1, which makes the base
                            // eligible for the purge queries below.
                            dc.CommandText = "Update Bases Set Ativa = @Ativa, ExcluiAutomatico = 1 Where Base = @Base";
                            dc.ExecuteNonQuery();

                            Alert.Informacao($"Status da Base '{nomeBase}' aterado para {(statusBase.ToUpper().Equals("ATIVA") ? "Desativada" : "Ativa")}!");
                            AlimentaListaBasesGenericas();
                        }
                    }
                }
                else if (listaBasesGenericas.SelectedIndices.Count > 1)
                {
                    Alert.Atencao("Selecione apenas uma Base para alterar o Status!");
                }
                else
                {
                    Alert.Atencao("Selecione uma Base para alterar o Status!");
                }
            }
            catch (Exception ex)
            {
                Alert.Erro($"Erro ao tentar alterar o status da base '{nomeBase}'!\r\n" + ex.Message);
            }
        }

        private void ChkSomenteAtivas_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void ListaBasesGenericas_DoubleClick(object sender, EventArgs e)
        {
            string nomeBase = "";

            try
            {
                // Copies only when exactly one row is selected; the designer already sets
                // MultiSelect to false on this list.
                if (listaBasesGenericas.SelectedIndices.Count == 1)
                {
                    nomeBase = listaBasesGenericas.SelectedItems[0].SubItems[1].Text;
                    Clipboard.SetText(nomeBase);
                    Alert.Informacao($"Nome da base '{nomeBase}' copiada para área de transferência.");
                }
            }
            catch (Exception ex)
            {
                Alert.Erro($"Erro ao tentar copiar o nome da base '{nomeBase}' para área de transferência!\r\n" + ex.Message);
            }
        }

        private void BtnFiltrarBasesGenericas_Click(object sender, EventArgs e)
        {
            // Rebuilds the list from the current name text and status selection.
            AlimentaListaBasesGenericas();
        }

        private void ControlesBasesGenericasEnabled(bool isEnabled)
        {
            // Only direct children of the group box are toggled, and that covers every control on
            // this view.
            foreach (Control ctl in gbBasesGenericas.Controls)
                ctl.Enabled = isEnabled;
        }

        private void AlimentaCboEquipesBasesGenericas(int selectedValue = 0)
        {
            try
            {
                List<ComboItem> list = new List<ComboItem>();
                ComboItem novoItem;

                novoItem = new ComboItem { Value = "0", Text = "Todas Equipes" };
                list.Add(novoItem);

                int chave = 1;
                foreach (string classificacao in MovideskTicket.BuscaClassificacoes())
                {
                    novoItem = new ComboItem { Value = chave++.ToString(), Text = classificacao };
                    list.Add(novoItem);
                }
            }
            catch (Exception ex)
            {
                Alert.Erro("Erro ao tentar preencher ComboBox Equipes!\r\n" + ex.Message);
            }
        }

        private async void BtnLimpaBasesGenericas_Click(object sender, EventArgs e)
        {
            try
            {
                // The day threshold comes from the controller, and the same value drives the
                // counts, the prompt text and the inactivation below.
                var dias = await _controller.BuscarDiasExclusaoBasesGenericas();

                int[] resultadosInfoBases = await _controller.BuscarInfoBasesGenericas(dias);

                // Positions in the array are fixed: 0 is totalAInativar, 1 is totalAtivasAExcluir, 2 is
                // totalInativasAExcluir. With 10, 3 and 4, the prompt shows 7 to inactivate and 7 to
                // delete.
                var totalAInativar = resultadosInfoBases[0];
                var totalAtivasAExcluir = resultadosInfoBases[1];
                var totalInativasAExcluir = resultadosInfoBases[2];
                if ((totalAInativar + totalInativasAExcluir + totalAtivasAExcluir) > 0)
                {
                    if (Alert.Questao($"Base(s) Genérica(s) restaurada(s) a mais de {dias} dias:\r\n" +
                                      $"Serão inativadas: {totalAInativar - totalAtivasAExcluir}\r\n" +
                                      $"Serão excluídas: {totalInativasAExcluir + totalAtivasAExcluir}\r\n" +
                                      "Deseja continuar?"))
                    {
                        // Inactivation must run before the query below, because that query selects
                        // rows with Campo2 != 1 and so picks up the bases just made inactive.
                        InativaBasesGenericas(dias);

                        // Selects inactive entity 7 names that have no ProcessoChamado row outside
                        // status 'F' and at least one Bases row allowing automatic deletion; a
                        // null ExcluiAutomatico counts as allowed.
                        var busca = "Select Descricao as nomeBase From DadoEntidade " +
                                    "Where Entidade_Id = 7 And Campo2 != 1 " +
                                    " And (Select Count(1) From ProcessoChamado pc Where pc.Status != 'F' And pc.Base = Descricao) = 0" +
                                    " And (Select Count(1) From Bases b Where b.Base = Descricao and Isnull(ExcluiAutomatico, 1) = 1) > 0";

                        DataTable dtInativas = AlimentaObjetos.GetBuscaDinamica(busca);

                        foreach (DataRow rowInativa in dtInativas.Rows)
                        {
                            // The result of each removal is not checked; the success message below
                            // appears after the loop in every case.
                            Controle.RemoveBaseGenerica(rowInativa["nomeBase"].DefaultString());
                        }

                        Alert.Informacao("Base(s) excluída(s) com sucesso!");
                        AlimentaListaBasesGenericas();
                    }
                }
                else
                {
                    Alert.Informacao("Não há bases sem Processos para excluir!");
                }
            }
            catch (Exception ex)
            {
                Alert.Erro($"Erro ao tentar Limpar Bases Genéricas sem Processos!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Errors are caught and shown here rather than rethrown, so the purge handler still goes
        /// on to its deletion step after a failed inactivation.
        /// </summary>
        private void InativaBasesGenericas(int dias)
        {
            try
            {
                using (SqlCommand dc = new SqlCommand())
                {
                    dc.Connection = Persist.connDbControlS;
                    dc.Parameters.Add("@Dias", SqlDbType.Int).Value = dias;

                    // Turns active entity 7 rows (Campo2 = 1) into inactive ones when campo1,
                    // parsed with SQL Server style 105 (dd-mm-yyyy), is more than @Dias days old.
                    // With @Dias = 30, a base restored 30 days ago is kept and one restored 31
                    // days ago is inactivated. Bases with ExcluiAutomatico = 0 are excluded.
                    dc.CommandText = "Update DadoEntidade Set campo2 = 0 " +
                                     "Where Entidade_Id = 7 " +
                                       "And Campo2 = 1 " +
                                       "And DATEDIFF(DAY, CONVERT(DATETIME, campo1, 105), GetDATE()) > @Dias" +
                                       " And (Select Count(1) From Bases b Where b.Base = Descricao and Isnull(ExcluiAutomatico, 1) = 1) > 0";
                    dc.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Alert.Erro($"Erro ao inativar bases genéricas sem processos com mais de {dias} dias de restauração!\r\n" + ex.Message);
            }
        }

        private void BtnAnalisarBase_Click(object sender, EventArgs e)
        {
            string nomeBase = "";

            try
            {
                if (listaBasesGenericas.SelectedIndices.Count == 1)
                {
                    var codigoBase = Convert.ToInt32(listaBasesGenericas.SelectedItems[0].SubItems[0].Text);
                    nomeBase = listaBasesGenericas.SelectedItems[0].SubItems[1].Text;

                    // The analysis form receives the base name and is shown modally through
                    // AlimentaObjetos.ShowDialog.
                    FormAnaliseBase form = new FormAnaliseBase() { bancoSelecionado = nomeBase };
                    AlimentaObjetos.ShowDialog(form);
                }
                else if (listaBasesGenericas.SelectedIndices.Count > 1)
                {
                    Alert.Atencao("Selecione apenas uma Base para analisar!");
                }
                else
                {
                    Alert.Atencao("Selecione uma Base para analisar!");
                }
            }
            catch (Exception ex)
            {
                Alert.Erro($"Erro ao tentar abrir a tela de análise para a base '{nomeBase}'!\r\n" + ex.Message);
            }
        }

        private void BtnInstrucaoSQL_Click(object sender, EventArgs e)
        {
            try
            {
                string nomeBase = "";
                if (listaBasesGenericas.SelectedIndices.Count == 1)
                {
                    nomeBase = listaBasesGenericas.SelectedItems[0].SubItems[1].Text.Trim();

                    // The form is opened with Show, not ShowDialog, so several can be open at
                    // once, each bound to the base name trimmed above.
                    var frmEventosSql = new FormEventosSql()
                    {
                        nomeBanco = nomeBase,
                        Text = "Instruções SQL Server - BASE: " + nomeBase
                    };
                    frmEventosSql.BringToFront();
                    frmEventosSql.Show();
                }
                else if (listaBasesGenericas.SelectedIndices.Count > 1)
                {
                    Alert.Atencao("Selecione apenas uma Base!");
                }
                else
                {
                    Alert.Atencao("Selecione uma Base!");
                }

            }
            catch (Exception ex)
            {
                Alert.Erro($"Erro ao abrir a tela de Instruções SQL!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// The item values are the same strings stored in Campo2, plus "2", which
        /// GetFiltrosConsultaBases expands. As the code stands, the initial selection is always "1"
        /// (Apenas Ativas).
        /// </summary>
        private void CarregaFiltroStatus(int selectedValue = 0)
        {
            try
            {
                List<ComboItem> list = new List<ComboItem>();
                bool itemEncontrado = false;
                ComboItem novoItem = new ComboItem { Value = "1", Text = "Apenas Ativas" };
                list.Add(novoItem);
                novoItem = new ComboItem { Value = "0", Text = "Apenas Desativadas" };
                list.Add(novoItem);
                novoItem = new ComboItem { Value = "2", Text = "Ambas" };
                list.Add(novoItem);

                // DisplayMember and ValueMember name the ComboItem properties and are set before
                // DataSource, so binding resolves Text and Value when the items load.
                this.CboFiltroStatus.DisplayMember = "Text";
                this.CboFiltroStatus.ValueMember = "Value";
                this.CboFiltroStatus.DataSource = list;
                this.CboFiltroStatus.SelectedValue = (itemEncontrado) ? selectedValue.ToString() : "1";
            }
            catch (Exception ex)
            {
                Alert.Erro("Erro ao tentar preencher ComboBox Status!\r\n" + ex.Message);
            }
        }

        private void ListaBasesGenericas_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Before the first refill there is no sorter attached to the list, so the click is
            // ignored.
            if (lvwColumnSorter == null)
                return;

            // Determinar se a coluna é a mesma coluna clicada anteriormente.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverter a ordem atual de ordenação em que a coluna é exibida.
                if (lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
                    lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
                else
                    lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
            }
            else
            {
                // Atualizar a coluna, onde realizar a ordenação agora.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
            }
            // Executar a classificação com estes novos parâmetros de classificação.
            this.listaBasesGenericas.Sort();
        }
        /// <summary>
        /// Walks every entity 9 row and, for each one, counts RESTORE DATABASE requests on the
        /// server whose session host name equals the row's Campo3, comparing both in upper case. A
        /// row whose count is 0 is deleted. For example, with two rows where host A has a restore
        /// running and host B has none, only B's row is deleted and the message reports 1.
        /// </summary>
        private void btnLimpaFila_Click(object sender, EventArgs e)
        {
            // Starts at 1, not 0, so a row is deleted only when the count query actually returns
            // 0.
            int processos = 1;
            int limpos = 0;
            if (Alert.Questao("Deseja realizar a verificação de processos de restauração?"))
            {
                try
                {
                    using (DataTable result = AlimentaObjetos.GetBuscaDinamica("*", "DadoEntidade", "Where Entidade_id = 9"))
                    {
                        foreach (DataRow row in result.Rows)
                        {
                            // The host name is upper-cased and its quotes are doubled before being
                            // concatenated into the query text.
                            foreach (DataRow processo in AlimentaObjetos.GetBuscaDinamicaBases(@"select 
                                                                Count(1) Contagem
                                                            From 
                                                                sys.dm_exec_requests sessao
                                                                inner Join master..sysprocesses processo on sessao.session_id = processo.spid
                                                            Where
                                                                processo.cmd = 'RESTORE DATABASE' And Upper(processo.hostname) = '" + row["Campo3"].ToString().ToUpper().Replace("'", "''") + "'").Rows)
                            {
                                processos = int.Parse(processo["Contagem"].ToString());
                            }
                            if (processos == 0)
                            {
                                using (SqlCommand delete = new SqlCommand())
                                {
                                    delete.Connection = Persist.ConnDbControl();
                                    // The delete matches on both the id and Campo1, so it removes
                                    // nothing if the row's Campo1 has changed since it was read.
                                    delete.Parameters.AddWithValue("@DadoEntidade_id", row["DadoEntidade_id"]);
                                    delete.Parameters.AddWithValue("@Campo1", row["Campo1"].ToString());
                                    delete.CommandText = "Delete From DadoEntidade Where Entidade_id = 9 and DadoEntidade_id = @DadoEntidade_id and Campo1 = @Campo1";
                                    delete.ExecuteNonQuery();
                                }
                                limpos++;
                            }
                            // Reset after each row so one row's zero count cannot carry over to
                            // the next row.
                            processos = 1;
                        }
                    }
                    if (limpos > 0)
                    {
                        MessageBox.Show($"Foi eliminado {limpos} processo(s)");
                    }
                    else
                    {
                        MessageBox.Show("Nenhum processo encontrado");
                    }
                }
                catch (Exception exc)
                {
                    Alert.Erro("Erro ao tentar limpar bases: \n" + exc.Message);
                }
            }
        }

        /// <summary>
        /// The property names must stay Text and Value, because the combo binding refers to them by
        /// string.
        /// </summary>
        private struct ComboItem
        {
            public string Text { get; set; }
            public string Value { get; set; }
        }
    }
}
