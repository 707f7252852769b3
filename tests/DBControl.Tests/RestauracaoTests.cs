/*
 * Drives database restores through the shared administrator Controller and then reads the
 * resulting rows back as text to check what each restore recorded. Each test uses its own random
 * six-digit ticket or a unique GEN_ database name, so repeated runs on the same server do not
 * collide. When a restore opens the modal FormEscolheBase, a Privado.Quando timer answers it on
 * the message loop, which needs the WinForms synchronization context installed by the constructor.
 */
using ControlaBases.Classes;
using ControlaBases.Views;
using DBControl.Domain.Models;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Base = DBControl.Domain.Models.Base;

namespace DBControl.Tests
{
    /// <summary>
    /// Restores through the Controller and FormRestauracao on the SQL Server stand-in.
    /// </summary>
    public class RestauracaoTests
    {
        /// <summary>
        /// Returns one column as a string; condicao is the whole Where clause, built by
        /// concatenation in each test, so the expected values are text such as "False" or "1".
        /// </summary>
        private static string Campo(string campo, string tabela, string condicao) => AlimentaObjetos.GetBuscaCampo(campo, tabela, condicao);

        /// <summary>
        /// xUnit builds a new instance for every test, so the context is installed before each one
        /// runs.
        /// </summary>
        public RestauracaoTests()
        {
            // The restore form resumes on the window's message loop, as in the program.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        [Fact]
        public void RestauracaoParaTicketCriaABaseEOProcessoEEsvaziaAFila()
        {
            var controller = Sessao.Abrir();
            // Next's upper bound is exclusive, so tickets run from 100000 to 999998, and the
            // restored base is named "db" plus the ticket, e.g. 123456 gives "db123456".
            var ticket = new Random().Next(100000, 999999);
            // The base starts with an empty name; the restore fills pc.Base.Nome, which the first
            // assert checks.
            var pc = new Processo { TicketMovidesk = ticket, NomeEmpresa = "Cliente Teste", Base = new Base(""), Status = "A", Movidesk = true };

            // No Quando handler is registered here, so a FormEscolheBase opened during this call
            // would not be answered.
            controller.IniciaRestauracao(pc, Sessao.Backup("Service.bak"), false, controller.ObterUsuarioLogado().IdMovidesk);

            Assert.Equal("db" + ticket, pc.Base.Nome);
            Assert.True(controller.ExisteBase(pc.Base.Nome).Result);
            Assert.Equal("A", Campo("Status", "ProcessoChamado", "Where Chamado = " + ticket + " and Base = '" + pc.Base.Nome + "'"));
            // Generica is False for a ticket restore, unlike the generic restore test, which
            // expects True.
            Assert.Equal("False", Campo("Generica", "Bases", "Where Base = '" + pc.Base.Nome + "'"));
            Assert.Equal("1", Campo("Count(1)", "BaseMovimento", "Where base = '" + pc.Base.Nome + "'"));
            // After the restore returns, no DadoEntidade rows with Entidade_id 9 may remain; the
            // failing-restore test makes the same check.
            Assert.Equal("0", Campo("Count(1)", "DadoEntidade", "Where Entidade_id = 9"));
        }

        [Fact]
        public void CancelarAEscolhaDoConjuntoNaoRestauraNemCriaProcesso()
        {
            var controller = Sessao.Abrir();
            var ticket = new Random().Next(100000, 999999);
            var pc = new Processo { TicketMovidesk = ticket, NomeEmpresa = "Cliente Teste", Base = new Base(""), Status = "A" };

            // pronto always returns true, so as soon as the dialog is open the private btnCancelar
            // field is read by reflection and clicked; the using disposes the timer once the
            // restore call returns.
            using (Privado.Quando<FormEscolheBase>(form => true, form => Privado.Campo<Button>(form, "btnCancelar").PerformClick()))
                controller.IniciaRestauracao(pc, Sessao.Backup("Service_2sets.bak"), false, controller.ObterUsuarioLogado().IdMovidesk);

            // The expected name is built directly, because after a cancel pc.Base.Nome is not
            // relied on.
            Assert.False(controller.ExisteBase("db" + ticket).Result);
            Assert.Equal("0", Campo("Count(1)", "ProcessoChamado", "Where Chamado = " + ticket));
        }

        [Fact]
        public void ComAIntegracaoDesligadaOProcessoNaoEscreveNoMovidesk()
        {
            var controller = Sessao.Abrir();
            var ticket = new Random().Next(100000, 999999);
            // Row 2294450 is set to '0' only for this restore; the finally puts '1' back even if
            // the restore throws, because the other tests share that row.
            AlimentaObjetos.SetAlteraCampos("DadoEntidade", "Where DadoEntidade_Id = 2294450", "Campo1 = '0'");
            try
            {
                controller.IniciaRestauracao(new Processo { TicketMovidesk = ticket, NomeEmpresa = "Cliente Teste", Base = new Base("") }, Sessao.Backup("Service.bak"), false, controller.ObterUsuarioLogado().IdMovidesk);
            }
            finally
            {
                AlimentaObjetos.SetAlteraCampos("DadoEntidade", "Where DadoEntidade_Id = 2294450", "Campo1 = '1'");
            }
            // Single throws unless exactly one of today's processes matches the ticket.
            var processo = controller.BuscarProcessosUsuario("Administrador", ticket.ToString(), DateTime.Today, null, "Todos").Result.Single();
            Assert.False(processo.Movidesk);

            // The same id, 5108, is the ticket read back from the ticket API below.
            processo.Analise = 5108;
            Controle.EnviaDesenvolvimento(processo, 1);

            Assert.Equal("D", Campo("Status", "ProcessoChamado", "Where ProcessoChamado_id = " + processo.Id));
            var configuracoes = new ControlaBases.Properties.Settings();
            // The ticket is downloaded with the URL and token from the program's settings; the
            // base name must not appear anywhere in it.
            Assert.DoesNotContain(processo.Base.Nome, new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(configuracoes.UrlMovidesk + "tickets?token=" + configuracoes.TokenMovidesk + "&id=5108"));
        }

        [Fact]
        public void RestauracaoGenericaDoSegundoConjuntoRegistraABaseGenerica()
        {
            var controller = Sessao.Abrir();
            // Eight hex characters of a new Guid give a name such as GEN_ followed by 8
            // characters, unique per run.
            var banco = "GEN_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (Privado.Quando<FormEscolheBase>(form => true, form =>
            {
                // Index 1 selects the second entry of the list before the form's AcceptButton is
                // clicked.
                form.listaBases.Items[1].Selected = true;
                ((IButtonControl)form.AcceptButton).PerformClick();
            }))
                controller.IniciaRestacaoGenerica(Sessao.Backup("Service_2sets.bak"), banco, null, true, false, false);

            Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), Campo("Campo1", "DadoEntidade", "Where Entidade_id = 7 and Descricao = '" + banco + "'"));
            Assert.Equal("1", Campo("Campo2", "DadoEntidade", "Where Entidade_id = 7 and Descricao = '" + banco + "'"));
            Assert.Equal("True", Campo("Generica", "Bases", "Where Base = '" + banco + "'"));
            Assert.Equal("False", Campo("ExcluiAutomatico", "Bases", "Where Base = '" + banco + "'"));
            // Ordering by restore_history_id descending with Top 1 reads only the most recent
            // restore of this database from msdb.
            Assert.Equal("2", AlimentaObjetos.GetBuscaCampoBases("backup_set_id", "msdb.dbo.restorehistory", "Where destination_database_name = '" + banco + "' Order By restore_history_id Desc", "Top 1"));
        }

        [Fact]
        public void RestauracaoQueFalhaNaoDeixaAFilaOcupada()
        {
            var controller = Sessao.Abrir();
            // The master connection is left inside the base, as FormResetBases leaves it, so the
            // restore over it fails.
            new System.Data.SqlClient.SqlCommand("Use [Service]", Persist.ConnBancos()).ExecuteNonQuery();
            try
            {
                // The restore targets Service while the master connection is using it, so the call
                // is expected to throw; ThrowsAny accepts any exception type.
                Assert.ThrowsAny<Exception>(() => controller.IniciaRestacaoGenerica(Sessao.Backup("Service.bak"), "Service", null, true, false));
            }
            finally
            {
                // Switching back to master in finally keeps the shared connection usable for later
                // tests even when the assert fails.
                new System.Data.SqlClient.SqlCommand("Use master", Persist.ConnBancos()).ExecuteNonQuery();
            }

            Assert.Equal("0", Campo("Count(1)", "DadoEntidade", "Where Entidade_id = 9"));
        }
    }
}
