/*
 * Exercises three paths against the dbcontrol database through a controller from Sessao.Abrir: the
 * list of ARs still awaiting evaluation, evaluating one through the UCAvaliacaoAR dialog, and the
 * processes PDF for a date range. The evaluation tests write rows into AvaliacaoARs and delete
 * them again through Desavaliar, so the next test finds the same pending ARs. The report test
 * inserts one ProcessoChamado row inside January 2025 and one outside, then searches the generated
 * file as text.
 */
using ControlaBases.Classes;
using ControlaBases.Views;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace DBControl.Tests
{
    /// <summary>
    /// Pending AR evaluations, the evaluation dialog and the processes report.
    /// </summary>
    public class AvaliacaoRelatorioTests
    {
        /// <summary>
        /// Start date passed to BuscarTicketsAvalicaoPendente by both evaluation tests, so they
        /// query the same pending list.
        /// </summary>
        private static readonly DateTime InicioArs = new DateTime(2026, 12, 1);

        // The sample has three ARs to evaluate: each test gives its AR back.
        private static void Desavaliar(string codAR) =>
            new System.Data.SqlClient.SqlCommand("Delete From AvaliacaoARs Where CodAR = " + codAR, Persist.ConnDbControl()).ExecuteNonQuery();

        /// <summary>
        /// An evaluation row for the first pending AR must remove exactly that AR and keep the
        /// order of the rest: pending [11, 12, 13] must become [12, 13].
        /// </summary>
        [Fact]
        public void ArAvaliadaSaiDaListaDePendentes()
        {
            var controller = Sessao.Abrir();
            var pendentes = controller.BuscarTicketsAvalicaoPendente(InicioArs).Result.Select(t => t.Id).ToList();
            Assert.NotEmpty(pendentes);

            // The row is written directly into AvaliacaoARs, without the dialog, with Nota 4.
            AlimentaObjetos.SetInsereRegistro("AvaliacaoARs", "CodAR, Avaliado_Id, Solucionado, Nota, Observacoes, DataAvaliacao", pendentes[0] + ", 1, 1, 4, 'ok', GetDate()");

            Assert.Equal(pendentes.Skip(1), controller.BuscarTicketsAvalicaoPendente(InicioArs).Result.Select(t => t.Id));
            Desavaliar(pendentes[0]);
        }

        /// <summary>
        /// Uses the last pending AR, not the first one that the previous test evaluates.
        /// </summary>
        [Fact]
        public void AvaliacaoDaArGravaANota()
        {
            var controller = Sessao.Abrir();
            var codAR = Convert.ToInt32(controller.BuscarTicketsAvalicaoPendente(InicioArs).Result.Last().Id);

            using (var mensagens = new Mensagens())
            using (var avaliacao = new UCAvaliacaoAR(controller) { CodAR = codAR })
            {
                avaliacao.Show();
                // Answering "solved" and clicking the fifth star are expected to give the stored
                // Nota of 5 checked after the dialog is disposed.
                Privado.Campo<RadioButton>(avaliacao, "radSolucionadoSim").Checked = true;
                Privado.Chamar(avaliacao, "LblStar5_Click");
                Privado.Campo<Button>(avaliacao, "btnAvaliar").PerformClick();
                // Saving must raise exactly one message box, captioned "DB Control - Aviso".
                Assert.Equal(new[] { "DB Control - Aviso" }, mensagens.Legendas);
            }

            Assert.Equal("5", AlimentaObjetos.GetBuscaCampo("Nota", "AvaliacaoARs", "Where CodAR = " + codAR));
            Assert.DoesNotContain(codAR.ToString(), controller.BuscarTicketsAvalicaoPendente(InicioArs).Result.Select(t => t.Id));
            Desavaliar(codAR.ToString());
        }

        [Fact]
        public void RelatorioDoPeriodoTrazSoOsProcessosDoPeriodo()
        {
            var controller = Sessao.Abrir();
            // Random.Next excludes its upper bound, so dentro is at most 999998 and fora at most
            // 999999, both six digits; fresh numbers keep rows from earlier runs from matching.
            var dentro = new Random().Next(100000, 999999);
            var fora = dentro + 1;
            AlimentaObjetos.SetInsereRegistro("ProcessoChamado", "NomeEmpresa, Chamado, Base, DataInicio, Usuario_id, Status, Movidesk", "'No Periodo', " + dentro + ", 'db" + dentro + "', '2025-01-15', 1, 'F', 1");
            AlimentaObjetos.SetInsereRegistro("ProcessoChamado", "NomeEmpresa, Chamado, Base, DataInicio, Usuario_id, Status, Movidesk", "'Fora do Periodo', " + fora + ", 'db" + fora + "', '2025-02-15', 1, 'F', 1");

            // January 1–31 2025 contains the row dated 2025-01-15 but not the one dated
            // 2025-02-15; the result is the path of the written file.
            var arquivo = new UCRelatorios(controller).GerarRelatorio("Administrador", new DateTime(2025, 1, 1), new DateTime(2025, 1, 31), "Todos").Result;

            // ISO-8859-1 turns every byte into exactly one character, so the PDF bytes can be
            // searched as a string.
            var pdf = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(arquivo));
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains(dentro + " - No Periodo", pdf);
            // The outside number must not appear anywhere in the file, not only in its title line.
            Assert.DoesNotContain(fora.ToString(), pdf);
            File.Delete(arquivo);
        }
    }
}
