using ControlaBases.Classes;
using DBControl.Application.Services;
using System;
using System.Linq;
using System.Net;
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
        public void TicketsAbertosDoAnalistaDeixamDeForaOsEmDesenvolvimentoEFechados()
        {
            var tickets = _servico.BuscarTicketsUsuario("1001").Result;

            Assert.Equal(new[] { "5001", "5002" }, tickets.Select(t => t.Id).OrderBy(id => id));
            Assert.Equal("Mercado Bom Preço Ltda", tickets.OrderBy(t => t.Id).First().Clientes[0].Organization.BusinessName);
        }

        [Fact]
        public void ArsAguardandoAvaliacaoSaoAsDaAnaliseResolvidasNoPeriodo()
        {
            var ars = _servico.BuscarTicketsAvalicaoPendente(new DateTime(2026, 12, 1), "1001").Result;

            Assert.Equal(new[] { "5101", "5107", "5108" }, ars.Select(t => t.Id).OrderBy(id => id));
        }

        [Fact]
        public void StatusDoTicketEAJustificativaOuOStatusEInexistenteLancaErro()
        {
            Assert.Equal("Aguardando cliente", _servico.BuscarStatusTicket(5002).Result);
            Assert.Equal("Em atendimento", _servico.BuscarStatusTicket(5001).Result);
            Assert.ThrowsAny<Exception>(() => _servico.BuscarStatusTicket(999999).Result);
        }

        [Fact]
        public void MaterialDeSuporteDaArEGravadoNoMovidesk()
        {
            var material = "Servidor: 127.0.0.1\nBase: db5001_" + Guid.NewGuid().ToString("N");

            Assert.True(MovideskTicket.AtualizaMaterialSuporteTicket(5101, material));

            var ticket = new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(Configuracoes.UrlMovidesk + "tickets?token=" + Configuracoes.TokenMovidesk + "&id=5101");
            Assert.Contains(Newtonsoft.Json.JsonConvert.ToString(material).Trim('"'), ticket);
        }
    }
}
