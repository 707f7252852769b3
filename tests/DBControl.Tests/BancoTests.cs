/*
 * Checks the program's own data access on dbcontrol and master: repository lookups through the
 * Controller on sample data, that failing queries through AlimentaObjetos.GetBuscaCampo leave the
 * connection usable for the next query, and that Controle.RemoveBaseGenerica keeps a base's
 * DadoEntidade row when dropping the database fails, then removes it when the drop succeeds.
 */
using ControlaBases.Classes;
using System;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

namespace DBControl.Tests
{
    /// <summary>
    /// The program's own data access against the SQL Server stand-in: Persist/AlimentaObjetos on
    /// dbcontrol and master, and the repositories of 004 through the Controller's context.
    /// </summary>
    public class BancoTests
    {
        [Fact]
        public void RepositoriosLeemUsuariosProcessosEBases()
        {
            var controller = Sessao.Abrir();

            Assert.Contains(controller.BuscarUsuarios().Result, u => u.Email == Sessao.EmailAdmin && u.IdMovidesk == "1001");
            var processos = controller.BuscarProcessosUsuario("Administrador", "5002", DateTime.Today.AddYears(-1), null, "Todos").Result;
            Assert.Contains(processos, p => p.Base.Nome == "Service" && p.NomeEmpresa == "Padaria Pão Quente");
            Assert.True(controller.ExisteBase("Service").Result);
            Assert.False(controller.ExisteBase("db_que_nao_existe").Result);
            // Depends on the order BuscarBases returns: the sample's first base is "Nova Base".
            Assert.Equal("Nova Base", controller.BuscarBases().Result.First().Nome);
            Assert.Equal(30, controller.ObterDiasAvaliacao().Result);
        }

        [Fact]
        public void ConsultaQueFalhaNaoDeixaATransacaoAberta()
        {
            // Both the raw SQL form and the field/table/condition form must throw on an unknown
            // column.
            Assert.ThrowsAny<Exception>(() => AlimentaObjetos.GetBuscaCampo("Select CampoInexistente From DadoEntidade"));
            Assert.ThrowsAny<Exception>(() => AlimentaObjetos.GetBuscaCampo("CampoInexistente", "DadoEntidade", ""));
            // A valid query right after the two failures must still succeed on the same shared
            // connection.
            Assert.Equal("2", AlimentaObjetos.GetBuscaCampo("Entidade_id", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Ip'"));
        }

        [Fact]
        public void RemocaoDeBaseGenericaQueFalhaDesfazATransacao()
        {
            // Eight hex characters from a new Guid give a database name no other run uses.
            var banco = "dbfalha_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Sessao.RestaurarService(banco);
            // Campo2 starts at '1'; it must still be '1' after the failed removal and gone after
            // the successful one.
            AlimentaObjetos.SetInsereRegistro("DadoEntidade", "Entidade_id, Descricao, Campo1, Campo2, Codigo", "7, '" + banco + "', '01/12/2026', '1', 1");
            // The master connection is left inside the base, as FormResetBases leaves it, so the
            // drop fails.
            new SqlCommand("Use [" + banco + "]", Persist.ConnBancos()).ExecuteNonQuery();
            try
            {
                // The drop fails because the master connection is still using the database.
                Assert.ThrowsAny<Exception>(() => Controle.RemoveBaseGenerica(banco));
                Assert.Equal("1", AlimentaObjetos.GetBuscaCampo("Campo2", "DadoEntidade", "Where Entidade_id = 7 and Descricao = '" + banco + "'"));
            }
            finally
            {
                // Switching back in finally lets the second removal succeed even when an assertion
                // above fails.
                new SqlCommand("Use master", Persist.ConnBancos()).ExecuteNonQuery();
            }

            Assert.True(Controle.RemoveBaseGenerica(banco));
            // An empty string is what GetBuscaCampo gives here once the DadoEntidade row is
            // deleted.
            Assert.Equal("", AlimentaObjetos.GetBuscaCampo("Campo2", "DadoEntidade", "Where Entidade_id = 7 and Descricao = '" + banco + "'"));
        }
    }
}
