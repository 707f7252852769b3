/*
 * Lets the analyst restore a backup into a base for one of their Movidesk tickets and manage the
 * resulting processes. Atualizar loads any mix of three things: the user filter combo, the ticket
 * and base combos, and the filtered process grid. The process filter reads the user combo, so the
 * combo is loaded first. Every action on a selected process ends by calling AtualizarTela, which
 * shows errors instead of throwing. HabilitarAcoes ties each button to the selected process's
 * status code: "A", "D" or "F".
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using ControlaBases.Interfaces;
using DBControl.Domain.Models;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Base = DBControl.Domain.Models.Base;

namespace ControlaBases.Views
{
    /// <summary>
    /// The processes screen: the analyst's open tickets, a restore for a ticket, and the grid of
    /// processes with development, closing and transfer.
    /// </summary>
    public partial class UCProcessos : UserControl, IView, IGridView<Processo>
    {
        /// <summary>
        /// Source of data, the logged-in user and the dialogs opened by Layout.
        /// </summary>
        private readonly Controller _controller;

        /// <summary>
        /// Re-read from the controller on every use.
        /// </summary>
        private Usuario _usuario => _controller.ObterUsuarioLogado();

        public UCProcessos(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }

        private void UCProcessos_Load(object sender, EventArgs e)
        {
            IniciarComponentes();
            // A first load fills all three parts.
            AtualizarTela(true, true, true);
        }

        public void IniciarComponentes()
        {
            // The chosen text is passed as is as the status filter. Index 0 is also the text
            // RestaurarParaTicket uses to look for open processes.
            cboStatus.Items.AddRange(new object[] { "Aberto/Em Desenv.", "Aberto", "Em Desenvolvimento", "Fechado", "Todos" });
            cboStatus.SelectedIndex = 0;
            // By default the filter covers the last twelve months up to today.
            dtpInicio.Value = DateTime.Today.AddMonths(-12);
            dtpFim.Value = DateTime.Today;
            // The ticket combo holds Processo objects built by ProcessoDoTicket and shows their
            // Ticket property.
            cboTickets.DisplayMember = nameof(Processo.Ticket);
            lvProcessos.SelectedIndexChanged += (s, e) => HabilitarAcoes();
            PrepararGrid();
            // Runs before any row exists, so every action starts disabled except as HabilitarAcoes
            // allows with no selection.
            HabilitarAcoes();
        }

        public void PrepararGrid()
        {
            lvProcessos.Columns.Clear();
            lvProcessos.Columns.Add("Ticket", 260, HorizontalAlignment.Left);
            lvProcessos.Columns.Add("Base", 150, HorizontalAlignment.Left);
            lvProcessos.Columns.Add("Início", 110, HorizontalAlignment.Left);
            lvProcessos.Columns.Add("Conclusão", 110, HorizontalAlignment.Left);
            lvProcessos.Columns.Add("AR", 60, HorizontalAlignment.Left);
            lvProcessos.Columns.Add("Usuário", 100, HorizontalAlignment.Left);
            lvProcessos.Columns.Add("Status", 120, HorizontalAlignment.Left);
        }

        public Processo ItemSelecionado()
        {
            // Returns the Processo stored in the Tag by Atualizar, or null when no row is
            // selected.
            return lvProcessos.SelectedItems.Count == 0 ? null : (Processo)lvProcessos.SelectedItems[0].Tag;
        }

        /// <summary>
        /// Runs without being awaited from event handlers, so failures become an error message
        /// instead of an unobserved exception.
        /// </summary>
        public async void AtualizarTela(bool carregarListaTickets, bool carregarListaProcessos, bool carregarComboUsuarios)
        {
            try
            {
                await Atualizar(carregarListaTickets, carregarListaProcessos, carregarComboUsuarios);
            }
            catch (Exception ex)
            {
                Alert.Erro("Erro ao atualizar a tela de processos!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Each flag loads its part on its own. The user combo is loaded first because the process
        /// query uses cboUsuario.Text.
        /// </summary>
        internal async Task Atualizar(bool carregarListaTickets, bool carregarListaProcessos, bool carregarComboUsuarios)
        {
            if (carregarComboUsuarios)
            {
                cboUsuario.Items.Clear();
                // A blank first entry lets the user filter be left empty.
                cboUsuario.Items.Add("");
                cboUsuario.Items.AddRange((await _controller.BuscarNomeUsuarios()).Cast<object>().ToArray());
                cboUsuario.SelectedItem = _usuario.Nome;
            }

            if (carregarListaTickets)
            {
                cboTickets.Items.Clear();
                foreach (var ticket in await _controller.BuscarTicketsUsuario())
                    cboTickets.Items.Add(ProcessoDoTicket(ticket));

                cboBases.Items.Clear();
                cboBases.Items.AddRange((await _controller.BuscarBases()).Select(b => (object)b.Nome).ToArray());
                // Selects the first base. At restore, index 0 or less is sent as an empty name.
                cboBases.SelectedIndex = 0;
            }

            if (carregarListaProcessos)
            {
                // Dates go in without their time part, so the end day is passed as its midnight.
                var processos = await _controller.BuscarProcessosUsuario(cboUsuario.Text, txtFiltroBase.Text.Trim(), dtpInicio.Value.Date, dtpFim.Value.Date, cboStatus.Text);
                lvProcessos.Items.Clear();
                foreach (var processo in processos)
                {
                    var item = lvProcessos.Items.Add(processo.Ticket);
                    item.SubItems.Add(processo.Base.Nome);
                    item.SubItems.Add(processo.DataInicio.ToString("dd/MM/yyyy HH:mm"));
                    // Only a closed process ("F") shows its completion date.
                    item.SubItems.Add(processo.Status == "F" ? processo.DataConclusao.ToString("dd/MM/yyyy HH:mm") : "");
                    // The analysis number shows only when it is above zero.
                    item.SubItems.Add(processo.Analise > 0 ? processo.Analise.ToString() : "");
                    item.SubItems.Add(processo.UsuarioNome);
                    item.SubItems.Add(Controle.StatusProcessoDbControlDetalhado(processo.Status));
                    item.Tag = processo;
                }
                // Clearing the grid dropped the selection, so the buttons are brought up to date.
                HabilitarAcoes();
            }
        }

        private Processo ProcessoDoTicket(TicketMovidesk ticket)
        {
            // The company name is the first client's organization business name, then the client's
            // name, then "".
            var cliente = ticket.Clientes?.FirstOrDefault();
            return new Processo
            {
                TicketMovidesk = Convert.ToInt32(ticket.Id),
                NomeEmpresa = cliente?.Organization?.BusinessName ?? cliente?.Nome ?? "",
                UsuarioId = _usuario.Id,
                UsuarioNome = _usuario.Nome,
                Status = "A",
                Movidesk = true
            };
        }

        /// <summary>
        /// For example, a process with status "D" enables details, return, close and transfer, but
        /// not send.
        /// </summary>
        private void HabilitarAcoes()
        {
            var processo = ItemSelecionado();
            btnDetalhes.Enabled = processo != null;
            btnEnviarDesenvolvimento.Enabled = processo?.Status == "A";
            btnRetornarDesenvolvimento.Enabled = processo?.Status == "D";
            btnFecharProcesso.Enabled = processo != null && processo.Status != "F";
            btnTransferir.Enabled = processo != null && processo.Status != "F";
        }

        private void btnAtualizarTickets_Click(object sender, EventArgs e)
        {
            AtualizarTela(true, false, false);
        }

        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            AtualizarTela(false, true, false);
        }

        private void btnBuscarBak_Click(object sender, EventArgs e)
        {
            using (var dialogo = new OpenFileDialog { Filter = "Arquivos Bak (*.bak)|*.bak|Todos (*.*)|*.*" })
            {
                // The folder the dialog opens in comes from a stored setting read through
                // GetBuscaCampo.
                dialogo.InitialDirectory = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Caminho'").Trim();
                if (dialogo.ShowDialog() == DialogResult.OK)
                    txtCaminhoBak.Text = dialogo.FileName;
            }
        }

        private async void btnRestaurar_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty base name tells RestaurarParaTicket to create a new base.
                if (await RestaurarParaTicket((Processo)cboTickets.SelectedItem, cboBases.SelectedIndex <= 0 ? "" : cboBases.Text, txtCaminhoBak.Text.Trim()))
                    AtualizarTela(true, true, false);
            }
            catch (Exception ex)
            {
                Alert.Erro("Erro ao restaurar a base!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Restores caminhoBak into the chosen base ("" makes a new one, db + ticket) for the
        /// ticket; an open process of the ticket gets the base, otherwise a new process is made.
        /// </summary>
        internal async Task<bool> RestaurarParaTicket(Processo ticket, string nomeBase, string caminhoBak)
        {
            // The checks run in order and the first one that fails stops the restore with a
            // message. The version check comes before anything touches a base.
            if (ticket == null)
            {
                Alert.Atencao("Selecione o ticket!");
                return false;
            }
            if (caminhoBak == "")
            {
                Alert.Atencao("Selecione o arquivo de backup!");
                return false;
            }
            if (!Controle.EstaNaVersaoMinimaObrigatoria())
            {
                Alert.Atencao(Controle.GetAlertTextVersaoMinimaObrigatoria());
                return false;
            }
            // Asks for confirmation only when a name was given and that base already exists.
            if (nomeBase != "" && await _controller.ExisteBase(nomeBase) &&
                !Alert.Questao("A base " + nomeBase + " será substituída pelo backup. Confirma?"))
                return false;

            // Looks for the logged user's open or in-development processes matching the ticket
            // number over the last ten years, with no end date.
            var abertos = await _controller.BuscarProcessosUsuario(_usuario.Nome, ticket.TicketMovidesk.ToString(), DateTime.Today.AddYears(-10), null, "Aberto/Em Desenv.");
            // Reuses an open process for the ticket. Otherwise it uses the unsaved Processo from
            // the combo, whose Base is then set on that combo item.
            var pc = abertos.FirstOrDefault(p => p.TicketMovidesk == ticket.TicketMovidesk) ?? ticket;
            pc.Base = new Base(nomeBase);

            // When the DadoEntidade count is above zero the restore goes through
            // FormRestauracoesAtual. Otherwise it starts straight away.
            if (Convert.ToInt32(AlimentaObjetos.GetBuscaCampo("Count (1) as qtde", "DadoEntidade", "Where Entidade_id = 9")) > 0)
                AlimentaObjetos.ShowDialog(new FormRestauracoesAtual(_controller) { origem = "C", pc = pc, caminhoBak = caminhoBak });
            else
                _controller.IniciaRestauracao(pc, caminhoBak, false, _usuario.IdMovidesk);
            // True lets the caller reload the tickets and the grid.
            return true;
        }

        private void btnDetalhes_Click(object sender, EventArgs e)
        {
            var processo = ItemSelecionado();
            if (processo != null)
                _controller.Layout.ExibirDetalhesRestauracao(processo);
        }

        private void btnEnviarDesenvolvimento_Click(object sender, EventArgs e)
        {
            var processo = ItemSelecionado();
            try
            {
                // A result of 0 cancels the send. Any other value is stored as the process's
                // analysis number.
                var ar = _controller.Layout.ExibirTicketsFilho(processo.TicketMovidesk);
                if (ar == 0)
                    return;
                processo.Analise = ar;
                Controle.EnviaDesenvolvimento(processo, _usuario.Id);
                Alert.Informacao("Processo enviado para o desenvolvimento!");
                AtualizarTela(true, true, false);
            }
            catch (Exception ex)
            {
                Alert.Erro("Erro ao enviar o processo para o desenvolvimento!\r\n" + ex.Message);
            }
        }

        private void btnRetornarDesenvolvimento_Click(object sender, EventArgs e)
        {
            var processo = ItemSelecionado();
            try
            {
                Controle.RetornaDesenvolvimento(processo, _usuario.Id);
                AtualizarTela(true, true, false);
            }
            catch (Exception ex)
            {
                Alert.Erro("Erro ao retornar o processo do desenvolvimento!\r\n" + ex.Message);
            }
        }

        private void btnFecharProcesso_Click(object sender, EventArgs e)
        {
            var processo = ItemSelecionado();
            // The question names both the ticket and the base being removed.
            if (!Alert.Questao("Confirma o fechamento do processo do ticket " + processo.Ticket + " e a remoção da base " + processo.Base.Nome + "?"))
                return;
            try
            {
                // Closing is done by removing the process's base, identified by name and process
                // id.
                Controle.RemoveBase(processo.Base.Nome, processo.Id);
                AtualizarTela(true, true, false);
            }
            catch (Exception ex)
            {
                Alert.Erro("Erro ao fechar o processo!\r\n" + ex.Message);
            }
        }

        private void btnTransferir_Click(object sender, EventArgs e)
        {
            var processo = ItemSelecionado();
            // Reads the process's base id straight from the DbControl database. A missing row
            // gives 0.
            using (var cmd = new SqlCommand("Select Base_id From ProcessoChamado Where ProcessoChamado_id = @id", Persist.ConnDbControl()))
            {
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = processo.Id;
                using (var transferir = new FormTransferirProcessos(_controller) { BaseId = Convert.ToInt32(cmd.ExecuteScalar() ?? 0) })
                    transferir.ShowDialog();
            }
            // Refreshes after the dialog closes, whatever it returned.
            AtualizarTela(true, true, false);
        }
    }
}
