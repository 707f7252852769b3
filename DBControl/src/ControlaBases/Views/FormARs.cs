/*
 * Modal picker of a ticket's child tickets. Load adds three columns, awaits
 * Controller.BuscaTicketsFilhos for the ticket given to the constructor, and adds one row per
 * result with its Id, Assunto and Status. Choosing a row by button, Enter or double click parses
 * that row's first column into ticketSelecionado. Cancelar or Esc writes 0.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using System;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    /// <summary>
    /// Lists the ARs (child tickets in Movidesk) of a ticket; the chosen one is left in
    /// ticketSelecionado, 0 when none is chosen.
    /// </summary>
    public partial class FormARs : Form
    {
        private readonly Controller _controller;
        private readonly int _ticketMovidesk;

        public int ticketSelecionado;

        public FormARs(Controller controller, int ticketMovidesk)
        {
            InitializeComponent();
            _controller = controller;
            _ticketMovidesk = ticketMovidesk;
        }

        /// <summary>
        /// The await resumes on the UI thread, so the rows are added there. Errors are caught here
        /// because nothing awaits an async void handler.
        /// </summary>
        private async void FormARs_Load(object sender, EventArgs e)
        {
            lbTicket.Text = "ARs do ticket " + _ticketMovidesk + ":";
            lvARs.Columns.Add("AR", 70, HorizontalAlignment.Left);
            lvARs.Columns.Add("Assunto", 300, HorizontalAlignment.Left);
            lvARs.Columns.Add("Status", 160, HorizontalAlignment.Left);
            try
            {
                foreach (var ar in await _controller.BuscaTicketsFilhos(_ticketMovidesk))
                {
                    var item = lvARs.Items.Add(ar.Id);
                    item.SubItems.Add(ar.Assunto);
                    item.SubItems.Add(ar.Status);
                }
            }
            catch (Exception ex)
            {
                Alert.Erro("Erro ao buscar as ARs do ticket!\r\n" + ex.Message);
            }
        }

        private void btnSelecionar_Click(object sender, EventArgs e)
        {
            if (lvARs.SelectedItems.Count == 0)
            {
                Alert.Atencao("Selecione a AR!");
                return;
            }
            // The Id text is parsed back, so "1234" gives 1234. Closing by the title bar leaves
            // the field at its default of 0.
            ticketSelecionado = Convert.ToInt32(lvARs.SelectedItems[0].Text);
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            ticketSelecionado = 0;
            Close();
        }
    }
}
