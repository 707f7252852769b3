/*
 * Exercises the login controller and the password change on the control database. Falha runs
 * Autenticar through a throwaway Controller and returns the unwrapped exception its task ends
 * with, so each refusal can be matched by type. The test that changes the administrator's password
 * puts it back in finally, because other tests still sign in with Sessao.SenhaAdmin.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using ControlaBases.Views;
using System;
using System.Windows.Forms;
using Xunit;

namespace DBControl.Tests
{
    /// <summary>
    /// The login (FormLogin) and the password change (FormAlterarSenhaUsuario) on the control
    /// database of the SQL Server stand-in.
    /// </summary>
    public class LoginTests
    {
        private static Exception Falha(string login, string senha)
        {
            // A new Form and Panel are enough to build a Controller here; nothing is shown.
            var controller = new Controller(new Form(), new Panel());
            var erro = Assert.ThrowsAny<Exception>(() => new FormLogin(controller).Autenticar(login, senha).Result);
            // Result wraps a faulted task's exception in AggregateException, so the inner one is
            // returned. An exception thrown directly is returned as it is.
            return erro is AggregateException agregada ? agregada.InnerException : erro;
        }

        [Fact]
        public void LoginDoAdministradorRegistraOAcesso()
        {
            var controller = Sessao.Abrir(Sessao.EmailAdmin, Sessao.SenhaAdmin);

            Assert.True(controller.ObterUsuarioLogado().Administrador);
            Assert.Equal(Sessao.SenhaAdmin, controller.ObterUsuarioLogado().Senha);
            // The newest access row for this user, found by the highest id, must name this machine
            // in upper case.
            var ultimoAcesso = AlimentaObjetos.GetBuscaCampo("Top 1 computador", "acessos", "Where usuarios_id = " + controller.ObterUsuarioLogado().Id + " Order By id Desc");
            Assert.Equal(SystemInformation.ComputerName.Trim().ToUpper(), ultimoAcesso);
        }

        [Fact]
        public void LoginRecusaCamposVaziosUsuarioDesconhecidoESenhaErrada()
        {
            // An empty login, an empty password, an unknown user and a wrong password each raise
            // their own exception type.
            Assert.IsType<UsuarioLoginNuloException>(Falha("", "admin"));
            Assert.IsType<UsuarioSenhaNuloException>(Falha(Sessao.EmailAdmin, ""));
            Assert.IsType<UsuarioInexistenteException>(Falha("ninguem@dbcontrol.local", "admin"));
            Assert.IsType<UsuarioSenhaInvalidoException>(Falha(Sessao.EmailAdmin, "errada"));

            // Each try connects again and gives the connections of the one before back: with the
            // pools' idle connections closed, the server keeps only those in use (a connection
            // left by an earlier test may close meanwhile, so the count may fall, never rise).
            var login = new FormLogin(new Controller(new Form(), new Panel()));
            // Clearing every pool closes idle connections, and the half-second pause gives the
            // server time to drop them before sysprocesses is counted.
            int Sessoes()
            {
                System.Data.SqlClient.SqlConnection.ClearAllPools();
                System.Threading.Thread.Sleep(500);
                return AlimentaObjetos.GetBuscaDinamicaBases("Select spid From master..sysprocesses").Rows.Count;
            }
            // One failed attempt runs before the baseline, so any connection it keeps is already
            // counted; the three attempts after it must add none.
            Assert.ThrowsAny<Exception>(() => login.Autenticar(Sessao.EmailAdmin, "errada").Result);
            var sessoes = Sessoes();
            for (int i = 0; i < 3; i++)
                Assert.ThrowsAny<Exception>(() => login.Autenticar(Sessao.EmailAdmin, "errada").Result);
            Assert.InRange(Sessoes(), 0, sessoes);
        }

        [Fact]
        public void NovaSenhaEntraEAAntigaNao()
        {
            var controller = Sessao.Abrir();
            var troca = new FormAlterarSenhaUsuario(controller);
            // Wait blocks until the change is stored, so the next assertions run against the new
            // password.
            troca.AlterarSenha(Sessao.SenhaAdmin, "nova#senha", "nova#senha").Wait();
            try
            {
                Assert.IsType<UsuarioSenhaInvalidoException>(Falha(Sessao.EmailAdmin, Sessao.SenhaAdmin));
                Assert.Equal(Sessao.EmailAdmin, Sessao.Abrir(Sessao.EmailAdmin, "nova#senha").ObterUsuarioLogado().Email);
            }
            finally
            {
                // Restores the original password, passing the new one as the current one, even
                // when an assertion failed.
                troca.AlterarSenha("nova#senha", Sessao.SenhaAdmin, Sessao.SenhaAdmin).Wait();
            }
        }

        [Fact]
        public void ConexaoDoOraculoGravadaAbreOBancoDoOraculo()
        {
            using (var mensagens = new Mensagens())
            using (var conexao = new FormConexaoOraculo())
            {
                conexao.Show();
                // The form opens with its password box already filled; the saved Campo1 must
                // afterwards differ from that plain text.
                Assert.Equal("DbControl#Local1", Privado.Campo<TextBox>(conexao, "txtSenha").Text);
                Privado.Campo<Button>(conexao, "btnGravar").PerformClick();
                Assert.Equal(new[] { "DB Control - Aviso" }, mensagens.Legendas);
            }

            Assert.NotEqual("DbControl#Local1", AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 4 and Descricao = 'Senha'"));
            // Reading active Colaboradores through the Oraculo query shows that the saved
            // connection settings open that database.
            Assert.NotEmpty(AlimentaObjetos.GetBuscaDinamicaOraculo("CodColaborador, Nome", "Colaboradores", "Where Ativo = 1").Rows);
        }
    }
}
