/*
 * Runs without a database: the user validation rules and two static helpers of AlimentaObjetos.
 * UsuarioValido builds a user that passes, and each test changes fields on that user.
 */
using DBControl.Domain.Models;
using DBControl.Domain.Validations;
using Xunit;

namespace DBControl.Tests
{
    /// <summary>
    /// The rules that run without a server: the user validations, the SQL text helpers.
    /// </summary>
    public class RegrasTests
    {
        private static Usuario UsuarioValido() => new Usuario
        {
            Id = 7,
            Nome = "Ana Analista",
            Email = "ana@dbcontrol.local",
            Senha = "segredo",
            IdMovidesk = "1001"
        };

        [Fact]
        public void AtualizacaoExigeIdENaoExigeSenha()
        {
            var usuario = UsuarioValido();
            usuario.Senha = null;
            // The update rules accept a null password.
            Assert.True(new AtualizarUsuarioValidation().Validate(usuario).IsValid);

            usuario.Id = 0;
            usuario.IdMovidesk = "";
            // With Id at zero and IdMovidesk empty, exactly two errors come back, compared as text
            // and in order.
            var resultado = new AtualizarUsuarioValidation().Validate(usuario);

            Assert.Equal(new[]
            {
                "▪ O ID do usuário no Movidesk é obrigatório",
                "▪ O ID do usuário no Movidesk é obrigatório"
            }, resultado.Errors.ConvertAll(e => e.ErrorMessage));
        }

        [Fact]
        public void UltimoDiaDoMesETextoEntreAspas()
        {
            Assert.Equal(31, ControlaBases.Classes.AlimentaObjetos.ultimoDiaMes(3, 2026));
            // February of a leap year gives 29; December, with no next month in the same year,
            // gives 31.
            Assert.Equal(29, ControlaBases.Classes.AlimentaObjetos.ultimoDiaMes(2, 2028));
            Assert.Equal(31, ControlaBases.Classes.AlimentaObjetos.ultimoDiaMes(12, 2026));
            // trataNull wraps text in single quotes and doubles any inner quote, so D'Ávila
            // becomes 'D''Ávila'.
            Assert.Equal("'D''Ávila'", ControlaBases.Classes.AlimentaObjetos.trataNull("D'Ávila"));
        }
    }
}
