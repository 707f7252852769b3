using ControlaBases.Classes;
using Xunit;

namespace DBControl.Tests
{
    /// <summary>
    /// Controle's status mappings. Controle's static field reads dbcontrol, so these run with the
    /// SQL Server stand-in.
    /// </summary>
    public class ControleTests
    {
        [Theory]
        [InlineData("Aberto", "Status like 'A'")]
        [InlineData("Fechado", "Status like 'F'")]
        [InlineData("Em Desenvolvimento", "Status like 'D'")]
        [InlineData("Aberto/Em Desenv.", "Status in ('A', 'D')")]
        [InlineData("Todos", "Status like '%'")]
        public void StatusBancoFiltraPeloStatusEscolhido(string escolhido, string filtro)
        {
            Assert.Equal(filtro, Controle.StatusBanco(escolhido));
        }

        [Theory]
        [InlineData("K", "D")]
        [InlineData("Y", "D")]
        [InlineData("D", "A")]
        [InlineData("A", "A")]
        [InlineData("C", "F")]
        [InlineData("X", "X")]
        public void StatusChamadoAgrupaOsStatusDoOraculo(string oraculo, string dbControl)
        {
            Assert.Equal(dbControl, Controle.StatusChamado(oraculo));
        }

        [Fact]
        public void StatusDetalhadoDoProcesso()
        {
            Assert.Equal("Aberto", Controle.StatusProcessoDbControlDetalhado("A"));
            Assert.Equal("Em Desenvolvimento", Controle.StatusProcessoDbControlDetalhado("D"));
            Assert.Equal("Fechado", Controle.StatusProcessoDbControlDetalhado("F"));
            Assert.Equal("", Controle.StatusProcessoDbControlDetalhado("Z"));
        }
    }
}
