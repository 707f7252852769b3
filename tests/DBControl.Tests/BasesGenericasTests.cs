/*
 * Drives the UCBasesGenericas screen hosted in a plain Form on a freshly restored database copy:
 * it filters the list down to that copy, toggles its status and removes it. The copy is registered
 * in both DadoEntidade and Bases beforehand, and the assertions read those tables back after each
 * button handler.
 */
using ControlaBases.Classes;
using ControlaBases.Views;
using System;
using System.Windows.Forms;
using Xunit;

namespace DBControl.Tests
{
    /// <summary>
    /// The generic bases screen (UCBasesGenericas) on the SQL Server stand-in.
    /// </summary>
    public class BasesGenericasTests
    {
        [Fact]
        public void TelaFiltraAlteraOStatusERemoveABaseGenerica()
        {
            // A unique name, so the name filter finds only this copy.
            var banco = "GTELA_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Sessao.RestaurarService(banco);
            // Campo1 gets today's date as dd/MM/yyyy and Campo2 '1', the value the status toggle
            // later changes to '0'.
            AlimentaObjetos.SetInsereRegistro("DadoEntidade", "Entidade_id, Descricao, Campo1, Campo2, Codigo", "7, '" + banco + "', '" + DateTime.Today.ToString("dd/MM/yyyy") + "', '1', 1");
            AlimentaObjetos.SetInsereRegistro("Bases", "Base, Generica, Ativa", "'" + banco + "', 1, 1");
            var condicao = "Where Entidade_id = 7 and Descricao = '" + banco + "'";

            using (var mensagens = new Mensagens())
            using (var janela = new Form())
            {
                var tela = new UCBasesGenericas(Sessao.Abrir());
                janela.Controls.Add(tela);
                janela.Show();
                var lista = Privado.Campo<ListView>(tela, "listaBasesGenericas");
                Privado.Campo<TextBox>(tela, "txtFiltroNomeBaseGenerica").Text = banco;
                Privado.Campo<ComboBox>(tela, "CboFiltroStatus").SelectedValue = "2";

                // The list is filled with the name and status filters set just above.
                tela.AlimentaListaBasesGenericas();
                // Sub-item 1 holds the base name and sub-item 5 its status text.
                Assert.Equal(new[] { banco, "Ativa" }, new[] { lista.Items[0].SubItems[1].Text, lista.Items[0].SubItems[5].Text });

                lista.Items[0].Selected = true;
                Privado.Chamar(tela, "BtnAlteraStatusGenerica_Click");
                // The status toggle writes '0' to DadoEntidade.Campo2 and false to Bases.Ativa,
                // read back as "False".
                Assert.Equal("0", AlimentaObjetos.GetBuscaCampo("Campo2", "DadoEntidade", condicao));
                Assert.Equal("False", AlimentaObjetos.GetBuscaCampo("Ativa", "Bases", "Where Base = '" + banco + "'"));

                // The row is selected again before the removal handler runs.
                lista.Items[0].Selected = true;
                Privado.Chamar(tela, "BtRemoveBaseGenerica_Click");
            }

            // After the window is disposed the DadoEntidade row is gone and the database itself no
            // longer exists.
            Assert.Equal("", AlimentaObjetos.GetBuscaCampo("Campo2", "DadoEntidade", condicao));
            Assert.False(Sessao.Abrir().ExisteBase(banco).Result);
        }
    }
}
