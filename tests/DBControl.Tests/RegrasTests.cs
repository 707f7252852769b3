using ControlaBases.Classes;
using DBControl.Domain.Models;
using DBControl.Domain.Validations;
using Xunit;

namespace DBControl.Tests
{
    /// <summary>
    /// The rules that run without a server: user validations and the password encryption as
    /// Controller stores and reads it.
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
        public void CadastroValidoPassaEInvalidoTrazCadaMensagem()
        {
            Assert.True(new CadastrarUsuarioValidation().Validate(UsuarioValido()).IsValid);

            var resultado = new CadastrarUsuarioValidation().Validate(new Usuario { Nome = "", Email = "sem-arroba", IdMovidesk = "0", Senha = "" });

            Assert.Equal(new[]
            {
                "▪ O nome do usuário é obrigatório",
                "▪ Informe um e-mail válido",
                "▪ Número do IdMovidesk inválido",
                "▪ A senha é obrigatória"
            }, resultado.Errors.ConvertAll(e => e.ErrorMessage));
        }

        [Fact]
        public void AtualizacaoExigeIdENaoExigeSenha()
        {
            var usuario = UsuarioValido();
            usuario.Senha = null;
            Assert.True(new AtualizarUsuarioValidation().Validate(usuario).IsValid);

            usuario.Id = 0;
            usuario.IdMovidesk = "";
            var resultado = new AtualizarUsuarioValidation().Validate(usuario);

            Assert.Equal(new[]
            {
                "▪ O ID do usuário no Movidesk é obrigatório",
                "▪ O ID do usuário no Movidesk é obrigatório"
            }, resultado.Errors.ConvertAll(e => e.ErrorMessage));
        }

        [Fact]
        public void SenhaCriptografadaComoOControllerGravaVoltaAoTexto()
        {
            var crip = new Criptografia(CryptProvider.DES) { Key = "CHAVE_CRIPTOGRAFIA_PLACEHOLDER" };
            var gravada = crip.Encrypt("Senha@2026");

            Assert.NotEqual("Senha@2026", gravada);
            Assert.Equal("Senha@2026", new Criptografia(CryptProvider.DES) { Key = "CHAVE_CRIPTOGRAFIA_PLACEHOLDER" }.Decrypt(gravada));
            Assert.NotEqual("Senha@2026", new Criptografia(CryptProvider.DES) { Key = "OUTRA_CHAVE" }.Decrypt(gravada));
        }
    }
}
