/*
 * Exercises the Controller's user jobs: saving with validation, looking up by e-mail, logging in,
 * removal rules and fetching the IdMovidesk. NovoUsuario saves a user whose name, e-mail, password
 * and IdMovidesk all carry the same random eight-character mark, then reloads it to get the id the
 * database assigned. Errors thrown through Wait are unwrapped by Erro so the asserts can match the
 * validation messages.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using DBControl.Domain.Models;
using System;
using Xunit;

namespace DBControl.Tests
{
    /// <summary>
    /// The users' jobs of the Controller (UCControleUsuarios) on the stand-ins.
    /// </summary>
    public class UsuariosTests
    {
        /// <summary>
        /// Sessao.Abrir caches its controller, so every test instance shares the same administrator
        /// session.
        /// </summary>
        private readonly Controller _controller = Sessao.Abrir();

        /// <summary>
        /// Reading the user back by e-mail is what supplies the Id; the saved object does not carry
        /// it.
        /// </summary>
        private Usuario NovoUsuario(string email = null, string idMovidesk = null)
        {
            var marca = Guid.NewGuid().ToString("N").Substring(0, 8);
            var usuario = new Usuario { Nome = "Usuário " + marca, Email = email ?? marca + "@dbcontrol.local", Senha = "senha-" + marca, IdMovidesk = idMovidesk ?? "t" + marca };
            _controller.GravarUsuario(usuario).Wait();
            return _controller.BuscarUsuario(usuario.Email).Result;
        }

        /// <summary>
        /// Wait wraps failures in an AggregateException; GetBaseException returns the innermost
        /// exception, whose message holds the text being checked.
        /// </summary>
        private static string Erro(Action acao) => Assert.ThrowsAny<Exception>(acao).GetBaseException().Message;

        [Fact]
        public void UsuarioNovoEntraComASenhaGravada()
        {
            var usuario = NovoUsuario();

            // "Usuário " is 8 characters, so Substring(8) recovers the mark, and "senha-" plus the
            // mark is the password NovoUsuario saved.
            var logado = Sessao.Abrir(usuario.Email, "senha-" + usuario.Nome.Substring(8));

            Assert.Equal(usuario.Id, logado.ObterUsuarioLogado().Id);
            _controller.RemoverUsuario(usuario.Id).Wait();
        }

        [Fact]
        public void CadastroInvalidoOuComIdMovideskDeOutroERecusado()
        {
            // One failed save reports all three problems together in a single message.
            var mensagem = Erro(() => _controller.GravarUsuario(new Usuario { Nome = "", Email = "sem-arroba", Senha = "x", IdMovidesk = "0" }).Wait());
            Assert.Contains("O nome do usuário é obrigatório", mensagem);
            Assert.Contains("Informe um e-mail válido", mensagem);
            Assert.Contains("Número do IdMovidesk inválido", mensagem);

            // The save is expected to fail because IdMovidesk "1001" already belongs to another
            // user.
            Assert.Contains("já está vinculado à outro usuário", Erro(() => NovoUsuario(idMovidesk: "1001")));

            // A user's own change to an id nobody has is saved.
            var usuario = NovoUsuario();
            // Prefixing "n" gives an id that no other user holds, so the save succeeds.
            usuario.IdMovidesk = "n" + usuario.IdMovidesk;
            usuario.Senha = "outra";
            _controller.GravarUsuario(usuario).Wait();
            Assert.Equal(usuario.IdMovidesk, _controller.BuscarUsuario(usuario.Email).Result.IdMovidesk);
            _controller.RemoverUsuario(usuario.Id).Wait();
        }

        [Fact]
        public void RemocaoRecusaOLogadoEQuemTemProcessoAbertoERemoveOsAcessos()
        {
            Assert.Contains("usuário Logado", Erro(() => _controller.RemoverUsuario(_controller.ObterUsuarioLogado().Id).Wait()));

            var comProcesso = NovoUsuario();
            AlimentaObjetos.SetInsereRegistro("ProcessoChamado", "NomeEmpresa, Chamado, Base, DataInicio, Usuario_id, Status, Movidesk", "'Teste', 1, 'dbteste', GetDate(), " + comProcesso.Id + ", 'A', 0");
            Assert.Contains("processos Abertos", Erro(() => _controller.RemoverUsuario(comProcesso.Id).Wait()));
            // Closing the process with status 'F' is what lets the removal below go through.
            AlimentaObjetos.SetAlteraCampos("ProcessoChamado", "Where Usuario_id = " + comProcesso.Id, "Status = 'F'");

            // An access row is written first so the test can show that removal deletes the user's
            // acessos rows.
            _controller._context.Usuario.GravarLogAcesso(comProcesso.Id, "", "1.0.0.0", "PC-TESTE");
            _controller.RemoverUsuario(comProcesso.Id).Wait();

            // A user that is not found comes back with Id 0 rather than null.
            Assert.Equal(0, _controller.BuscarUsuario(comProcesso.Email).Result.Id);
            Assert.Equal("0", AlimentaObjetos.GetBuscaCampo("Count(1)", "acessos", "Where usuarios_id = " + comProcesso.Id));
        }

        [Fact]
        public void IdMovideskEBuscadoPeloEmail()
        {
            // A fixed e-mail is used instead of a random one because AtualizaIDMovidesk looks the
            // id up by e-mail, and this address is expected to resolve to 1003.
            var usuario = NovoUsuario("bruno.lima@dbcontrol.local");

            _controller.AtualizaIDMovidesk(usuario.Email);

            Assert.Equal("1003", _controller.BuscarUsuario(usuario.Email).Result.IdMovidesk);
            _controller.RemoverUsuario(usuario.Id).Wait();
        }
    }
}
