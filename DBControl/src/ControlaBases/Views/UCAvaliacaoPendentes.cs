/*
 * Lists tickets closed within a configured number of past days that still await evaluation, and
 * opens an evaluation dialog for the one chosen. Loading the control reads that day count from the
 * controller and builds the list columns. The list itself is filled only by
 * PreencherListaArPendentes, which the refresh button calls and which runs again after each
 * evaluation dialog closes. While the list fills, it and the refresh button are disabled.
 * Double-clicking a row and pressing the evaluate button both go through RealizarAvaliacao, which
 * reads the ticket Id kept in the hidden first column.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using DBControl.Domain.Models;
using DBControl.Domain.Shared;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    public class UCAvaliacaoPendentes : UserControl
    {
        private readonly Controller _controller;
        private int usuarioOraculo;
        private int _diasAvaliacaoARs;
        private int qtdeARs;

        private IContainer components;
        private GroupBox gbArsNaoAvalidadas;
        private Button btnAvaliarAr;
        private ListView listaAvalicaoPendente;
        private Button btnAtualizaLista;

        /// <summary>
        /// Asks the controller for the logged-in user on each read; nothing is cached here.
        /// </summary>
        private Usuario _usuario { get => _controller.ObterUsuarioLogado(); }

        public UCAvaliacaoPendentes(Controller controller)
        {
            InitializeComponent();
            // A transparent BackColor is accepted only after SupportsTransparentBackColor is set,
            // so this style must come before the next line.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = System.Drawing.Color.Transparent;

            _controller = controller;
        }

        private async void UCAvalicoesPendentes_Load(object sender, EventArgs e)
        {
            try
            {
                await IniciarComponentes();
            }
            catch (Exception ex)
            {
                Alert.Erro("Erro ao carregar as Avaliações Pendentes!\r\n" + ex.Message);
            }
        }

        private async Task IniciarComponentes()
        {
            // The day count must be read before any fill, since PreencherListaArPendentes
            // subtracts it from the current time.
            _diasAvaliacaoARs = await _controller.ObterDiasAvaliacao();
            btnAvaliarAr.Enabled = false;
            CriarColunasGrid();
        }
        private void CriarColunasGrid()
        {
            // Clear removes columns as well as items, so every column is rebuilt here. The ID
            // column has width 0, so it is hidden but still holds the ticket Id that
            // RealizarAvaliacao reads.
            listaAvalicaoPendente.Clear();
            listaAvalicaoPendente.Columns.Add("ID", 0, HorizontalAlignment.Left);
            listaAvalicaoPendente.Columns.Add("AR", 80, HorizontalAlignment.Left);
            listaAvalicaoPendente.Columns.Add("Ticket", 80, HorizontalAlignment.Left);
            listaAvalicaoPendente.Columns.Add("Cliente", 470, HorizontalAlignment.Left);
            listaAvalicaoPendente.Columns.Add("Encerramento AR", 140, HorizontalAlignment.Left);
        }

        public async void PreencherListaArPendentes()
        {
            try
            {
                //Limpar Listas
                DateTime dataEncerramento = DateTime.Now.AddDays(-1 * _diasAvaliacaoARs);
                // The cutoff above is now minus the configured days: with 30 days, a call on the
                // 31st gives the 1st at the same time of day.
                listaAvalicaoPendente.Enabled = false;

                btnAtualizaLista.Enabled = false;
                listaAvalicaoPendente.Items.Clear();


                var tickets = await _controller.BuscarTicketsAvalicaoPendente(dataEncerramento);

                if (tickets.Count() == 0)
                {
                    Alert.Informacao("Nenhum ticket pendentes de avaliação");
                    // Returning here still runs the finally block, which re-enables the controls
                    // and leaves the evaluate button disabled because the list is empty.
                    return;
                }

                foreach (var ticket in tickets)
                {
                    // The item text fills the hidden ID column, so the next SubItems.Add fills the
                    // AR column with the same Id. The Ticket column takes the first linked
                    // ticket's Id, or stays blank when there is none.
                    var item = listaAvalicaoPendente.Items.Add(ticket.Id);
                    item.SubItems.Add(ticket.Id);
                    item.SubItems.Add(ticket.TicketsVinculados?.FirstOrDefault()?.Id);
                    item.SubItems.Add(ticket.Clientes[0].Nome);
                    item.SubItems.Add(ticket.DataFechamento?.ToString("dd-MM-yyyy"));
                    // DoEvents lets the window repaint and handle input between rows while the
                    // list grows.
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                Alert.Erro("Erro ao carregar a lista de ARs Sem Avaliação!\n\n" + ex.Message);
            }
            finally
            {
                listaAvalicaoPendente.Enabled = true;
                btnAtualizaLista.Enabled = true;

                if (listaAvalicaoPendente.Items.Count > 0)
                {
                    btnAvaliarAr.Enabled = true;
                }
                else
                {
                    btnAvaliarAr.Enabled = false;
                }
            }
        }

        private void RealizarAvaliacao()
        {
            // MultiSelect is off, so SelectedItems[0] is the only selected row.
            if (listaAvalicaoPendente.SelectedItems.Count == 0)
                return;

            int codAr = listaAvalicaoPendente.SelectedItems[0].SubItems[0].Text.DefaultInt(0);

            // If DefaultInt yields 0 or less, no dialog opens.
            if (codAr > 0)
            {
                // The dialog is modal and disposed when it closes, and the list is then refilled
                // from the controller.
                using (UCAvaliacaoAR ucAvalicaoAr = new UCAvaliacaoAR { CodAR = codAr })
                    ucAvalicaoAr.ShowDialog();

                PreencherListaArPendentes();
            }
        }

       

        private void ListaArsNaoAvalidadas_DoubleClick(object sender, EventArgs e)
        {
            RealizarAvaliacao();
        }

        private void BtnAvaliarAr_Click(object sender, EventArgs e)
        {
            RealizarAvaliacao();
        }

        private async void btnAtualizaLista_Click(object sender, EventArgs e)
        {
            PreencherListaArPendentes();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that places the list above the refresh and evaluate buttons inside the
        /// group box, and hooks up the Load, Click and DoubleClick handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCAvaliacaoPendentes));
            this.gbArsNaoAvalidadas = new GroupBox();
            this.btnAvaliarAr = new Button();
            this.listaAvalicaoPendente = new ListView();
            this.btnAtualizaLista = new Button();
            this.gbArsNaoAvalidadas.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbArsNaoAvalidadas
            // 
            this.gbArsNaoAvalidadas.BackColor = Color.Transparent;
            this.gbArsNaoAvalidadas.Controls.Add(this.btnAtualizaLista);
            this.gbArsNaoAvalidadas.Controls.Add(this.btnAvaliarAr);
            this.gbArsNaoAvalidadas.Controls.Add(this.listaAvalicaoPendente);
            this.gbArsNaoAvalidadas.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbArsNaoAvalidadas.ForeColor = Color.White;
            this.gbArsNaoAvalidadas.Location = new Point(12, 12);
            this.gbArsNaoAvalidadas.Name = "gbArsNaoAvalidadas";
            this.gbArsNaoAvalidadas.Size = new Size(806, 452);
            this.gbArsNaoAvalidadas.TabIndex = 0;
            this.gbArsNaoAvalidadas.TabStop = false;
            this.gbArsNaoAvalidadas.Text = "ARs Não Avalidadas";
            // 
            // btnAvaliarAr
            // 
            this.btnAvaliarAr.Cursor = Cursors.Hand;
            this.btnAvaliarAr.ForeColor = Color.Black;
            this.btnAvaliarAr.Image = ((Image)(resources.GetObject("btnAvaliarAr.Image")));
            this.btnAvaliarAr.ImageAlign = ContentAlignment.MiddleRight;
            this.btnAvaliarAr.Location = new Point(673, 422);
            this.btnAvaliarAr.Name = "btnAvaliarAr";
            this.btnAvaliarAr.Size = new Size(127, 24);
            this.btnAvaliarAr.TabIndex = 1;
            this.btnAvaliarAr.Text = "Avaliar Ticket";
            this.btnAvaliarAr.TextAlign = ContentAlignment.MiddleLeft;
            this.btnAvaliarAr.UseVisualStyleBackColor = true;
            this.btnAvaliarAr.Click += new EventHandler(this.BtnAvaliarAr_Click);
            // 
            // listaAvalicaoPendente
            // 
            this.listaAvalicaoPendente.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.listaAvalicaoPendente.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.listaAvalicaoPendente.FullRowSelect = true;
            this.listaAvalicaoPendente.GridLines = true;
            this.listaAvalicaoPendente.HideSelection = false;
            this.listaAvalicaoPendente.Location = new Point(6, 19);
            this.listaAvalicaoPendente.MultiSelect = false;
            this.listaAvalicaoPendente.Name = "listaAvalicaoPendente";
            this.listaAvalicaoPendente.Size = new Size(794, 397);
            this.listaAvalicaoPendente.TabIndex = 0;
            this.listaAvalicaoPendente.UseCompatibleStateImageBehavior = false;
            this.listaAvalicaoPendente.View = View.Details;
            this.listaAvalicaoPendente.DoubleClick += new EventHandler(this.ListaArsNaoAvalidadas_DoubleClick);
            // 
            // btnAtualizaLista
            // 
            this.btnAtualizaLista.Cursor = Cursors.Hand;
            this.btnAtualizaLista.ForeColor = Color.Black;
            this.btnAtualizaLista.Image = global::ControlaBases.Properties.Resources.refresh_button;
            this.btnAtualizaLista.ImageAlign = ContentAlignment.MiddleRight;
            this.btnAtualizaLista.Location = new Point(540, 422);
            this.btnAtualizaLista.Name = "btnAtualizaLista";
            this.btnAtualizaLista.Size = new Size(127, 24);
            this.btnAtualizaLista.TabIndex = 2;
            this.btnAtualizaLista.Text = "Atualizar Lista";
            this.btnAtualizaLista.TextAlign = ContentAlignment.MiddleLeft;
            this.btnAtualizaLista.UseVisualStyleBackColor = true;
            this.btnAtualizaLista.Click += new EventHandler(this.btnAtualizaLista_Click);
            // 
            // UCAvaliacaoPendentes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbArsNaoAvalidadas);
            this.Name = "UCAvaliacaoPendentes";
            this.Size = new Size(830, 476);
            this.Load += new EventHandler(this.UCAvalicoesPendentes_Load);
            this.gbArsNaoAvalidadas.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
