using DBControl.Application.Services;
using System;
using Xunit;

namespace DBControl.Tests
{
    /// <summary>
    /// MovideskService and MovideskTicket against the Movidesk stand-in (stubs/Movidesk), at the
    /// address and token of the program's settings.
    /// </summary>
    public class MovideskTests
    {
        private static readonly ControlaBases.Properties.Settings Configuracoes = new ControlaBases.Properties.Settings();
        private readonly MovideskService _servico = new MovideskService(Configuracoes.UrlMovidesk, Configuracoes.TokenMovidesk);

        [Fact]
        public void StatusDoTicketEAJustificativaOuOStatusEInexistenteLancaErro()
        {
            Assert.Equal("Aguardando cliente", _servico.BuscarStatusTicket(5002).Result);
            Assert.Equal("Em atendimento", _servico.BuscarStatusTicket(5001).Result);
            Assert.ThrowsAny<Exception>(() => _servico.BuscarStatusTicket(999999).Result);

            // A refused token: the error object is no list of tickets, nor a ticket.
            var recusado = new MovideskService(Configuracoes.UrlMovidesk, "token-vencido");
            Assert.Empty(recusado.BuscarTicketsAvalicaoPendente(new DateTime(2026, 12, 1), "1001").Result);
            Assert.Contains("Não foi possível obter o status", Assert.ThrowsAny<Exception>(() => recusado.BuscarStatusTicket(5002).Result).GetBaseException().Message);
        }

        [Fact]
        public void TicketEscrevendoOlhaOsFilhosEUmErroNaoContaComoFechado()
        {
            // 5003 is stopped in development, its only child 5103 is in attendance.
            Assert.False(ControlaBases.Classes.MovideskTicket.TicketEscrevendoOrFechado(5003, fechado: false));
            Assert.True(ControlaBases.Classes.MovideskTicket.TicketEscrevendoOrFechado(5005));

            var token = typeof(ControlaBases.Classes.MovideskTicket).GetField("_tokenApiMovidesk", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            token.SetValue(null, "token-vencido");
            try { Assert.False(ControlaBases.Classes.MovideskTicket.TicketEscrevendoOrFechado(5005)); }
            finally { token.SetValue(null, Configuracoes.TokenMovidesk); }
        }
    }
}
