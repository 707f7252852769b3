/*
 * Lets the user pick one database and then runs a chosen set of fixed SQL batches against it. The
 * database comes either from a list of active bases read through AlimentaObjetos, or from a
 * database on another server that is opened on the shared Persist.connOutraBase. Load restores the
 * saved connection fields and directory paths from Properties.Settings. It then fills the e-mail
 * boxes with the logged-in user's e-mail, checks every action checkbox and creates the default
 * folders once. BtnExecutar_Click resolves the database name and hands it to ExecutarTodasAcoes,
 * which runs each checked and enabled action through ExecutarAcao. ExecutarAcao disables the
 * action's checkbox after running it, so within one form instance a checkbox's Enabled flag
 * records whether that action is still pending. ExecutarQuery chooses the connection from the
 * radio buttons at the moment each action runs.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using DBControl.Domain.Models;
using DBControl.Domain.Shared;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class FormResetBases : Form
    {
        /// <summary>
        /// Source of the logged-in user. If the controller passed in is null, _usuario is null and
        /// GetEmailUsuario fails during Load.
        /// </summary>
        private readonly Controller _controller;
        /// <summary>
        /// Evaluated again on every access rather than cached, so it reflects whatever
        /// ObterUsuarioLogado returns at the time of the call.
        /// </summary>
        private Usuario _usuario => _controller?.ObterUsuarioLogado();
        /// <summary>
        /// Set to true on entry to ExecutarTodasAcoes and set back to false in its finally block,
        /// so it is true only while a run is in progress.
        /// </summary>
        public bool isLoading { get; set; } = false;
        /// <summary>
        /// Read only inside the class. Load uses it to preselect the matching Base_id in the list;
        /// the default 0 means no preselection.
        /// </summary>
        public int BaseId { private get; set; } = 0;
        /// <summary>
        /// Full result of the active-bases query, fetched once in Load. Filtering builds a DataView
        /// over this table instead of querying the database again.
        /// </summary>
        private DataTable dtBasesAtivas = new DataTable();
        /// <summary>
        /// Settings instance that holds connection fields, directory paths and the one-time folder
        /// flag. Changes persist only when Save is called, which happens after a successful
        /// connect, in VerificarPastasPadrao and at the end of a run.
        /// </summary>
        private Properties.Settings propriedades = new Properties.Settings();

        /// <summary>
        /// idBase is the Base_id to preselect in the list (0 for none). The controller supplies the
        /// logged-in user.
        /// </summary>
        public FormResetBases(int idBase, Controller controller)
        {
            InitializeComponent();
            _controller = controller;
            BaseId = idBase;
        }

        #region -------------------- Act || Desact -------------------
        /// <summary>
        /// Order matters here. The saved settings are copied into the text boxes first, and
        /// VerificarPastasPadrao runs last so that the default folders it finds can overwrite them.
        /// </summary>
        private void FormResetBases_Load(object sender, EventArgs e)
        {
            // Both panels start disabled. Setting rdbBasesDbControl.Checked below raises its
            // CheckedChanged event, which re-enables only the list panel.
            pnlBasesDBControl.Enabled = false;
            pnlOutrasBases.Enabled = false;
            // Persist.connOutraBase is shared state that outlives this form, so a connection left
            // open by an earlier use is closed before the radio state is set up.
            Persist.connOutraBase.Close();
            rdbBasesDbControl.Checked = true;
            // Nova Conexão is enabled only after AbrirConexaoOutraBase succeeds, or when a run
            // finds nothing left to execute.
            btnNovaConexao.Enabled = false;

            // Values saved by the last successful connection replace the defaults set in
            // InitializeComponent.
            txtBancoDados.Text = propriedades.BancoOutrasBases;
            txtIpServidor.Text = propriedades.ServidorOutrasBases;
            txtUsuario.Text = propriedades.UsuarioOutrasBases;
            txtSenha.Text = propriedades.SenhaOutrasBases;

            //Retorna os diretorios
            txtDirModContrato.Text = propriedades.salvaTxtDirModContrato;
            // Paths saved by the last run or by VerificarPastasPadrao. A blank setting leaves its
            // box empty until VerificarPastasPadrao fills it.
            txtDirGerContrato.Text = propriedades.salvaTxtDirGerContrato;
            txtDirXmlNfse.Text = propriedades.salvaTxtDirXmlNfse;
            txtDirRemBancaria.Text = propriedades.salvaTxtDirRemBancaria;
            txtDirRetBancario.Text = propriedades.salvaTxtDirRetBancario;
            txtDirArquivos.Text = propriedades.salvaTxtDirArquivos;
            txtDirRetBancarioSeg.Text = propriedades.salvaTxtDirRetBancarioSeg;

            // The boxes are read-only, so the user's own e-mail is the value written by the e-mail
            // actions. Load does not read the e-mail settings that are saved after a run; all four
            // boxes start from the user's e-mail.
            txtCliEmail.Text = GetEmailUsuario();
            txtCliEmailNF.Text = txtCliEmail.Text;
            txtCliEmailCobranca.Text = txtCliEmail.Text;
            txtEmailTestemunha.Text = txtCliEmail.Text;

            // Every checkbox in pnlAcoes starts checked, including those paired with e-mail and
            // directory boxes.
            AcoesCheckBoxChecked(true);
            lblMsg.Text = "";
            // The table is stored in the field first so that later filter changes reuse it. BaseId
            // is passed only on this first load.
            dtBasesAtivas = GetBasesAtivasService();
            CarregaListaBases(dtBasesAtivas, BaseId);
            VerificarPastasPadrao();
        }

        /// <summary>
        /// Both radio buttons sit in pnlSelecaoBases and so exclude each other. This handler fires
        /// on both check and uncheck, which keeps the list panel enabled exactly while its radio is
        /// checked.
        /// </summary>
        private void RdbBasesDbControl_CheckedChanged(object sender, EventArgs e)
        {
            pnlBasesDBControl.Enabled = rdbBasesDbControl.Checked;
        }

        /// <summary>
        /// Mirror of the handler above for the other-server panel.
        /// </summary>
        private void RdbOutrasBases_CheckedChanged(object sender, EventArgs e)
        {
            pnlOutrasBases.Enabled = rdbOutrasBases.Checked;
        }

        /// <summary>
        /// Re-binds on every keystroke with idBase 0, so a filtered view never forces a selection.
        /// Clearing the text rebinds the full table.
        /// </summary>
        private void TxtFiltroBases_TextChanged(object sender, EventArgs e)
        {
            CarregaListaBases(dtBasesAtivas, 0, txtFiltroBases.Text);
        }

        private void BtnConectar_Click(object sender, EventArgs e)
        {
            AbrirConexaoOutraBase();
        }

        /// <summary>
        /// Closes the connection and re-enables every action checkbox, leaving their Checked state
        /// as it was, so the same actions can run against another database. E-mail and directory
        /// text boxes disabled by an earlier run stay disabled, and their empty-path checks are
        /// then skipped.
        /// </summary>
        private void BtnNovaConexao_Click(object sender, EventArgs e)
        {
            FecharConexaoOutraBase();
            AcoesCheckBoxEnabled(true);
        }

        /// <summary>
        /// Turns the radio choice into a database name. The name is concatenated into every
        /// action's SQL as the three-part prefix name.dbo.Table.
        /// </summary>
        private void BtnExecutar_Click(object sender, EventArgs e)
        {
            string nomeDbo = "";
            if (rdbOutrasBases.Checked)
            {
                // In other-server mode the connection must still be open. AbrirConexaoOutraBase
                // closes it when the database check fails, so a rejected database cannot reach
                // this point as open.
                if (Persist.connOutraBase.State == System.Data.ConnectionState.Open)
                    nomeDbo = txtBancoDados.Text.Trim();
                else
                {
                    Alert.Atencao("Abra a conexão com Servidor para executar as ações!");
                    return;
                }

            }
            else if (rdbBasesDbControl.Checked)
            {
                // listBases.Text is the DisplayMember value, the Base column of the selected row,
                // not its Base_id.
                if (listBases.SelectedItems.Count > 0)
                    nomeDbo = listBases.Text;
                else
                {
                    Alert.Atencao("Selecione uma Base na lista para executar as ações!");
                    return;
                }
            }

            // Reached with an empty name when neither radio is checked or the trimmed database box
            // is empty.
            if (nomeDbo != "")
                ExecutarTodasAcoes(nomeDbo);
            else
                Alert.Atencao("Nenhuma Base selecionada para executar as ações!");
            return;

        }

        private void BtnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// BuscaDir returns an empty string when the dialog is cancelled, so cancelling clears the
        /// path. With its checkbox still on, the next run then stops at that action's empty-path
        /// warning.
        /// </summary>
        private void BtnDirRemBancaria_Click(object sender, EventArgs e)
        {
            txtDirRemBancaria.Text = BuscaDir();
        }

        private void BtnDirRetBancario_Click(object sender, EventArgs e)
        {
            txtDirRetBancario.Text = BuscaDir();
        }

        private void BtnDirRetBancarioSeg_Click(object sender, EventArgs e)
        {
            txtDirRetBancarioSeg.Text = BuscaDir();
        }

        private void BtnDirModContrato_Click(object sender, EventArgs e)
        {
            txtDirModContrato.Text = BuscaDir();
        }

        private void BtnDirGerContrato_Click(object sender, EventArgs e)
        {
            txtDirGerContrato.Text = BuscaDir();
        }

        private void BtnDirArquivos_Click(object sender, EventArgs e)
        {
            txtDirArquivos.Text = BuscaDir();
        }

        private void BtnDirXmlNfse_Click(object sender, EventArgs e)
        {
            txtDirXmlNfse.Text = BuscaDir();
        }

        /// <summary>
        /// Flips only enabled checkboxes; actions that already ran keep their state.
        /// </summary>
        private void LbInverter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            InverterSelecaoCheckBox();
        }

        #endregion

        #region -------------------- Métodos Fonte da Informaçao BD || Service DBControl -------------------

        /// <summary>
        /// dtBases is used only in the filtered branch. The unfiltered branch binds the
        /// dtBasesAtivas field, and both shown callers pass that same table.
        /// </summary>
        private void CarregaListaBases(DataTable dtBases, int idBase = 0, string filtro = "")
        {
            try
            {
                // The binding is cleared before DisplayMember and ValueMember are set, so the
                // members apply to the source bound next.
                listBases.DataSource = null;
                listBases.DisplayMember = "Base";
                listBases.ValueMember = "Base_id";

                // A filter of only spaces counts as empty and shows the full list.
                if (filtro.Trim().Equals(""))
                {
                    listBases.DataSource = dtBasesAtivas;

                    if (idBase != 0)
                    {
                        // The value is matched against the Base_id column named in ValueMember.
                        // Select then moves focus to the list.
                        listBases.SelectedValue = idBase;
                        listBases.Select();
                    }
                }
                else
                {
                    // Example: filter "ab'c" becomes Base Like '%ab''c%', which matches any base
                    // whose name contains ab'c. Doubling the quote keeps it a literal inside the
                    // RowFilter string.
                    DataView dv = new DataView(dtBases);
                    dv.RowFilter = "Base Like '%" + filtro.Replace("'", "''") + "%'";
                    listBases.DataSource = dv;
                }
            }
            catch (Exception er)
            {
                // Failures are reported and not rethrown, so Load continues with whatever the list
                // holds.
                Alert.Erro("Erro ao Preencher a lista de Bases Ativas!\r\n" + er.Message);
            }
        }

        /// <summary>
        /// Reads Base_id and Base from the Bases table, limited to active rows whose name matches a
        /// database that sys.master_files lists with file_id 1 and the logical file name given in
        /// the query. The result is ordered by name.
        /// </summary>
        private DataTable GetBasesAtivasService()
        {
            var dtBases = new DataTable();
            try
            {
                dtBases = AlimentaObjetos.GetBuscaDinamica("Select Base_id, Base From Bases Where Ativa = 1 And Base In (SELECT DB_NAME(database_id) FROM Sys.master_files Where File_id = 1 And Name = 'Aries_Data') Order By Base");
            }
            catch (Exception er)
            {
                Alert.Erro("Erro ao Buscar dados das Bases Ativas!\r\n" + er.Message);
            }
            // On failure an empty table is returned, so the list shows nothing and BtnExecutar
            // reports that no base is selected.
            return dtBases;
        }

        #endregion

        #region --------------- Métodos Sql Server ---------------
        /// <summary>
        /// Validates the server and database fields, opens Persist.connOutraBase and then confirms
        /// that the database has the expected primary data file. Only after that check does it lock
        /// the fields and save them.
        /// </summary>
        private void AbrirConexaoOutraBase()
        {
            try
            {
                // An empty user or password is not checked here; those fields are passed to
                // Persist as they are.
                if (txtIpServidor.Text == "")
                {
                    Alert.Atencao("Informe o IP/Endereço do Servidor!");
                    txtIpServidor.Focus();
                    return;
                }

                if (txtBancoDados.Text == "")
                {
                    Alert.Atencao("Informe o nome do Banco de Dados!");
                    txtBancoDados.Focus();
                    return;
                }

                // A true result means the shared connection was opened. The check below runs on
                // that same connection.
                if (Persist.GetConexaoOutraBase(txtIpServidor.Text, txtBancoDados.Text,
                    txtUsuario.Text, txtSenha.Text))
                {
                    // The count is 1 when the named database has file_id 1 with the logical name
                    // in the query, and 0 otherwise. The name is trimmed and its quotes doubled
                    // before it goes into the literal.
                    if (AlimentaObjetos.GetBuscaCampoOutraBase("SELECT Count(1) FROM Sys.master_files " +
                        "Where File_id = 1 And Name = 'Aries_Data' And DB_NAME(database_id) = '" +
                        txtBancoDados.Text.Trim().Replace("'", "''") + "'").DefaultInt() > 0)
                    {
                        // Locks the connection fields so the name later read by BtnExecutar_Click
                        // matches the open connection. FecharConexaoOutraBase unlocks them.
                        txtBancoDados.Enabled = false;
                        txtIpServidor.Enabled = false;
                        txtUsuario.Enabled = false;
                        txtSenha.Enabled = false;
                        btnConectar.Enabled = false;
                        btnNovaConexao.Enabled = true;
                        lblConexaoOutraBase.Text = "Conexão Sql Server (Aberta):";

                        // All four fields are stored, password included, and Load restores them
                        // the next time the form opens.
                        propriedades.ServidorOutrasBases = txtIpServidor.Text;
                        propriedades.BancoOutrasBases = txtBancoDados.Text;
                        propriedades.UsuarioOutrasBases = txtUsuario.Text;
                        propriedades.SenhaOutrasBases = txtSenha.Text;
                        propriedades.Save();

                        Alert.Informacao("Conexão com o banco Sql Server estabelicida!");
                    }
                    else
                    {
                        // Closing here makes BtnExecutar_Click refuse to run until a valid
                        // database is connected.
                        Persist.connOutraBase.Close();
                        Alert.Atencao("Informe um Banco de Dados do Service Desktop!");
                        txtBancoDados.Focus();
                        return;
                    }
                }
                else
                {
                    Alert.Atencao("Conexão com o banco Sql Server não foi estabelicida!");
                    txtBancoDados.Focus();
                    txtBancoDados.SelectAll();
                }
            }
            catch (Exception er)
            {
                Alert.Erro("Erro ao abrir conexão com o Servidor: " + txtIpServidor.Text.Trim() + "!\r\n" + er.Message);
            }
        }

        /// <summary>
        /// Reverses the locked state set by AbrirConexaoOutraBase.
        /// </summary>
        private void FecharConexaoOutraBase()
        {
            try
            {
                Persist.connOutraBase.Close();
                btnNovaConexao.Enabled = false;
                btnConectar.Enabled = true;
                txtBancoDados.Enabled = true;
                txtIpServidor.Enabled = true;
                txtUsuario.Enabled = true;
                txtSenha.Enabled = true;
                lblConexaoOutraBase.Text = "Conexão Sql Server (Fechada):";
                Alert.Informacao("Conexão fechada com sucesso!");
            }
            catch (Exception er)
            {
                Alert.Erro("Erro ao fechar a conexão com o Servidor: " + txtIpServidor.Text.Trim() + "!\r\n" + er.Message);
            }
        }

        #endregion

        #region  ----------------- Métodos CheckBox Ações -----------------

        // Marcar ou desmarcar todas as Ações
        private void AcoesCheckBoxChecked(bool marcado)
        {
            // Walks only the direct children of pnlAcoes, which is where every action checkbox is
            // placed.
            foreach (Control acoes in pnlAcoes.Controls)
            {
                if (acoes is CheckBox)
                    ((CheckBox)acoes).Checked = marcado;
            }
        }
        // Habilitar desabilitar as Ações
        private void AcoesCheckBoxEnabled(bool enabled)
        {
            // Used by Nova Conexão to make all actions pending again for the next database.
            foreach (Control acoes in pnlAcoes.Controls)
            {
                if (acoes is CheckBox)
                    ((CheckBox)acoes).Enabled = enabled;
            }
        }

        /// <summary>
        /// Counts actions that are both pending (enabled) and chosen (checked). Zero means the user
        /// selected nothing new to run.
        /// </summary>
        private int QuantidadeCheckBoxAcoesEnabledChecked()
        {
            int itens = 0;
            foreach (Control acoes in pnlAcoes.Controls)
            {
                if (acoes is CheckBox action && action.Checked && action.Enabled)
                    itens++;
            }
            return itens;
        }

        /// <summary>
        /// Counts pending actions whether or not they are checked. Zero means every action has
        /// already run in this form instance.
        /// </summary>
        private int QuantidadeCheckBoxAcoesEnabled()
        {
            int itens = 0;
            foreach (Control acoes in pnlAcoes.Controls)
            {
                if (acoes is CheckBox action && action.Enabled)
                    itens++;
            }
            return itens;
        }

        /// <summary>
        /// Disabled checkboxes mark actions that already ran, and skipping them keeps that record
        /// intact.
        /// </summary>
        private void InverterSelecaoCheckBox()
        {
            foreach (Control acoes in pnlAcoes.Controls)
            {
                if (acoes is CheckBox && ((CheckBox)acoes).Enabled)
                {
                    if (((CheckBox)acoes).Checked)
                        ((CheckBox)acoes).Checked = false;
                    else
                        ((CheckBox)acoes).Checked = true;
                }
            }
        }
        #endregion

        #region ----------------- Métodos Ações -----------------
        /// <summary>
        /// Shows the description, runs the SQL and then disables the checkbox so the action counts
        /// as done. The checkbox is disabled even when the query failed, because ExecutarQuery
        /// reports errors and returns normally.
        /// </summary>
        private void ExecutarAcao(string cmdSql, string cmdDesc, CheckBox chk)
        {
            // The label is repainted before the blocking ExecuteNonQuery, so the user sees which
            // action is running.
            InserirTextoLabel(lblMsg, cmdDesc);
            ExecutarQuery(cmdSql, cmdDesc);
            LimparTextoLabel(lblMsg);
            chk.Enabled = false;
            // Processes queued paint and input messages between actions, since the whole run
            // executes on the UI thread.
            Application.DoEvents();
        }

        /// <summary>
        /// Runs one SQL batch without returning results. Each call builds a new SqlCommand and
        /// disposes it, while the connection object is reused for the next action.
        /// </summary>
        private void ExecutarQuery(string comandoSql, string descProcesso)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    // The connection is chosen from the radio button on every call: list mode uses
                    // Persist.ConnBancos() and other-server mode uses the shared connOutraBase.
                    // pnlSelecaoBases is disabled during a run, so the choice stays the same
                    // throughout.
                    cmd.Connection = rdbBasesDbControl.Checked ? Persist.ConnBancos() : Persist.connOutraBase;
                    cmd.CommandText = comandoSql;
                    // CommandTimeout is in seconds, so 2000 allows a single batch a little over 33
                    // minutes.
                    cmd.CommandTimeout = 2000;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                // The error is shown and swallowed, so ExecutarTodasAcoes moves on to the next
                // action.
                Alert.Erro("Erro ao tentar executar " + descProcesso + " - " + er.Message);
            }
        }

        /// <summary>
        /// Takes a Control, so any control's text can be set. Refresh forces an immediate repaint
        /// because the UI thread blocks right afterwards.
        /// </summary>
        private void InserirTextoLabel(Control label, string texto)
        {
            label.Text = "Executando " + texto;
            label.Refresh();
        }

        private void LimparTextoLabel(Label label)
        {
            label.Text = "";
            label.Refresh();
        }

        #endregion

        #region ---------------------- Métodos Diretórios ----------------------
        /// <summary>
        /// Returns the chosen folder with a trailing backslash, for example C:\Temp becomes
        /// C:\Temp\. Returns an empty string if the dialog is cancelled or fails.
        /// </summary>
        private string BuscaDir()
        {
            string retornaDir = "";
            try
            {
                FolderBrowserDialog buscaDir = new FolderBrowserDialog();

                if (buscaDir.ShowDialog() == DialogResult.OK)
                {
                    retornaDir = buscaDir.SelectedPath + "\\";
                }
            }
            catch (Exception er)
            {
                Alert.Erro("Erro ao buscar diretórios!\r\n" + er.Message);
            }
            return retornaDir;
        }

        /// <summary>
        /// Runs its body once per user settings, guarded by gerouDiretorios. It either creates a
        /// default folder tree and points every directory box at it, or, if the tree already
        /// exists, fills only the directory settings that are blank.
        /// </summary>
        private void VerificarPastasPadrao()
        {
            try
            {
                if (!propriedades.gerouDiretorios)
                {
                    string[] pastas = {
                    "Remessas Bancárias",
                    "Retornos Bancários",
                    "Retornos Bancários Segurança",
                    "Modelos Contratos",
                    "Contratos Gerados",
                    "Diretório de Arquivos",
                    "Diretório XML NFS-e" };

                    string caminho;
                    // The folder sits at the root of the current directory's drive. Example: a
                    // current directory of D:\Apps\Tool gives D:\Service Reset.
                    string pasta = System.IO.Path.GetPathRoot(Environment.CurrentDirectory) + "Service Reset";

                    // Creation happens only when the parent folder is missing. An existing parent
                    // goes to the fill-in branch below instead.
                    if (!System.IO.Directory.Exists(pasta))
                    {
                        foreach (string nomePastas in pastas)
                        {
                            caminho = System.IO.Path.Combine(pasta, nomePastas);

                            if (!System.IO.Directory.Exists(caminho))
                            {
                                // CreateDirectory also creates the missing parent folder on the
                                // first iteration.
                                System.IO.Directory.CreateDirectory(caminho);
                            }

                            // Each case overwrites both the text box and its setting, replacing
                            // any value restored in Load.
                            switch (nomePastas)
                            {
                                case "Remessas Bancárias":
                                    txtDirRemBancaria.Text = caminho + "\\";
                                    propriedades.salvaTxtDirRemBancaria = txtDirRemBancaria.Text;
                                    break;

                                case "Retornos Bancários":
                                    txtDirRetBancario.Text = caminho + "\\";
                                    propriedades.salvaTxtDirRetBancario = txtDirRetBancario.Text;
                                    break;

                                case "Retornos Bancários Segurança":
                                    txtDirRetBancarioSeg.Text = caminho + "\\";
                                    propriedades.salvaTxtDirRetBancarioSeg = txtDirRetBancarioSeg.Text;
                                    break;

                                case "Modelos Contratos":
                                    txtDirModContrato.Text = caminho + "\\";
                                    propriedades.salvaTxtDirModContrato = txtDirModContrato.Text;
                                    break;
                                case "Contratos Gerados":
                                    txtDirGerContrato.Text = caminho + "\\";
                                    propriedades.salvaTxtDirGerContrato = txtDirGerContrato.Text;
                                    break;
                                case "Diretório de Arquivos":
                                    txtDirArquivos.Text = caminho + "\\";
                                    propriedades.salvaTxtDirArquivos = txtDirArquivos.Text;
                                    break;

                                case "Diretório XML NFS-e":
                                    txtDirXmlNfse.Text = caminho + "\\";
                                    propriedades.salvaTxtDirXmlNfse = txtDirXmlNfse.Text;
                                    break;
                            }
                        }
                        Alert.Informacao("Criado o diretório " + pasta + " - Essa pasta poderá ser utilizada como diretório padrão para testes do Service.");
                    }
                    else
                    {
                        // Runs only when at least one of the seven directory settings is blank.
                        // Settings that hold a value are left as they are.
                        if (propriedades.salvaTxtDirRemBancaria.Equals("") || propriedades.salvaTxtDirRetBancario.Equals("") ||
                            propriedades.salvaTxtDirRetBancarioSeg.Equals("") || propriedades.salvaTxtDirModContrato.Equals("") ||
                            propriedades.salvaTxtDirGerContrato.Equals("") || propriedades.salvaTxtDirArquivos.Equals("") ||
                            propriedades.salvaTxtDirXmlNfse.Equals(""))
                        {
                            // GetDirectories returns full paths, so the checks below match against
                            // whole paths.
                            string[] lsDiretorios = System.IO.Directory.GetDirectories(pasta);
                            foreach (var diretorio in lsDiretorios)
                            {
                                if (diretorio.Contains("Remessas Bancárias") && propriedades.salvaTxtDirRemBancaria.Equals(""))
                                    txtDirRemBancaria.Text = diretorio + "\\";
                                // EndsWith is used here because "Retornos Bancários Segurança"
                                // also contains "Retornos Bancários", and Contains would let the
                                // security folder set this box too.
                                if (diretorio.EndsWith("Retornos Bancários") && propriedades.salvaTxtDirRetBancario.Equals(""))
                                    txtDirRetBancario.Text = diretorio + "\\";
                                if (diretorio.Contains("Retornos Bancários Segurança") && propriedades.salvaTxtDirRetBancarioSeg.Equals(""))
                                    txtDirRetBancarioSeg.Text = diretorio + "\\";
                                if (diretorio.Contains("Modelos Contratos") && propriedades.salvaTxtDirModContrato.Equals(""))
                                    txtDirModContrato.Text = diretorio + "\\";
                                if (diretorio.Contains("Contratos Gerados") && propriedades.salvaTxtDirGerContrato.Equals(""))
                                    txtDirGerContrato.Text = diretorio + "\\";
                                if (diretorio.Contains("Diretório de Arquivos") && propriedades.salvaTxtDirArquivos.Equals(""))
                                    txtDirArquivos.Text = diretorio + "\\";
                                if (diretorio.Contains("Diretório XML NFS-e") && propriedades.salvaTxtDirXmlNfse.Equals(""))
                                    txtDirXmlNfse.Text = diretorio + "\\";
                            }

                            // All seven boxes are written back, so settings that were already set
                            // keep the values Load restored.
                            propriedades.salvaTxtDirRemBancaria = txtDirRemBancaria.Text;
                            propriedades.salvaTxtDirRetBancario = txtDirRetBancario.Text;
                            propriedades.salvaTxtDirRetBancarioSeg = txtDirRetBancarioSeg.Text;
                            propriedades.salvaTxtDirModContrato = txtDirModContrato.Text;
                            propriedades.salvaTxtDirGerContrato = txtDirGerContrato.Text;
                            propriedades.salvaTxtDirArquivos = txtDirArquivos.Text;
                            propriedades.salvaTxtDirXmlNfse = txtDirXmlNfse.Text;
                        }
                    }
                    // Set in both branches, so the scan does not run again even if some folders
                    // were not found.
                    propriedades.gerouDiretorios = true;
                    propriedades.Save();
                }
            }
            catch (Exception er)
            {
                Alert.Erro("Erro verificar Pastas Padrão!\r\n" + er.Message);
            }
        }
        #endregion

        #region ----------------- Acesso ao Banco de Dados DBControl -----------------
        /// <summary>
        /// Looks up the e-mail of the logged-in user by name, passing the name as a parameter. Top
        /// 1 picks a single row when several users share the name.
        /// </summary>
        private string GetEmailUsuario()
        {
            string email = "";
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = Persist.ConnDbControl();
                    // CommandTimeout is in seconds.
                    cmd.CommandTimeout = 50000;
                    cmd.Parameters.Add("@Usuario", SqlDbType.NVarChar).Value = _usuario.Nome.Trim();
                    cmd.CommandText = @"Select Top 1 email From usuarios Where nome = @Usuario";
                    email = cmd.ExecuteScalar().DefaultString();
                }
            }
            catch (Exception er)
            {
                // Unlike the other database helpers, this one rethrows, so a failure here ends the
                // Load handler before the list and folders are prepared.
                throw new Exception("Erro ao ler email do Usuario\nErro:" + er.Message);
            }
            return email;
        }
        #endregion

        #region ---------------- Métodos Com Todos os Métodos Em Sequência para Execução  ----------------
        /// <summary>
        /// Runs every checked and pending action in a fixed order against nomeDbo, then saves the
        /// paths and e-mails and closes the form. Any early return still passes through finally,
        /// which calls ResetForm.
        /// </summary>
        private void ExecutarTodasAcoes(string nomeDbo)
        {
            try
            {
                isLoading = true;
                
                // Checked before the "nothing selected" test, so a fully finished form offers to
                // close instead of asking for a selection.
                if (QuantidadeCheckBoxAcoesEnabled() == 0)
                {
                    if (Alert.Questao("Todos os processos já foram executados! Deseja encerrar?"))
                    {
                        Close();
                        return;
                    }
                    else 
                    {
                        // Declining to close lets the user switch to another database through Nova
                        // Conexão, which re-enables the checkboxes.
                        btnNovaConexao.Enabled = true;
                        lblMsg.Text = "";
                        return; 
                    }
                }
                else if (QuantidadeCheckBoxAcoesEnabledChecked() == 0)
                {
                    Alert.Atencao("Escolha ao menos uma Ação para ser Executada");
                    return;
                }

                // Locks the base choice during the run. This matters because ExecutarQuery reads
                // the radio buttons again for every action.
                pnlSelecaoBases.Enabled = false;
                btnExecutar.Enabled = false;
                lbInverter.Enabled = false;

                #region Senhas 'G','Q','R' e usuários técnicos não podem usar rotinas fechadas e arquivos específicos da versão.
                // Each action is gated on Checked and Enabled, so actions that already ran (and
                // were disabled) are skipped when Executar is clicked again.
                if (chkSenhasGerTec.Checked && chkSenhasGerTec.Enabled)
                    ExecutarAcao(@"Update " + nomeDbo + @".dbo.DadosEntidades Set Codigo = 'H' Where CodEntidade in (20, 21, 22, 67); 

                            Update " + nomeDbo + @".dbo.TiposEstoque Set SenhaCarac = '';

                            IF EXISTS (Select 1 From  " + nomeDbo + @".dbo.DadosEntidades Where CodEntidade = 106 And Convert(Int, Codigo) <> 0) 
	                            BEGIN 
		                            Update " + nomeDbo + @".dbo.DadosEntidades Set Descreve = 'H' Where CodEntidade = 106 And Convert(Int, Codigo) <> 0
	                            END;   

                        ", "Update de alteração de Senhas Gerenciais e dos Técnicos", chkSenhasGerTec);
                #endregion

                // The Isnull(...) Not Like '' filter touches only rows that hold a non-blank
                // value, so running this again changes nothing.
                if (chkFotosProdCli.Checked && chkFotosProdCli.Enabled)
                    ExecutarAcao("Update " + nomeDbo + @".dbo.Produtos Set Foto = Null Where Isnull(Foto, '') Not Like ''; " +
                        "Update " + nomeDbo + @".dbo.Clientes Set Foto = Null Where Isnull(Foto, '') Not Like '';",
                        "Update de Remoção do Diretório de Fotos de Produtos e Clientes", chkFotosProdCli);

                if (chkConexaoSigma.Checked && chkConexaoSigma.Enabled)
                    ExecutarAcao("Delete From " + nomeDbo + @".dbo.ConexãoSigma", "Remoção da Conexões Sigma", chkConexaoSigma);

                // The Senhas part updates only the row whose user is ADMIN. The Unidades update
                // applies to every row.
                if (chkInativarChatAvisos.Checked && chkInativarChatAvisos.Enabled)
                    ExecutarAcao(@"
                    Update " + nomeDbo + @".dbo.Unidades Set SemChat = 1;
                    Update " + nomeDbo + @".dbo.Senhas Set AvisaDesbloqueioCliente = 0, AvisaErroEmail = 0, AvisaEstoqueMínimo = 0, AvisaNotas = 0, 
                    AvisaOrçamentoLiberado = 0, AvisaOrçamentoLiberar = 0, AvisaOSExcedida = 0, AvisaOSFaturar = 0, AvisaOSPortal = 0, AvisaPedido = 0, 
                    AvisaReclamaçãoPortal = 0, AvisaSegurança = 0, AvisaServiçosEntregar = 0, AvisaVeículos = 0, TestaPreventiva = 0, 
                    TestaContratos = 0, AvisoAguardandoChave = 0 Where Usuário = 'ADMIN'
                ", "Desativação do Chat e Aviso do Service", chkInativarChatAvisos);

                if (chkSpcSerasa.Checked && chkSpcSerasa.Enabled)
                    ExecutarAcao("Update " + nomeDbo + @".dbo.Empresas Set SerasaProducao = 0, SerasaUsuário = '', SerasaSenha = '', SPCProducao = 0, SPCUsuário = '', SPCSenha = ''",
                        "Limpeza dos dados do SPC e Serasa", chkSpcSerasa);

                // Like without a wildcard compares the whole value, so only rows whose user is
                // Admin are deleted, with case handled by the column collation.
                if (chkLiberaAcessos.Checked && chkLiberaAcessos.Enabled)
                    ExecutarAcao("Delete From " + nomeDbo + @".dbo.FormuláriosRestritos Where Usuário Like 'Admin'", "Liberar acessos dos menus do Service", chkLiberaAcessos);

                // The whole block is sent as one batch through a single ExecuteNonQuery. The
                // statements therefore share one timeout and one error message.
                if (chkEnviosAutomaticos.Checked && chkEnviosAutomaticos.Enabled)
                    ExecutarAcao(@"
                    Update " + nomeDbo + @".dbo.Empresas Set EmailNovoClienteRemetente = '', EmailNovoClienteAnexos = '', EmailNovoClienteCorpo = ''; 

                    Update " + nomeDbo + @".dbo.DadosEntidades Set Descreve = '' Where CodEntidade = 213; 
                    Update " + nomeDbo + @".dbo.DadosEntidades Set Codigo = -1 Where CodEntidade = 280;
                    Update " + nomeDbo + @".dbo.DadosEntidades Set Descreve = '0' Where CodEntidade = 268;
                    Update " + nomeDbo + @".dbo.DadosEntidades Set Descreve = '0' Where CodEntidade = 271;
                    Update " + nomeDbo + @".dbo.DadosEntidades Set Descreve = '0' Where CodEntidade = 268;
                    Update " + nomeDbo + @".dbo.DadosEntidades Set Codigo = -1 Where CodEntidade = 272;
                    Update " + nomeDbo + @".dbo.DadosEntidades Set Descreve = '-1' Where CodEntidade = 280;
                    Update " + nomeDbo + @".dbo.DadosEntidades Set Descreve = '-1' Where CodEntidade = 287;
                    Update " + nomeDbo + @".dbo.DadosEntidades Set Codigo = -1 Where CodEntidade = 298;
                    Update " + nomeDbo + @".dbo.DadosEntidades Set Codigo = '0', Descreve = '' Where CodEntidade = 252;
                    Update " + nomeDbo + @".dbo.DadosEntidades Set Descreve = '' Where CodEntidade = 180;
                    Update " + nomeDbo + @".dbo.DadosEntidades Set Descreve = '' Where CodEntidade = 329;
                    Update " + nomeDbo + @".dbo.DadosEntidades Set Descreve = '' Where CodEntidade = 213;
                    Update " + nomeDbo + @".dbo.Empresas Set EmailNotCancelamento = '';

                    Update " + nomeDbo + @".dbo.Unidades Set OSMobileEmailAlteraçãoCentral = '', DocumentIDFirebase = ''
                    Update " + nomeDbo + @".dbo.ConfiguracoesPortal Set ConPor_Email = '', ConPor_Senha = '', ConPor_Usuario ='', ConPor_Servidor = '' 

                    Update " + nomeDbo + @".dbo.Empresas Set EnviaSMSFechamentoOS = 0 Where Isnull(EnviaSMSFechamentoOS, 0) <> 0;
                    Update " + nomeDbo + @".dbo.Empresas Set EnviaSMSAgendamentoOS = 0 Where Isnull(EnviaSMSAgendamentoOS, 0) <> 0; 
                    Update " + nomeDbo + @".dbo.Senhas Set EmailUsuário = '', EmailSenha = '', EmailCópias = Null;
                    Update " + nomeDbo + @".dbo.Texto Set Texto = '' Where Identifica Like '%Assina%';

                    ", "Inativar configurações de envios automáticos de Email/SMS", chkEnviosAutomaticos);

                // The gate is evaluated once for the block. The first call disables the checkbox,
                // but the next two updates still run because nothing checks it again inside the
                // block.
                if (chkBloqueiosAutomaticos.Checked && chkBloqueiosAutomaticos.Enabled)
                {
                    ExecutarAcao("Update " + nomeDbo + @".dbo.DadosEntidades Set Descreve = '0' Where CodEntidade = 258",
                        "Desabilitar bloqueio/desbloqueio automático", chkBloqueiosAutomaticos);

                    ExecutarAcao("Update " + nomeDbo + @".dbo.Unidades Set ReativaSigmaAutomatico = 0",
                        "Desabilitar bloqueio/desbloqueio automático", chkBloqueiosAutomaticos);

                    ExecutarAcao("Update " + nomeDbo + @".dbo.Unidades Set BloqueiaAutomaticamente = 0",
                        "Desabilitar bloqueio/desbloqueio automático", chkBloqueiosAutomaticos);
                }

                if (chkMensagens.Checked && chkMensagens.Enabled)
                    ExecutarAcao("Update " + nomeDbo + @".dbo.MensagensRecebidas Set Lido = 1 Where Usuário Like 'Admin'",
                        "Marcar as mensagens para usuário Admin com Lidas", chkMensagens);

                // The Status <> 'X' filter makes a rerun change no rows.
                if (chkCompromissos.Checked && chkCompromissos.Enabled)
                    ExecutarAcao("Update " + nomeDbo + @".dbo.Agenda Set Status = 'X' Where Usuário = 'Admin' And Status <> 'X'",
                        "Marcar compromissos como realizado (Usuário Admin)", chkCompromissos);

                // IF EXISTS guards the delete on bases without MailServerContas. Deferred name
                // resolution lets the batch compile when that table is missing. The base's own
                // Information_Schema is read, whatever the connection's current database.
                if (chkEnviosMailServer.Checked && chkEnviosMailServer.Enabled)
                    ExecutarAcao(@"
                        Update " + nomeDbo + @".dbo.EmailsControle Set Status = 'X' Where Status <> 'X';
                        Update " + nomeDbo + @".dbo.SMSPerfil Set Ativo = 0 Where Ativo = 1;
                        Update " + nomeDbo + @".dbo.SMSPerfil Set EmailCCo = '' Where EmailCCo <> '';
                        IF EXISTS (Select 1 From " + nomeDbo + @".Information_Schema.Tables Where Table_Catalog = '" + nomeDbo + @"' And Table_Name = 'MailServerContas')
                            Begin
                                Delete From " + nomeDbo + @".dbo.MailServerContas
                            End;", "Marcar os processos pendentes do MailServer como Enviado e Remover Configuração MailServer", chkEnviosMailServer);

                // Blanks all seven Aditivo columns on every Unidades row.
                if (chkDiretoriosAditivos.Checked && chkDiretoriosAditivos.Enabled)
                    ExecutarAcao("Update " + nomeDbo + @".dbo.Unidades Set AditivoV = '', AditivoS = '', AditivoR = '', AditivoE = '', AditivoA = '', AditivoT = '', AditivoX = ''",
                        "Remover os diretórios de Aditivos de Contrato", chkDiretoriosAditivos);

                // Each update skips blank values and values already equal to the placeholder, so
                // only real numbers are replaced and a rerun changes nothing.
                if (chkTelefones.Checked && chkTelefones.Enabled)
                    ExecutarAcao(@"
                            Update " + nomeDbo + @".dbo.Clientes Set Fone1 = '(00)  0000-0000' Where Isnull(Fone1, '') <> '' and Fone1 <> '(00)  0000-0000';
                            Update " + nomeDbo + @".dbo.Clientes Set Fone2 = '(00)  0000-0000' Where Isnull(Fone2, '') <> '' and Fone2 <> '(00)  0000-0000';
                            Update " + nomeDbo + @".dbo.Clientes Set Celular = '(00) 00000-0000' Where Isnull(Celular, '') <> '' and Celular <> '(00) 00000-0000';
                            Update " + nomeDbo + @".dbo.Clientes Set Fax = '(00)  0000-0000' Where Isnull(Fax, '') <> '' and Fax <> '(00)  0000-0000';
                            Update " + nomeDbo + @".dbo.Clientes Set TelefoneCobrança = '(00)  0000-0000' Where Isnull(TelefoneCobrança, '') <> '' and TelefoneCobrança <> '(00)  0000-0000';
                            Update " + nomeDbo + @".dbo.ProspectsContatos Set Fone1 = '(00)  0000-0000' Where Isnull(Fone1, '') <> '' and Fone1 <> '(00)  0000-0000';
                            Update " + nomeDbo + @".dbo.ProspectsContatos Set Fone2 = '(00)  0000-0000' Where Isnull(Fone2, '') <> '' and Fone2 <> '(00)  0000-0000';
                            Update " + nomeDbo + @".dbo.ProspectsContatos Set Celular = '(00) 00000-0000' Where Isnull(Celular, '') <> '' and Celular <> '(00) 00000-0000';
                            Update " + nomeDbo + @".dbo.ProspectsContatos Set Fax = '(00)  0000-0000' Where Isnull(Fax, '') <> '' and Fax <> '(00)  0000-0000';
                            Update " + nomeDbo + @".dbo.Prospects Set Fone1 = '(00)  0000-0000' Where Isnull(Fone1, '') <> '' and Fone1 <> '(00)  0000-0000';
                            Update " + nomeDbo + @".dbo.Prospects Set Fax = '(00)  0000-0000' Where Isnull(Fax, '') <> '' and Fax <> '(00)  0000-0000';", "Zerar os tefefones dos clientes", chkTelefones);

                if (chkBoletoInside.Checked && chkBoletoInside.Enabled)
                    ExecutarAcao("Update " + nomeDbo + @".dbo.BancosEmpresa Set Credencial = Null, Chave = Null",
                        "Setar NULL nos campos Credencial e Chave, tabela BancosEmpresa", chkBoletoInside);

                // Builds the batch in two steps. The last statement is an Unidades update with no
                // trailing semicolon, so the optional SET clauses can be appended directly to it.
                if (chkIntegracoes.Checked && chkIntegracoes.Enabled)
                {
                    string cmdAct = "";

                    // The probe switches to the target database with Use, so
                    // Information_Schema.Columns is read from that database.
                    string existeCmd = "Use " + nomeDbo + "; " +
                                        "Select Count(1) From Information_Schema.Columns " +
                                        "Where Table_Name = 'Unidades' And Column_Name = 'SulaméricaUsuário'";

                    // Probes through the same side the actions run on: the other-server connection
                    // or the bases connection.
                    int existeSulamericaUsClientes = rdbOutrasBases.Checked ? AlimentaObjetos.GetBuscaCampoOutraBase(existeCmd)
                        .DefaultInt() : AlimentaObjetos.GetBuscaCampoBases(existeCmd).DefaultInt();

                    cmdAct =
                        "Delete From " + nomeDbo + @".dbo.GRIntegrações;
                        Update " + nomeDbo + @".dbo.Unidades Set SolucxApiKey = '', SolucxToken = '';
                        Update " + nomeDbo + @".dbo.Empresas Set BrasPagIdLoja = '', BrasPagProducao = 0 Where Isnull(BrasPagIdLoja, '') <> '';
                        Update " + nomeDbo + @".dbo.DadosEntidades Set Descreve = '' Where CodEntidade = 104 And (Codigo Like '%account%' or Codigo Like '%code%');
                        Update " + nomeDbo + @".dbo.Unidades Set TipoIntegraçãoGR = 0, SystemsatAtiva = 0, FulltrackProdução = 0, SystemsatLogin = '', 
                        SystemsatSenha = '', SystemsatEmpresa = '', EndereçoExternoIntegra = '', EndereçoInternoIntegra = ''";

                    // Example: a count of 0 leaves the update ending at EndereçoInternoIntegra =
                    // ''. A count of 1 adds two more assignments to that same UPDATE, which would
                    // fail to compile on a base without those columns.
                    cmdAct += existeSulamericaUsClientes > 0 ? ", SulaméricaUsuário = '', SulaméricaSenha = ''" : "";

                    ExecutarAcao(cmdAct, "Limpar dados Integrações de Rastreamento, Seguradora, SMS", chkIntegracoes);
                }

                if (chkEmailSac.Checked && chkEmailSac.Enabled)
                {
                    string cmd = "Update " + nomeDbo + @".dbo.Unidades Set SacEmailAcompanhamento = Null;
                                        Update " + nomeDbo + @".dbo.Senhas Set Email = '', EmailCadastro = '', ReceberEmailAberturaSAC = 0;";

                    ExecutarAcao(cmd, "Limpar dados e-mail SAC", chkEmailSac);
                }

                if (chkAceiteDigital.Checked && chkAceiteDigital.Enabled)
                    ExecutarAcao(@"
                        Update " + nomeDbo + @".dbo.Unidades Set UsaAceite = 0 Where UsaAceite = 1;
                        Update " + nomeDbo + @".dbo.RemetenteAceiteEletronico Set Servidor = '', Email = '', Nome = '', Usuario = '', Senha = '';",
                        "Limpar dados aceite digital", chkAceiteDigital);

                // Two separate batches are needed. SQL Server compiles a whole batch before
                // running it, and an update naming a column that the same batch adds to an
                // existing table fails at compile time.
                if (chkComunicaOraculo.Checked && chkComunicaOraculo.Enabled)
                {
                    ExecutarAcao("If Not Exists (Select 1 From " + nomeDbo + ".INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Unidades' And COLUMN_NAME = 'NaoComunicaUsuarioOraculo' And TABLE_CATALOG = '" + nomeDbo + @"') " +
                        "Begin Alter Table " + nomeDbo + ".dbo.Unidades Add NaoComunicaUsuarioOraculo Bit End", "Comunicação com o Oráculo", chkComunicaOraculo);
                    // By this point the first call has already disabled the checkbox, but the
                    // block does not check it again, so this update still runs.
                    ExecutarAcao("Update " + nomeDbo + ".dbo.Unidades Set NaoComunicaUsuarioOraculo = 1", "Comunicação com o Oráculo", chkComunicaOraculo);
                }

                #region ----------- Chamar comando para alterar os Emails -----------
                // The trimmed e-mail has its quotes doubled before it is placed in the literals.
                // Clientes and Empresas are updated on every row; the other tables only where an
                // e-mail already exists.
                if (chkCliEmail.Checked && chkCliEmail.Enabled)
                {
                    string emailClientes = txtCliEmail.Text.Trim().Replace("'", "''");
                    ExecutarAcao("Update " + nomeDbo + @".dbo.Clientes Set Email = '" + emailClientes + @"'; 
                            Update " + nomeDbo + @".dbo.Empresas Set Email = '" + emailClientes + @"';
                            Update " + nomeDbo + @".dbo.Prospects Set Email = '" + emailClientes + @"' Where Isnull(Email, '') <> '';
                            Update " + nomeDbo + @".dbo.ProspectsContatos Set Email = '" + emailClientes + @"' Where Isnull(Email, '') <> '';
                            Update " + nomeDbo + @".dbo.ClientesPostos Set Email = '" + emailClientes + @"' Where Isnull(Email, '') <> '';
                            Update " + nomeDbo + @".dbo.ClientesPostos Set EmailNotaDigital = '" + emailClientes + @"' Where Isnull(EmailNotaDigital, '') <> '';
                            ",
                        "Alteração dos Emails nos cadastros de clientes", chkCliEmail);
                    // Disabling the box marks the value as applied, in line with its checkbox.
                    txtCliEmail.Enabled = false;
                }

                if (chkCliEmailNF.Checked && chkCliEmailNF.Enabled)
                {
                    // Unlike the main e-mail, this text is not trimmed before use.
                    ExecutarAcao("Update " + nomeDbo + ".dbo.Clientes Set EmailNotaDigital = '" + txtCliEmailNF.Text.Replace("'", "''") + "'",
                        "Alteração dos Emails de Nota Fiscal nos cadastros de clientes", chkCliEmailNF);
                    txtCliEmailNF.Enabled = false;
                }

                if (chkCliEmailCobranca.Checked && chkCliEmailCobranca.Enabled)
                {
                    ExecutarAcao("Update " + nomeDbo + ".dbo.Clientes Set EmailCobrança = '" + txtCliEmailCobranca.Text.Replace("'", "''") + "'",
                        "Alteração dos Emails nos cadastros de clientes", chkCliEmailCobranca);
                    txtCliEmailCobranca.Enabled = false;
                }

                if (chkEmailTestemunha.Checked && chkEmailTestemunha.Enabled)
                {
                    ExecutarAcao("Update " + nomeDbo + ".dbo.AceiteDigitalTestemunha Set Email = '" + txtEmailTestemunha.Text.Replace("'", "''") + "'",
                        "Alteração dos Emails nos cadastros de clientes", chkEmailTestemunha);
                    txtEmailTestemunha.Enabled = false;
                }
                #endregion

                #region ----------- Chamar comando para alterar dos Diretorios -----------

                // An enabled but empty path stops the whole run here. Later actions stay pending,
                // the settings are not saved and the form stays open, while finally still calls
                // ResetForm.
                if (chkDirModContratos.Checked && chkDirModContratos.Enabled)
                {
                    if (txtDirModContrato.Enabled && txtDirModContrato.Text.Trim().Equals(""))
                    {
                        Alert.Atencao("Informe o diretório de Modelos de Contrato!");
                        return;
                    }
                    else
                    {
                        // Paths from BuscaDir or VerificarPastasPadrao end with a backslash, and
                        // that form is what gets stored.
                        ExecutarAcao("Update " + nomeDbo + ".dbo.DadosEntidades Set Descreve = '" + txtDirModContrato.Text.Replace("'", "''") + "' Where CodEntidade = 107",
                            "Alteração diretório de modelos de contrato", chkDirModContratos);
                        txtDirModContrato.Enabled = false;
                    }
                }

                if (chkDirGerContrato.Checked && chkDirGerContrato.Enabled)
                {
                    if (txtDirGerContrato.Enabled && txtDirGerContrato.Text.Trim().Equals(""))
                    {
                        Alert.Atencao("Informe o diretório geração de contratos!");
                        return;
                    }
                    else
                    {
                        ExecutarAcao("Update " + nomeDbo + ".dbo.DadosEntidades Set Descreve = '" + txtDirGerContrato.Text.Replace("'", "''") + "' Where CodEntidade = 76",
                            "Alteração diretório de geração de contrato", chkDirGerContrato);
                        txtDirGerContrato.Enabled = false;
                    }
                }

                if (chkDirRemBancaria.Checked && chkDirRemBancaria.Enabled)
                {
                    if (txtDirRemBancaria.Enabled && txtDirRemBancaria.Text.Trim().Equals(""))
                    {
                        Alert.Atencao("Informe o diretório remessas bancárias!");
                        return;
                    }
                    else
                    {
                        // Sets the same folder on every BancosEmpresa row.
                        ExecutarAcao("Update " + nomeDbo + ".dbo.BancosEmpresa Set Pasta = '" + txtDirRemBancaria.Text.Replace("'", "''") + "'",
                            "Alteração diretório de geração de remessas bancárias", chkDirRemBancaria);
                        txtDirRemBancaria.Enabled = false;
                    }
                }

                if (chkDirRetBancario.Checked && chkDirRetBancario.Enabled)
                {
                    if (txtDirRetBancario.Enabled && txtDirRetBancario.Text.Trim().Equals(""))
                    {
                        Alert.Atencao("Informe o diretório retornos bacários!");
                        return;
                    }
                    else
                    {
                        ExecutarAcao("Update " + nomeDbo + ".dbo.BancosEmpresa Set PastaRetorno = '" + txtDirRetBancario.Text.Replace("'", "''") + "'",
                            "Alteração diretório de geração de retornos bancários", chkDirRetBancario);
                        txtDirRetBancario.Enabled = false;
                    }
                }

                if (chkDirRetBancarioSeg.Checked && chkDirRetBancarioSeg.Enabled)
                {
                    if (txtDirRetBancarioSeg.Enabled && txtDirRetBancarioSeg.Text.Trim().Equals(""))
                    {
                        Alert.Atencao("Informe o diretório retornos bacários!");
                        return;
                    }
                    else
                    {
                        ExecutarAcao("Update " + nomeDbo + ".dbo.BancosEmpresa Set PastaSegurança = '" + txtDirRetBancarioSeg.Text.Replace("'", "''") + "'",
                            "Alteração diretório da pasta de segurança de retornos bancários", chkDirRetBancarioSeg);
                        txtDirRetBancarioSeg.Enabled = false;
                    }
                }

                if (chkDirArquivos.Checked && chkDirArquivos.Enabled)
                {
                    if (txtDirArquivos.Enabled && txtDirArquivos.Text.Trim().Equals(""))
                    {
                        Alert.Atencao("Informe o diretório de Arquivos!");
                        return;
                    }
                    else
                    {
                        // The same folder is written to two DadosEntidades rows under one
                        // checkbox. The first call disables the checkbox, and the second runs
                        // anyway.
                        ExecutarAcao("Update " + nomeDbo + ".dbo.DadosEntidades Set Descreve = '" + txtDirArquivos.Text.Replace("'", "''") + "' Where CodEntidade = 87",
                            "Alteração diretório da pasta de Arquivos", chkDirArquivos);

                        ExecutarAcao("Update " + nomeDbo + ".dbo.DadosEntidades Set Descreve = '" + txtDirArquivos.Text.Replace("'", "''") + "' Where CodEntidade = 172",
                            "Alteração diretório da pasta de Fotos", chkDirArquivos);

                        txtDirArquivos.Enabled = false;
                    }
                }

                if (chkDirXmlNfse.Checked && chkDirXmlNfse.Enabled)
                {
                    if (txtDirXmlNfse.Enabled && txtDirXmlNfse.Text.Trim().Equals(""))
                    {
                        Alert.Atencao("Informe o diretório geração de XML NFS-e!");
                        return;
                    }
                    else
                    {
                        // Same Use-then-probe pattern as the integrations block, this time for the
                        // NFS-e folder column.
                        string existeCmd = "Use " + nomeDbo + "; " +
                            "Select Count(1) From Information_Schema.Columns " +
                            "Where Table_Name = 'ParametrosNFSe' And Column_Name = 'PastaXMLs'";

                        string existeNFse = rdbOutrasBases.Checked ? AlimentaObjetos.GetBuscaCampoOutraBase(existeCmd) : AlimentaObjetos.GetBuscaCampoBases(existeCmd);

                        // The scalar is compared as the string "1". When the column is absent the
                        // probe gives "0", and the action is marked done without any update.
                        if (existeNFse.Equals("1"))
                        {
                            ExecutarAcao("Update " + nomeDbo + ".dbo.ParametrosNFSe Set PastaXMLs = '" + txtDirXmlNfse.Text.Replace("'", "''") + "'",
                                "Alteração diretório de XML NFS-e", chkDirXmlNfse);
                            txtDirXmlNfse.Enabled = false;
                        }
                        else
                        {
                            // The else path does not go through ExecutarAcao, so it disables the
                            // checkbox itself to record the action as done.
                            LimparTextoLabel(lblMsg);
                            chkDirXmlNfse.Enabled = false;
                            txtDirXmlNfse.Enabled = false;
                        }
                    }
                }
                #endregion

                #region ----------- Salvar os diretórios que o usuário informou -----------
                // Reached only when no directory check returned early and nothing threw. The
                // boxes' current text, including any blank paths for unchecked actions, becomes
                // the next Load's values.
                propriedades.salvaTxtDirModContrato = txtDirModContrato.Text;
                propriedades.salvaTxtDirGerContrato = txtDirGerContrato.Text;
                propriedades.salvaTxtDirRemBancaria = txtDirRemBancaria.Text;
                propriedades.salvaTxtDirXmlNfse = txtDirXmlNfse.Text;
                propriedades.salvaTxtDirRetBancario = txtDirRetBancario.Text;
                propriedades.salvaTxtDirRetBancarioSeg = txtDirRetBancarioSeg.Text;
                propriedades.salvaTxtDirArquivos = txtDirArquivos.Text;
                propriedades.salvaTxtClieEmail = txtCliEmail.Text;
                propriedades.salvaTxtClieEmailNF = txtCliEmailNF.Text;
                propriedades.salvaTxtClieEmailCobranca = txtCliEmailCobranca.Text;
                propriedades.salvaTxtEmailTestemunha = txtEmailTestemunha.Text;
                propriedades.Save(); 
                #endregion

                //Habilitar Botoões
                btnExecutar.Enabled = true;
                lbInverter.Enabled = true;
                // Shown even when some actions reported errors, because ExecutarQuery swallows
                // them.
                Alert.Informacao("Ações executadas com sucesso!");
                Close();
            }
            catch (Exception er)
            {
                // Unexpected exceptions, such as a failing column probe, land here. The actions
                // that already ran keep their checkboxes disabled.
                ResetForm();
                Alert.Erro("Erro ao executar as ações do Service Reset!\r\n" + er.Message);
            }
            finally
            {
                // The flag is cleared and ResetForm runs on every exit, including the early
                // returns and the successful close.
                isLoading = false;
                ResetForm();
            }
        }
        #endregion

        /// <summary>
        /// Unlocks the base selection, Executar and the invert link, and clears the status text.
        /// Checkbox states are left alone, so completed actions remain marked as done.
        /// </summary>
        private void ResetForm()
        {
            lblMsg.Text = "";
            pnlSelecaoBases.Enabled = true;
            btnExecutar.Enabled = true;
            lbInverter.Enabled = true;
        }

        /// <summary>
        /// Changing the selection has no effect by itself; BtnExecutar_Click reads listBases.Text
        /// when it runs.
        /// </summary>
        private void ListBases_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
