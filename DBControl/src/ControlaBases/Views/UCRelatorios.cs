/*
 * On load the status list is filled, the period is set from the first of this month to today, and
 * the users are listed after a blank entry with the logged-in user selected. The button passes the
 * chosen user, dates and status text to the controller's process search, feeds the result as a
 * DataTable to AlimentaObjetos.gerarRelatorio, shows the returned path and then opens it. A
 * failure to generate gives an error alert, while a failure to open gives only a warning.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using ControlaBases.Interfaces;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    /// <summary>
    /// The reports screen: the processes of a user, period and status rendered to a PDF
    /// (reports/RelatorioProcessos.rdlc), which is named and opened.
    /// </summary>
    public partial class UCRelatorios : UserControl, IView
    {
        private readonly Controller _controller;

        public UCRelatorios(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }

        private void UCRelatorios_Load(object sender, EventArgs e)
        {
            IniciarComponentes();
        }

        public async void IniciarComponentes()
        {
            cboStatus.Items.AddRange(new object[] { "Todos", "Aberto", "Em Desenvolvimento", "Fechado", "Aberto/Em Desenv." });
            cboStatus.SelectedIndex = 0;
            dtpInicio.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtpFim.Value = DateTime.Today;
            try
            {
                cboUsuario.Items.Add("");
                cboUsuario.Items.AddRange((await _controller.BuscarNomeUsuarios()).Cast<object>().ToArray());
                cboUsuario.SelectedItem = _controller.ObterUsuarioLogado().Nome;
            }
            catch (Exception ex)
            {
                Alert.Erro("Erro ao carregar os usuários!\r\n" + ex.Message);
            }
        }

        private async void btnGerar_Click(object sender, EventArgs e)
        {
            string arquivo;
            try
            {
                btnGerar.Enabled = false;
                // .Date drops the time of day the pickers carry, so both ends are whole days;
                // cboUsuario.Text is empty when the blank first entry is chosen.
                arquivo = await GerarRelatorio(cboUsuario.Text, dtpInicio.Value.Date, dtpFim.Value.Date, cboStatus.Text);
                lbArquivo.Text = "Relatório gerado: " + arquivo;
            }
            catch (Exception ex)
            {
                Alert.Erro("Erro ao gerar o relatório!\r\n" + ex.Message);
                // Returning here skips opening a file that was not made, and the finally still
                // re-enables the button.
                return;
            }
            finally
            {
                btnGerar.Enabled = true;
            }
            try
            {
                Process.Start(arquivo);
            }
            catch (Exception ex)
            {
                Alert.Atencao("Relatório gerado em " + arquivo + ", mas não foi possível abri-lo: " + ex.Message);
            }
        }

        internal async Task<string> GerarRelatorio(string usuario, DateTime inicio, DateTime fim, string status)
        {
            var processos = await _controller.BuscarProcessosUsuario(usuario, "", inicio, fim, status);
            // The first argument is the logged-in user's name with its spaces removed, not the
            // user chosen in the filter.
            return AlimentaObjetos.gerarRelatorio(_controller.ObterUsuarioLogado().Nome.Replace(" ", ""), "RelatorioProcessos", "PDF", Controle.ListToDataTable(processos));
        }
    }
}
