using ControlaBases.Classes;
using Xunit;

namespace DBControl.Tests
{
    /// <summary>
    /// Controle's status names. Controle's static field reads dbcontrol, so these run with the
    /// SQL Server stand-in.
    /// </summary>
    public class ControleTests
    {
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
