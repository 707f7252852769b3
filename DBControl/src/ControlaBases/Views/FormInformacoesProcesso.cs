/*
 * Shows a read-only summary of one Processo, then asks the controller for the ticket's current
 * status in Movidesk.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using DBControl.Domain.Models;
using System;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    /// <summary>
    /// The details of a process, with the ticket's status in Movidesk.
    /// </summary>
    public partial class FormInformacoesProcesso : Form
    {
        private readonly Controller _controller;
        private readonly Processo _processo;

        public FormInformacoesProcesso(Controller controller, Processo processo)
        {
            InitializeComponent();
            _controller = controller;
            _processo = processo;
        }

        private async void FormInformacoesProcesso_Load(object sender, EventArgs e)
        {
            lbTicket.Text = _processo.TicketMovidesk.ToString();
            lbEmpresa.Text = _processo.NomeEmpresa;
            lbBase.Text = _processo.Base?.Nome;
            lbInicio.Text = _processo.DataInicio.ToString("dd/MM/yyyy HH:mm");
            // The completion date appears only for status F; other statuses leave it blank.
            lbConclusao.Text = _processo.Status == "F" ? _processo.DataConclusao.ToString("dd/MM/yyyy HH:mm") : "";
            lbUsuario.Text = _processo.UsuarioNome;
            lbStatus.Text = Controle.StatusProcessoDbControlDetalhado(_processo.Status);
            // An Analise of zero or less shows as blank.
            lbAnalise.Text = _processo.Analise > 0 ? _processo.Analise.ToString() : "";
            try
            {
                // The labels above are filled before this await, so they show while the lookup
                // runs. A failing lookup puts its exception message in this label instead of
                // raising an alert.
                lbStatusMovidesk.Text = await _controller.BuscarStatusTicket(_processo.TicketMovidesk);
            }
            catch (Exception ex)
            {
                lbStatusMovidesk.Text = ex.Message;
            }
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
