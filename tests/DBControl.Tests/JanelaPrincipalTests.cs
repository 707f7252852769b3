/*
 * Drives the real startup, the main window and the settings dialogs through their private controls
 * and handlers, reached with Privado, while Mensagens.Legendas lists the captions of the message
 * boxes they raise. Tests that write to settings, DadoEntidade rows or databases either record the
 * earlier values or create uniquely named entries. They put these back in a finally block, so a
 * failed assertion still leaves the store as it was. Esperar pumps the message loop for the
 * window's asynchronous work before anything is asserted.
 */
using ControlaBases;
using ControlaBases.Classes;
using ControlaBases.Views;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Settings = ControlaBases.Properties.Settings;

namespace DBControl.Tests
{
    /// <summary>
    /// The start, the main window and what its settings dialog (FormConfiguracoesGerais) opens
    /// and writes, on the stand-ins.
    /// </summary>
    public class JanelaPrincipalTests
    {
        // Lets the window's message loop run until pronto holds (timers, Shown), ten seconds at most.
        private static void Esperar(Func<bool> pronto)
        {
            var relogio = Stopwatch.StartNew();
            while (!pronto() && relogio.Elapsed < TimeSpan.FromSeconds(10))
                System.Windows.Forms.Application.DoEvents();
            // This final check fails the test when the ten seconds run out, so a timeout is
            // reported as such instead of surfacing later as an index error.
            Assert.True(pronto());
        }

        /// <summary>
        /// Reads Campo1 of the DadoEntidade row picked by condicao, trimmed so that padded text
        /// compares equal to values such as "45".
        /// </summary>
        private static string Campo(string condicao) => AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", condicao).Trim();

        [Fact]
        public void ForaDoDominioDaEmpresaAvisaENaoAbreAJanela()
        {
            var pediuLogin = false;
            using (var mensagens = new Mensagens())
            using (Privado.Quando<FormLogin>(f => f.Visible, login => { pediuLogin = true; login.Close(); }))
            {
                // Main is private and static, so it is invoked by reflection with no arguments.
                // Here it returns without the login form ever becoming visible.
                typeof(global::DBControl.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

                Assert.Equal(new[] { "DBControl - Aviso" }, mensagens.Legendas);
                Assert.False(pediuLogin);
            }
        }

        [Fact]
        public void DepoisDoLoginOsBotoesPoemSuasTelasNoConteudo()
        {
            using (new Mensagens())
            using (Privado.Quando<FormLogin>(f => f.Visible, login =>
            {
                // The handler runs once the login form is visible and signs in as administrator by
                // filling the boxes and clicking, as a user would.
                Privado.Campo<TextBox>(login, "txtLogin").Text = Sessao.EmailAdmin;
                Privado.Campo<TextBox>(login, "txtSenha").Text = Sessao.SenhaAdmin;
                Privado.Campo<Button>(login, "btnEntrar").PerformClick();
            }))
            using (var janela = new DbControl())
            {
                janela.Show();
                var conteudo = Privado.Campo<Panel>(janela, "pnlConteudo");
                // The first screen is placed through the message loop after Show, so the test
                // waits on the panel instead of reading it at once.
                Esperar(() => conteudo.Controls.Count > 0);
                Assert.IsType<UCProcessos>(conteudo.Controls[0]);
                Assert.Equal("Usuário: Administrador", Privado.Campo<ToolStripLabel>(janela, "lbUsuario").Text);

                // Each toolbar button replaces the panel's first control with its own screen.
                // Ending on btnProcessos checks that the first screen can come back after the
                // others.
                foreach (var (botao, tela) in new[] { ("btnUsuarios", typeof(UCControleUsuarios)), ("btnAvaliacoes", typeof(UCAvaliacaoPendentes)),
                    ("btnRelatorios", typeof(UCRelatorios)), ("btnBasesGenericas", typeof(UCBasesGenericas)), ("btnProcessos", typeof(UCProcessos)) })
                {
                    Privado.Campo<ToolStripButton>(janela, botao).PerformClick();
                    Assert.IsType(tela, conteudo.Controls[0]);
                }
            }
        }

        [Fact]
        public void ConexaoDoBancoRecusaSenhaErradaEGravaAsBoas()
        {
            // A fresh Settings loads the stored values, so antes is the snapshot that later
            // instances are compared against.
            var antes = new Settings();
            using (var mensagens = new Mensagens())
            using (var conexao = new FormConexaoBanco())
            {
                conexao.Show();
                Privado.Campo<TextBox>(conexao, "txtSenha").Text = "errada";
                Privado.Chamar(conexao, "btnGravar_Click");
                Assert.Equal(new[] { "DB Control - Erro" }, mensagens.Legendas);
                // A refused connection must save nothing: a new Settings still reads the old
                // password.
                Assert.Equal(antes.Senha, new Settings().Senha);

                // The same server, named with its port.
                Privado.Campo<TextBox>(conexao, "txtSenha").Text = antes.Senha;
                // Adding the port makes the saved Servidor differ from antes, which proves that
                // this second save happened.
                Privado.Campo<TextBox>(conexao, "txtServidor").Text = antes.Servidor + ",1433";
                Privado.Chamar(conexao, "btnGravar_Click");
                Assert.Equal("DB Control - Aviso", mensagens.Legendas.Last());
            }

            // Read from a new instance after the form is disposed, so the assertions see what was
            // actually saved.
            var gravadas = new Settings();
            try
            {
                Assert.Equal(antes.Servidor + ",1433", gravadas.Servidor);
                Assert.Equal(antes.Senha, gravadas.Senha);
            }
            finally
            {
                // Only Servidor changed, so only it is put back and saved, keeping later tests on
                // the original server name.
                gravadas.Servidor = antes.Servidor;
                gravadas.Save();
            }
        }

        [Fact]
        public void ConfiguracoesGravamOsPrazosEAIntegracaoComOMovidesk()
        {
            // Each condition picks one DadoEntidade row by Entidade_id and DadoEntidade_Id. Their
            // Campo1 values receive the evaluation days, the removal days for generic bases and
            // the ticket-integration flag that the three buttons write.
            const string ars = "Where Entidade_id = 11 and DadoEntidade_Id = 2254082", genericas = "Where Entidade_id = 12 and DadoEntidade_Id = 2266076",
                movidesk = "Where Entidade_id = 13 and DadoEntidade_Id = 2294450";
            var antes = new[] { ars, genericas, movidesk }.Select(Campo).ToArray();
            try
            {
                using (new Mensagens())
                using (var configuracoes = new FormConfiguracoesGerais(Sessao.Abrir()))
                {
                    configuracoes.Show();
                    Privado.Campo<NumericUpDown>(configuracoes, "nudDiasAvaliacaoARs").Value = 45;
                    Privado.Campo<NumericUpDown>(configuracoes, "nudDiasExclusaoGenericasSemProcessos").Value = 12;
                    // The box is set opposite to the stored flag: "1" becomes unchecked and
                    // anything else becomes checked, so the save must change the row either way.
                    Privado.Campo<CheckBox>(configuracoes, "CkbMovideskAtiva").Checked = antes[2] != "1";
                    Privado.Chamar(configuracoes, "BtnGravarConfigAvaliacaoARs_Click");
                    Privado.Chamar(configuracoes, "BtnGravaDiasExclusaoGenericas_Click");
                    Privado.Chamar(configuracoes, "BtnGravaMovidesk_Click");
                }

                Assert.Equal("45", Campo(ars));
                Assert.Equal("12", Campo(genericas));
                // The flag is expected to be inverted: "1" turns into "0", and any other value
                // into "1".
                Assert.Equal(antes[2] == "1" ? "0" : "1", Campo(movidesk));
            }
            finally
            {
                // Writes each original value back as quoted text, so a failed assertion does not
                // leave changed settings behind.
                AlimentaObjetos.SetAlteraCampos("DadoEntidade", ars, "Campo1 = '" + antes[0] + "'");
                AlimentaObjetos.SetAlteraCampos("DadoEntidade", genericas, "Campo1 = '" + antes[1] + "'");
                AlimentaObjetos.SetAlteraCampos("DadoEntidade", movidesk, "Campo1 = '" + antes[2] + "'");
            }
        }

        [Fact]
        public void RemocaoDosLogsDeixaABaseDoProcessoAbertoEmRecuperacaoCompleta()
        {
            // Eight hex digits of a new Guid keep the database name unique between runs.
            var banco = "dblog_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Sessao.RestaurarService(banco);
            // Starting in simple recovery gives the button something to change; the model is read
            // back from sys.databases afterwards.
            AlimentaObjetos.GetBuscaDinamicaBases("alter database [" + banco + "] set recovery simple");
            // This row ties the new database to a process with status 'A', the case whose database
            // must end in FULL recovery.
            AlimentaObjetos.SetInsereRegistro("ProcessoChamado", "NomeEmpresa, Chamado, Base, Status", "'Cliente Teste', 1, '" + banco + "', 'A'");
            try
            {
                using (var mensagens = new Mensagens())
                using (var configuracoes = new FormConfiguracoesGerais(Sessao.Abrir()))
                {
                    configuracoes.Show();
                    Privado.Chamar(configuracoes, "btRemoverLogs_Click");
                    // Exactly two boxes appear, in this order: the confirmation first, then the
                    // warning.
                    Assert.Equal(new[] { "DB Control - Confirmação", "DB Control - Aviso" }, mensagens.Legendas);
                }

                Assert.Equal("FULL", AlimentaObjetos.GetBuscaDinamicaBases("select recovery_model_desc from sys.databases where name = '" + banco + "'").Rows[0][0]);
            }
            finally
            {
                // The process row is in the control database and the test database sits on the
                // server reached by ConnBancos, so each cleanup step uses its own connection.
                new SqlCommand("Delete From ProcessoChamado Where Base = '" + banco + "'", Persist.ConnDbControl()).ExecuteNonQuery();
                new SqlCommand("Drop Database [" + banco + "]", Persist.ConnBancos()).ExecuteNonQuery();
            }
        }

        [Fact]
        public void MonitorMostraABaseDaFilaDeRestauracao()
        {
            // A random six-digit description keeps this row apart from others in the queue and
            // lets cleanup delete only it.
            var ticket = "Ticket " + new Random().Next(100000, 999999);
            // Campo1, Campo2 and Campo3 carry the user, the database and the machine; the machine
            // is not expected among the list's columns.
            AlimentaObjetos.SetInsereRegistro("DadoEntidade", "Entidade_id, Descricao, Campo1, Campo2, Campo3, Codigo", "9, '" + ticket + "', 'Administrador', 'dbmonitor', 'OUTRA-MAQUINA', 0");
            try
            {
                using (new Mensagens())
                using (var monitor = new FormRestauracoesAtual(Sessao.Abrir()))
                {
                    monitor.Show();
                    var lista = Privado.Campo<ListView>(monitor, "listaRestAtual");
                    // The list fills through the message loop, so the test waits until the new row
                    // appears.
                    Esperar(() => lista.Items.Cast<ListViewItem>().Any(i => i.Text == ticket));

                    var linha = lista.Items.Cast<ListViewItem>().Single(i => i.Text == ticket);
                    // The columns come from Descricao, Campo1 and Campo2, in that order.
                    Assert.Equal(new[] { ticket, "Administrador", "dbmonitor" }, linha.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                    // The header embeds the count of every row in the list, not only this one.
                    Assert.Equal("Existe(m) " + lista.Items.Count + " Base(s) sendo restaurada(s) neste momento:", Privado.Campo<Label>(monitor, "lbHeader").Text);
                }
            }
            finally
            {
                new SqlCommand("Delete From DadoEntidade Where Entidade_id = 9 and Descricao = '" + ticket + "'", Persist.ConnDbControl()).ExecuteNonQuery();
            }
        }
    }
}
