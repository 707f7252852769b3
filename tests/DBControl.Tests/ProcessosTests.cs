/*
 * Tests the process screen and Controle's process jobs against databases created for each test.
 * NovoProcesso restores a uniquely named database, registers it in Bases, and opens a process for
 * it under a random ticket with one BaseMovimento row. It then reads that process back as a
 * Processo through the controller. The jobs change statuses, bases and remote text, and each test
 * reads the stored rows directly to check the result.
 */
using ControlaBases.Classes;
using ControlaBases.Views;
using DBControl.Domain.Models;
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace DBControl.Tests
{
    /// <summary>
    /// The processes screen (UCProcessos) and the process jobs of Controle on the stand-ins.
    /// </summary>
    public class ProcessosTests
    {
        private static Processo NovoProcesso(string banco)
        {
            // A random six-digit ticket lets the search below find exactly this process.
            var ticket = new Random().Next(100000, 999999);
            Sessao.RestaurarService(banco);
            AlimentaObjetos.SetInsereRegistro("Bases", "Base, Generica, Ativa", "'" + banco + "', 0, 1");
            // Base_id comes from a subquery on the name, which takes the highest id if that name
            // was registered more than once.
            AlimentaObjetos.SetInsereRegistro("ProcessoChamado", "NomeEmpresa, Chamado, Base, Base_id, DataInicio, Usuario_id, Status, Movidesk", "'Cliente', " + ticket + ", '" + banco + "', (Select Max(Base_id) From Bases Where Base = '" + banco + "'), GetDate(), 1, 'A', 1");
            AlimentaObjetos.SetInsereRegistro("BaseMovimento", "DataRestauracao, processoChamado_id, base", "GetDate(), 0, '" + banco + "'");
            return Sessao.Abrir().BuscarProcessosUsuario("Administrador", ticket.ToString(), DateTime.Today, null, "Todos").Result.Single();
        }

        [Fact]
        public void TelaCarregaTicketsAbertosBasesEProcessos()
        {
            var controller = Sessao.Abrir();
            var tela = new UCProcessos(controller);
            tela.IniciarComponentes();

            // Wait blocks until the load ends, so the combos and the list are complete when they
            // are read.
            tela.Atualizar(true, true, true).Wait();

            // The ticket items are Processo objects whose Ticket reads as number, dash, company.
            Assert.Equal(new[] { "5001 - Mercado Bom Preço Ltda", "5002 - Padaria Pão Quente" }, Privado.Campo<ComboBox>(tela, "cboTickets").Items.Cast<Processo>().Select(p => p.Ticket));
            // The bases combo starts with the Nova Base entry, ahead of any real base.
            Assert.Equal("Nova Base", Privado.Campo<ComboBox>(tela, "cboBases").Items[0]);
            Assert.Contains(Privado.Campo<ListView>(tela, "lvProcessos").Items.Cast<ListViewItem>(), i => i.Text == "5002 - Padaria Pão Quente" && i.SubItems[1].Text == "Service");
        }

        [Fact]
        public void EnvioERetornoDoDesenvolvimentoRegistramOMovimentoEAtualizamAAr()
        {
            var processo = NovoProcesso("dbdesenv_" + Guid.NewGuid().ToString("N").Substring(0, 6));
            processo.Analise = 5101;
            var configuracoes = new ControlaBases.Properties.Settings();
            // The AR is read and written over HTTP through this address, which carries the token
            // in its query string.
            var enderecoAr = configuracoes.UrlMovidesk + "tickets?token=" + configuracoes.TokenMovidesk + "&id=5101";
            // The AR's support material starts with no value.
            new WebClient().UploadString(enderecoAr, "PATCH", "{\"customFieldValues\":[{\"customFieldId\":37415,\"customFieldRuleId\":20226,\"line\":1,\"value\":null}]}");

            // Sending to development must set status D, store Analise and write the base name into
            // the AR's field.
            Controle.EnviaDesenvolvimento(processo, 1);

            Assert.Equal("D", AlimentaObjetos.GetBuscaCampo("Status", "ProcessoChamado", "Where ProcessoChamado_id = " + processo.Id));
            Assert.Equal("5101", AlimentaObjetos.GetBuscaCampo("Analise", "ProcessoChamado", "Where ProcessoChamado_id = " + processo.Id));
            var ar = new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(enderecoAr);
            // The closing quote right after the name shows that the field's value ends with the
            // base name.
            Assert.Contains("Base: " + processo.Base.Nome + "\"", ar);

            Controle.RetornaDesenvolvimento(processo, 1);

            Assert.Equal("A", AlimentaObjetos.GetBuscaCampo("Status", "ProcessoChamado", "Where ProcessoChamado_id = " + processo.Id));
            // Order By 1 sorts on Tipo, so one E row and one R row concatenate to ER.
            Assert.Equal("ER", string.Concat(AlimentaObjetos.GetBuscaDinamica("Select Tipo From BaseDesenvolvimento Where ProcessoChamado_id = " + processo.Id + " Order By 1").Rows.Cast<System.Data.DataRow>().Select(r => r[0])));
        }

        [Fact]
        public void FechamentoDoProcessoRemoveABase()
        {
            var processo = NovoProcesso("dbfecha_" + Guid.NewGuid().ToString("N").Substring(0, 6));

            // Closing must mark the process F, remove the database and delete its Bases row.
            Controle.RemoveBase(processo.Base.Nome, processo.Id);

            Assert.Equal("F", AlimentaObjetos.GetBuscaCampo("Status", "ProcessoChamado", "Where ProcessoChamado_id = " + processo.Id));
            Assert.False(Sessao.Abrir().ExisteBase(processo.Base.Nome).Result);
            Assert.Equal("0", AlimentaObjetos.GetBuscaCampo("Count(1)", "Bases", "Where Base = '" + processo.Base.Nome + "'"));
        }

        [Fact]
        public void TransferenciaLevaOsProcessosEOMaterialDoOraculoParaOutraBase()
        {
            var origem = NovoProcesso("dborigem_" + Guid.NewGuid().ToString("N").Substring(0, 6));
            var destino = "dbdestino_" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The destination is only registered in Bases; no database is restored under its name.
            AlimentaObjetos.SetInsereRegistro("Bases", "Base, Generica, Ativa", "'" + destino + "', 0, 1");
            // The support material names the origin twice, once as the base and once inside the
            // copy note; the transfer must change only the first.
            using (var cmd = new System.Data.SqlClient.SqlCommand("Insert Into AnaliseRequisitos (MaterialSuporte) Values ('Base: " + origem.Base.Nome + " (cópia de " + origem.Base.Nome + ")')", Persist.ConnOraculo()))
                cmd.ExecuteNonQuery();
            // A session starts with the Oráculo connection closed.
            Persist.connOraculoS.Close();

            using (var mensagens = new Mensagens())
            using (var transferir = new FormTransferirProcessos(Sessao.Abrir()) { BaseId = Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("Base_id", "Bases", "Where Base = '" + origem.Base.Nome + "'")) })
            {
                transferir.Show();
                // No destination chosen: refused, nothing moves.
                Privado.Campo<ComboBox>(transferir, "cboBaseDestino").SelectedIndex = -1;
                Privado.Campo<Button>(transferir, "btnTransferir").PerformClick();
                Assert.Equal(new[] { "DB Control - Atenção" }, mensagens.Legendas);
                Assert.Equal(origem.Base.Nome, AlimentaObjetos.GetBuscaCampo("Base", "ProcessoChamado", "Where ProcessoChamado_id = " + origem.Id));

                // FindStringExact locates the destination by its full text.
                Privado.Campo<ComboBox>(transferir, "cboBaseDestino").SelectedIndex = Privado.Campo<ComboBox>(transferir, "cboBaseDestino").FindStringExact(destino);
                Privado.Campo<Button>(transferir, "btnTransferir").PerformClick();
            }

            Assert.Equal(destino, AlimentaObjetos.GetBuscaCampo("Base", "ProcessoChamado", "Where ProcessoChamado_id = " + origem.Id));
            // The prefix 'Count(1) as' makes qtde the alias of the count. Exactly one row must now
            // carry the new base with the old copy note.
            Assert.Equal("1", AlimentaObjetos.GetBuscaCampoOraculo("qtde", "AnaliseRequisitos", "Where MaterialSuporte = 'Base: " + destino + " (cópia de " + origem.Base.Nome + ")'", "Count(1) as"));
            // The origin database no longer exists after the transfer.
            Assert.False(Sessao.Abrir().ExisteBase(origem.Base.Nome).Result);
        }

        [Fact]
        public void FiltrosPorUsuarioTextoPeriodoEStatus()
        {
            var controller = Sessao.Abrir();
            // A random prefix in Base keeps the search from matching other processes.
            var texto = "flt" + Guid.NewGuid().ToString("N").Substring(0, 6);
            AlimentaObjetos.SetInsereRegistro("ProcessoChamado", "NomeEmpresa, Chamado, Base, DataInicio, Usuario_id, Status, Movidesk", "'Aberto', 11, '" + texto + "_a', '2024-03-10', 1, 'A', 1");
            AlimentaObjetos.SetInsereRegistro("ProcessoChamado", "NomeEmpresa, Chamado, Base, DataInicio, Usuario_id, Status, Movidesk", "'Fechado', 12, '" + texto + "_f', '2024-03-20', 1, 'F', 1");
            // Empresas fixes a start before both rows and returns the company names sorted, so the
            // comparisons do not depend on query order.
            string[] Empresas(string usuario, DateTime fim, string status) =>
                controller.BuscarProcessosUsuario(usuario, texto, new DateTime(2024, 3, 1), fim, status).Result.Select(p => p.NomeEmpresa).OrderBy(n => n).ToArray();

            Assert.Equal(new[] { "Aberto", "Fechado" }, Empresas("Administrador", new DateTime(2024, 3, 31), "Todos"));
            Assert.Equal(new[] { "Fechado" }, Empresas("Administrador", new DateTime(2024, 3, 31), "Fechado"));
            // With the end set between the two start dates and the open-or-in-development filter,
            // only the open row remains.
            Assert.Equal(new[] { "Aberto" }, Empresas("Administrador", new DateTime(2024, 3, 15), "Aberto/Em Desenv."));
            // An empty user name lists both rows, while an unknown user lists none.
            Assert.Equal(new[] { "Aberto", "Fechado" }, Empresas("", new DateTime(2024, 3, 31), "Todos"));
            Assert.Empty(Empresas("Ninguém", new DateTime(2024, 3, 31), "Todos"));
        }
    }
}
