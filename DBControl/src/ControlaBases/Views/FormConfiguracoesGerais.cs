/*
 * Backs the general settings screen. On load it reads settings from the DadoEntidade table into
 * the controls, matching rows by Entidade_id plus either Descricao or a fixed DadoEntidade_Id, and
 * lets only an administrator edit the server group. Each Gravar button writes its group back
 * through AlimentaObjetos. The server group inserts a row when none exists and updates it
 * otherwise, while the other groups only update. The remaining buttons open other forms, shrink
 * the transaction logs of the databases named in processoChamado, or exit and start the updater.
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
    public partial class FormConfiguracoesGerais : Form
    {
        /// <summary>
        /// Supplies the logged-in user and is handed on to FormRestauracoesAtual.
        /// </summary>
        private readonly Controller _controller;

        /// <summary>
        /// Expression-bodied, so every read calls ObterUsuarioLogado again; the Load handler reads
        /// it ten times.
        /// </summary>
        private Usuario _usuario => _controller.ObterUsuarioLogado();

        public FormConfiguracoesGerais(Controller controller)
        {
            // Must run before anything else here, because the control fields only exist after it.
            this.InitializeComponent();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            _controller = controller;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL literal that callers build
        /// by concatenation, e.g. O'Brien becomes O''Brien; null becomes an empty string.
        /// </summary>
        private static string TextoSql(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Sets permissions first, then fills the fields. Server settings use Entidade_id 2 keyed
        /// by Descricao; the other groups are single rows addressed by a fixed DadoEntidade_Id.
        /// </summary>
        private void FormConfiguracoesGerais_Load(object sender, EventArgs e)
        {
            txtIpServidor.ReadOnly = !_usuario.Administrador;
            txtUsuarioServidor.ReadOnly = !_usuario.Administrador;
            txtSenhaServidor.ReadOnly = !_usuario.Administrador;
            btGravarConfBases.Enabled = _usuario.Administrador;
            btConexaoOraculo.Enabled = _usuario.Administrador;
            txtcaminhoBases.Enabled = _usuario.Administrador;
            btBuscaCaminhoBases.Enabled = _usuario.Administrador;
            cbRemoveLog.Enabled = _usuario.Administrador;
            txtManterLog.ReadOnly = !_usuario.Administrador;
            btRemoverLogs.Enabled = _usuario.Administrador;

            txtIpServidor.Text = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Ip'").Trim();
            txtUsuarioServidor.Text = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Usuario'").Trim();
            txtSenhaServidor.Text = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Senha'").Trim();
            txtcaminhoBases.Text = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Caminho'").Trim();
            txtManterLog.Text = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Quantidade Manter Log Banco'").Trim();
            // Only the exact stored text "1" after trimming counts as checked; any other value
            // leaves the box unchecked.
            cbRemoveLog.Checked = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Remove Log Banco'").Trim() == "1";
            
            // Falls back to 1 through DefaultInt. The NumericUpDown range is 1 to 720, and the
            // Value setter throws for anything outside it, so a stored 0 or 1000 aborts the rest
            // of the load.
            nudDiasAvaliacaoARs.Value = AppExtensions.DefaultInt(AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 11 and DadoEntidade_Id = 2254082"), 1);
            nudDiasExclusaoGenericasSemProcessos.Value = AppExtensions.DefaultInt(AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 12 and DadoEntidade_Id = 2266076"), 1);
            txtVersaoMinimaObrigatoria.Text = Controle.GetVersaoMinimaObrigatoria();

            CkbMovideskAtiva.Checked = false;
            // The earlier false assignment does not affect the result; the checkbox ends up
            // checked only when Campo1 trims to "1".
            CkbMovideskAtiva.Checked = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 13 and DadoEntidade_Id = 2294450").Trim() == "1";

            // The MB field is editable only if log removal was on at load time.
            txtManterLog.Enabled = cbRemoveLog.Checked;
        }

        private void BtBuscaCaminhoBases_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancelling the dialog leaves the current path unchanged.
                if (fbdDbf.ShowDialog() == DialogResult.OK)
                {
                    txtcaminhoBases.Text = fbdDbf.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                Alert.Erro("Local: " + ex.Source + "\nErro:" + ex.Message);
            }
        }

        /// <summary>
        /// Validates only that the MB field is non-empty when removal is checked; it does not check
        /// that it is numeric. Each setting is then upserted in turn: a count of rows is taken,
        /// zero inserts a new Entidade_id 2 row, and otherwise every matching row is updated. A
        /// failure partway leaves the earlier settings already written.
        /// </summary>
        private void btGravarConfBases_Click(object sender, EventArgs e)
        {
            try
            {
                if (cbRemoveLog.Checked && txtManterLog.Text == "")
                {
                    Alert.Informacao("Informe a quantidade em MB de Logs a serem mantidos!");
                    txtManterLog.Focus();
                    return;
                }
                // The count query's result arrives as text and is converted here, e.g. "1" means
                // update rather than insert.
                if (Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("count(*) as qtde", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Ip'")) == 0)
                {
                    AlimentaObjetos.SetInsereRegistro("DadoEntidade", "Campo1, Descricao, Entidade_id", "'" + TextoSql(txtIpServidor.Text.Trim()) + "', 'Ip', 2");
                }
                else
                {
                    AlimentaObjetos.SetAlteraCampos("DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Ip'", ("Campo1 = '" + TextoSql(txtIpServidor.Text.Trim()) + "'"));
                }
                if (Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("count(*) as qtde", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Usuario'")) == 0)
                {
                    AlimentaObjetos.SetInsereRegistro("DadoEntidade", "Campo1, Descricao, Entidade_id", "'" + TextoSql(txtUsuarioServidor.Text.Trim()) + "', 'Usuario', 2");
                }
                else
                {
                    AlimentaObjetos.SetAlteraCampos("DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Usuario'", ("Campo1 = '" + TextoSql(txtUsuarioServidor.Text.Trim()) + "'"));
                }
                if (Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("count(*) as qtde", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Senha'")) == 0)
                {
                    AlimentaObjetos.SetInsereRegistro("DadoEntidade", "Campo1, Descricao, Entidade_id", "'" + TextoSql(txtSenhaServidor.Text.Trim()) + "', 'Senha', 2");
                }
                else
                {
                    AlimentaObjetos.SetAlteraCampos("DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Senha'", ("Campo1 = '" + TextoSql(txtSenhaServidor.Text.Trim()) + "'"));
                }
                if (Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("count(*) as qtde", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Caminho'")) == 0)
                {
                    AlimentaObjetos.SetInsereRegistro("DadoEntidade", "Campo1, Descricao, Entidade_id", "'" + TextoSql(txtcaminhoBases.Text.Trim()) + "', 'Caminho', 2");
                }
                else
                {
                    AlimentaObjetos.SetAlteraCampos("DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Caminho'", ("Campo1 = '" + TextoSql(txtcaminhoBases.Text.Trim()) + "'"));
                }
                if (Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("count(*) as qtde", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Remove Log Banco'")) == 0)
                {
                    // Stored as the text "1" or "0", matching what the Load handler compares
                    // against.
                    AlimentaObjetos.SetInsereRegistro("DadoEntidade", "Campo1, Descricao, Entidade_id", "'" + (cbRemoveLog.Checked ? "1" : "0") + "', 'Remove Log Banco', 2");
                }
                else
                {
                    AlimentaObjetos.SetAlteraCampos("DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Remove Log Banco'", ("Campo1 = '" + (cbRemoveLog.Checked ? "1" : "0") + "'"));
                }
                // The MB amount is written only while removal is checked, so unchecking keeps the
                // previously stored amount. It is also saved untrimmed, unlike the other fields.
                if (cbRemoveLog.Checked)
                {
                    if (Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("count(*) as qtde", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Quantidade Manter Log Banco'")) == 0)
                    {
                        AlimentaObjetos.SetInsereRegistro("DadoEntidade", "Campo1, Descricao, Entidade_id", "'" + TextoSql(txtManterLog.Text) + "', 'Quantidade Manter Log Banco', 2");
                    }
                    else
                    {
                        AlimentaObjetos.SetAlteraCampos("DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Quantidade Manter Log Banco'", ("Campo1 = '" + TextoSql(txtManterLog.Text) + "'"));
                    }
                }
                Alert.Informacao("Configurações gravadas com sucesso!\r\nPrograma precisa ser fechado.");
                // Closes the whole application right after saving, as the message says.
                Application.Exit();
            }
            catch (Exception ex)
            {
                Alert.Erro("Local: " + ex.Source + "\nErro:" + ex.Message);
            }

        }


        private void btConexaoSql_Click(object sender, EventArgs e)
        {
            FormConexaoBanco fconexao = null;
            // Matches open forms by Name; if several match, the last one wins. Otherwise a new
            // instance is created and shown through AlimentaObjetos.Show.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.Name == "FormConexaoBanco") fconexao = frm as FormConexaoBanco;
            }
            if (fconexao == null) fconexao = new FormConexaoBanco();
            AlimentaObjetos.Show(fconexao);
        }

        /// <summary>
        /// Same reuse-or-create lookup as the SQL Server button, keyed on the Name
        /// FormConexaoOraculo.
        /// </summary>
        private void btConexaoOraculo_Click(object sender, EventArgs e)
        {
            FormConexaoOraculo fconexao = null;
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.Name == "FormConexaoOraculo") fconexao = frm as FormConexaoOraculo;
            }
            if (fconexao == null) fconexao = new FormConexaoOraculo();
            AlimentaObjetos.Show(fconexao);
        }

        private void btRemoverLogs_Click(object sender, EventArgs e)
        {
            // Asks for confirmation, then reads the stored MB amount. That amount comes from the
            // database, not from the text box, so unsaved edits are ignored.
            if (Alert.Questao("Confirma exlusão de Logs de Todas as Bases do Servidor?"))
            {
                FormProgresso FProgresso;
                FProgresso = new FormProgresso();
                try
                {
                    btRemoverLogs.Enabled = false;
                    int qtdMB = 0;
                    try
                    {
                        // If the setting is missing or not a whole number, no log is shrunk.
                        qtdMB = Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Quantidade Manter Log Banco'").Trim());
                    }
                    catch
                    {
                        Alert.Atencao("Informe a Quantidade de Log a Manter nas Configurações!");
                        btRemoverLogs.Enabled = true;
                        return;
                    }

                    // Group By yields one row per distinct non-empty Base among processoChamado
                    // rows whose status is not F; the row count sets the progress maximum.
                    DataTable nBases = AlimentaObjetos.GetBuscaDinamica("Base", "processoChamado", "where status != 'F' and isnull(Base, '') != '' Group By Base");
                    FProgresso.pbProgresso.Maximum = nBases.Rows.Count;
                    FProgresso.pbProgresso.Value = 0;
                    FProgresso.lbStatus.Text = "Removendo Logs. Aguarde!";
                    FProgresso.Show();

                    foreach (DataRow bases in nBases.Rows)
                    {
                        string nomeBase = bases["Base"].ToString();
                        // Brackets the name for direct use, doubling any closing bracket (a]b
                        // becomes [a]]b]). The second copy also doubles single quotes, because it
                        // is embedded inside the @SQLString literal (O'x becomes [O''x]).
                        string baseSql = "[" + nomeBase.Replace("]", "]]") + "]";
                        string baseDinamica = baseSql.Replace("'", "''");
                        try
                        {
                            // First reads the LOG file name from that database's
                            // sys.database_files. It then builds and runs a dynamic batch that
                            // switches to the database, sets recovery to SIMPLE, shrinks the log
                            // file to qtdMB megabytes and sets recovery back to FULL.
                            using (SqlCommand cmdSql = new SqlCommand("declare @SQLString  nvarchar(max) " +
                            "declare @Log Nvarchar(100) select @Log = name from " + baseSql + ".sys.database_files Where type_desc = 'LOG' " +
                            "set @SQLString = 'Use " + baseDinamica + " ALTER DATABASE " + baseDinamica + " SET RECOVERY SIMPLE WITH NO_WAIT " +
                            "' + ' DBCC SHRINKFILE('+ @Log +', " + qtdMB.ToString() + ") " +
                            "ALTER DATABASE " + baseDinamica + " SET RECOVERY FULL WITH NO_WAIT' exec sp_executesql @SQLString", Persist.ConnBancos()))
                            {
                                // CommandTimeout is in seconds, so 300000 allows each base's
                                // shrink to run for days.
                                cmdSql.CommandTimeout = 300000;
                                cmdSql.ExecuteNonQuery();
                            }
                        }
                        catch (Exception)
                        {
                        }
                        FProgresso.pbProgresso.Value = FProgresso.pbProgresso.Value + 1;
                        // Percentage of bases done, e.g. 3 of 8 gives 37.5, which Convert.ToInt32
                        // rounds to the even integer 38.
                        int porcentagem = Convert.ToInt32((Convert.ToDouble(FProgresso.pbProgresso.Value) / Convert.ToDouble(FProgresso.pbProgresso.Maximum)) * 100);
                        // Text drawn with CreateGraphics is not retained, so the next repaint of
                        // the bar erases it until it is drawn again on the next iteration.
                        using (System.Drawing.Graphics grafico = FProgresso.pbProgresso.CreateGraphics())
                        using (System.Drawing.Font fonte = new System.Drawing.Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Regular))
                            grafico.DrawString(porcentagem.ToString() + "%", fonte, System.Drawing.Brushes.Black, new System.Drawing.PointF(FProgresso.pbProgresso.Width / 2 - 10, FProgresso.pbProgresso.Height / 2 - 7));
                        FProgresso.BringToFront();
                        // Everything runs on the UI thread, so this pumps messages between bases
                        // to let the progress form repaint and respond.
                        Application.DoEvents();
                    }
                    FProgresso.Close();
                    btRemoverLogs.Enabled = true;
                    Alert.Informacao("Processo Concluído!");
                }
                catch (Exception ex)
                {
                    // The error path re-enables the button and closes the progress form, just as
                    // the success path does.
                    btRemoverLogs.Enabled = true;
                    Alert.Erro("Local: " + ex.Source + "\nErro:" + ex.Message);
                    FProgresso.Close();
                }
            }
        }

        private void btMonRest_Click(object sender, EventArgs e)
        {
            FormRestauracoesAtual FRestAtual;
            // A fresh instance is built first. If a form of the same type is already open, that
            // one is shown instead.
            FRestAtual = new FormRestauracoesAtual(_controller);
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.GetType() == FRestAtual.GetType())
                {
                    FRestAtual = frm as FormRestauracoesAtual;
                    break;
                }
            }
            // Hides the restore label and button, so the form opens for monitoring only.
            FRestAtual.label2.Visible = false;
            FRestAtual.btRestaurar.Visible = false;
            FRestAtual.Show();
        }

        private void BtnAtualizarSistema_Click(object sender, EventArgs e)
        {
            if (Alert.Questao("Confirma Atualizaçao do Sistema?"))
            {
                // Application.Exit only starts the shutdown and returns, so the updater in the
                // startup folder is still launched by the next line.
                Application.Exit();
                System.Diagnostics.Process.Start(Application.StartupPath + @"\AtualizaDbcontrol.exe");
            }
        }

        private void BtnGravarConfigAvaliacaoARs_Click(object sender, EventArgs e)
        {
            // Update only, with no insert branch, unlike the server group. The stored text is the
            // decimal value, e.g. "30".
            AlimentaObjetos.SetAlteraCampos("DadoEntidade", "Where Entidade_id = 11 and DadoEntidade_Id = 2254082", ("Campo1 = '" + nudDiasAvaliacaoARs.Value.ToString() + "'"));
            Alert.Informacao($"Prazo para avaliar ARs alterado para {nudDiasAvaliacaoARs.Value} dias!");
        }

        private void BtnGravaVersaoMinimaObrigatoria_Click(object sender, EventArgs e)
        {
            // Disabled while saving so a second click cannot start another write.
            btnGravaVersaoMinimaObrigatoria.Enabled = false;
            Controle.SetVersaoMinimaObrigatoria(txtVersaoMinimaObrigatoria.Text);
            Alert.Informacao("Versão Miínima Obrigatória gravada com sucesso!");
            btnGravaVersaoMinimaObrigatoria.Enabled = true;
        }

        private void BtnGravaDiasExclusaoGenericas_Click(object sender, EventArgs e)
        {
            AlimentaObjetos.SetAlteraCampos("DadoEntidade", "Where Entidade_id = 12 and DadoEntidade_Id = 2266076", ("Campo1 = '" + nudDiasExclusaoGenericasSemProcessos.Value.ToString() + "'"));
            Alert.Informacao($"Prazo para excluir bases genéricas sem processos alterado para {nudDiasExclusaoGenericasSemProcessos.Value} dias!");
        }

        private void BtnGravaMovidesk_Click(object sender, EventArgs e)
        {
            // Saves the flag as 1 or 0 in Campo1 and the upper-cased name of this machine in
            // Campo2.
            AlimentaObjetos.SetAlteraCampos("DadoEntidade", "Where Entidade_id = 13 and DadoEntidade_Id = 2294450", ("Campo1 = '" + (CkbMovideskAtiva.Checked ? 1 : 0).ToString() + "', Campo2 = '" + SystemInformation.ComputerName.Trim().ToUpper() + "'"));
            Alert.Informacao("Integração com o Movidesk " + (CkbMovideskAtiva.Checked ? "Ativada" : "Desativada") + "!\r\nO programa deve ser fechado em todas as máquinas, para que a alteração tenha efeito.");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Closes only this form; the application keeps running.
            this.Close();
        }
    }
}
