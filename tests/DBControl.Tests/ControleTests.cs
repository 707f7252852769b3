/*
 * Checks two static parts of Controle: the names shown for one-letter process status codes, and
 * the minimum-version check against the running assembly. The version test changes a shared static
 * requirement, so a finally block resets it for the tests that follow.
 */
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
            // An unknown code gives an empty string rather than an exception.
            Assert.Equal("", Controle.StatusProcessoDbControlDetalhado("Z"));
        }

        [Fact]
        public void VersaoMinimaComparaCadaParteDaVersao()
        {
            var atual = typeof(Controle).Assembly.GetName().Version;
            try
            {
                Controle.SetVersaoMinimaObrigatoria("0." + (atual.Major * 1000 + 99) + ".0.0");
                Assert.True(Controle.EstaNaVersaoMinimaObrigatoria());
                Controle.SetVersaoMinimaObrigatoria(atual.Major + "." + atual.Minor + "." + (atual.Build + 10) + ".0");
                Assert.False(Controle.EstaNaVersaoMinimaObrigatoria());
                // The pt-BR box of Configurações saves its parts joined by ','.
                Controle.SetVersaoMinimaObrigatoria(atual.Major + "," + atual.Minor + "," + (atual.Build + 10) + ",0");
                // Parts joined by commas must parse the same way as dotted ones, so the higher
                // build still fails the check.
                Assert.False(Controle.EstaNaVersaoMinimaObrigatoria());
            }
            finally { Controle.SetVersaoMinimaObrigatoria("0.0.0.0"); }
        }
    }
}
