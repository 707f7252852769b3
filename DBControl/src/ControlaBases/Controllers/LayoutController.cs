/*
 * Switches the main window's content among user controls and opens modal dialogs, all sharing one
 * Controller. Panel views are cached in fields and docked into the container once. Showing a panel
 * brings it to the front, so earlier views stay in the container behind it. Dialogs for tickets,
 * restore details and password change are rebuilt on every call, while the login and reset forms
 * can be reused.
 */
using System;
using System.Windows.Forms;
using ControlaBases.Views;
using DBControl.Domain.Models;
using Base = DBControl.Domain.Models.Base;
using System.Linq;

namespace ControlaBases.Controllers
{
    public class LayoutController
    {
        private readonly Form _app;
        private readonly Control _container;
        private readonly Controller _controller;
        private UCProcessos _viewProcessos;
        private UCAvaliacaoPendentes _viewAvalicaoPendentes;
        private UCRelatorios _viewRelatorios;
        private UCBasesGenericas _viewBasesGenericas;
        private FormResetBases _viewServiceReset;
        private UCAvaliacaoAR _viewAvaliacaoAR;
        private FormARs _viewTicketsFilhos;
        private UCControleUsuarios _viewControleUsuarios;
        private FormInformacoesProcesso _viewInformacoesRestauracao;
        private FormAlterarSenhaUsuario _viewAlterarSenhaUsuario;
        private FormLogin _viewLogin;


        /// <summary>
        /// Creates five panel views up front with the controller; the pending-evaluations view is
        /// created on first display.
        /// </summary>
        public LayoutController(Form App, Control container, Controller controller)
        {
            _app = App;
            _controller = controller;
            _container = container;
            _viewProcessos = new UCProcessos(controller);
            _viewAvaliacaoAR = new UCAvaliacaoAR(controller);
            _viewRelatorios = new UCRelatorios(controller);
            _viewBasesGenericas = new UCBasesGenericas(controller);
            _viewControleUsuarios = new UCControleUsuarios(controller);
        }

        /// <summary>
        /// Hides the main form during the modal login and reuses one login form. On OK it records
        /// the logged user, which also logs the access, and shows the main form; any other result
        /// keeps the form hidden and returns false.
        /// </summary>
        public bool ExibirLogin()
        {
            _app.Hide();

            _viewLogin = _viewLogin ?? new FormLogin(_controller);
            _viewLogin.ShowDialog();

            if (_viewLogin.DialogResult == DialogResult.OK)
            {
                _controller.AlteraUsuarioLogado(_viewLogin.Usuario);
                
                _app.Show();
                _app.TopLevel = true;
                return true;
            }

            _app.Hide();
            return false;
        }

        /// <summary>
        /// Each panel method follows this pattern: create the view if missing, add it to the
        /// container only once, fill the container and bring the view to the front.
        /// </summary>
        public void ExibirProcessos()
        {
            _viewProcessos = _viewProcessos ?? new UCProcessos(_controller);

            // The Contains check keeps repeated calls from adding the same control twice.
            if (!_container.Controls.Contains(_viewProcessos))
                _container.Controls.Add(_viewProcessos);

            _viewProcessos.Dock = DockStyle.Fill;
            _viewProcessos.BringToFront();
            
        }

        public void ExibirControleUsuarios()
        {
            _viewControleUsuarios = _viewControleUsuarios ?? new UCControleUsuarios(_controller);

            if (!_container.Controls.Contains(_viewControleUsuarios))
                _container.Controls.Add(_viewControleUsuarios);

            _viewControleUsuarios.Dock = DockStyle.Fill;
            _viewControleUsuarios.BringToFront();
        }

        public void ExibirAvaliacaoesPendentes()
        {
            _viewAvalicaoPendentes = _viewAvalicaoPendentes ?? new UCAvaliacaoPendentes(_controller);

            if (!_container.Controls.Contains(_viewAvalicaoPendentes))
                _container.Controls.Add(_viewAvalicaoPendentes);

            _viewAvalicaoPendentes.Dock = DockStyle.Fill;
            _viewAvalicaoPendentes.BringToFront();
        }

        public void ExibirAvaliacaoAR()
        {
            // Unlike the other panels, this fallback uses the constructor without the controller;
            // the field is normally already set by the constructor.
            _viewAvaliacaoAR = _viewAvaliacaoAR ?? new UCAvaliacaoAR();

            if (!_container.Controls.Contains(_viewAvaliacaoAR))
                _container.Controls.Add(_viewAvaliacaoAR);

            _viewAvaliacaoAR.Dock = DockStyle.Fill;
            _viewAvaliacaoAR.BringToFront();
        }

        public void ExibirRelatorios()
        {
            _viewRelatorios = _viewRelatorios ?? new UCRelatorios(_controller);

            if (!_container.Controls.Contains(_viewRelatorios))
                _container.Controls.Add(_viewRelatorios);

            _viewRelatorios.Dock = DockStyle.Fill;
            _viewRelatorios.BringToFront();
        }
        public void ExibirBasesGenericas()
        {
            _viewBasesGenericas = _viewBasesGenericas ?? new UCBasesGenericas(_controller);

            if (!_container.Controls.Contains(_viewBasesGenericas))
                _container.Controls.Add(_viewBasesGenericas);
            
            _viewBasesGenericas.Dock = DockStyle.Fill;
            _viewBasesGenericas.BringToFront();
        }

        /// <summary>
        /// Returns the ticket the form stores in ticketSelecionado after the dialog closes.
        /// </summary>
        public int ExibirTicketsFilho(int ticketMovidesk)
        {
            _viewTicketsFilhos = new FormARs(_controller, ticketMovidesk);
            _viewTicketsFilhos.ShowDialog();
            return _viewTicketsFilhos.ticketSelecionado;
        }

        public void ExibirDetalhesRestauracao(Processo processo)
        {
            _viewInformacoesRestauracao = new FormInformacoesProcesso(_controller,processo);
            _viewInformacoesRestauracao.ShowDialog();
            _viewInformacoesRestauracao.BringToFront();
        }

        /// <summary>
        /// While an existing reset form is still loading, it is shown again as it is and the new
        /// idBase is ignored; otherwise a fresh form is built for idBase.
        /// </summary>
        public void ExibirServiceReset(int idBase = 0)
        {
            if (_viewServiceReset != null)
            {
                if (!(_viewServiceReset.isLoading))
                {
                    _viewServiceReset = new FormResetBases(idBase, _controller);
                }
            }
            else
            {
                _viewServiceReset = new FormResetBases(idBase, _controller);
            }
            _viewServiceReset.ShowDialog();
        }

        public void ExibirAlteracaoSenhaUsuario()
        {
            _viewAlterarSenhaUsuario = new FormAlterarSenhaUsuario(_controller);
            _viewAlterarSenhaUsuario.ShowDialog();
        }

        /// <summary>
        /// Delegates to the processes view, which the constructor creates, so this works even
        /// before ExibirProcessos has run.
        /// </summary>
        public void AtualizarTelaPrincipal(bool carregarListaTickets, bool carregarListaProcessos, bool carregarComboUsuarios)
        {
                _viewProcessos.AtualizarTela(carregarListaTickets, carregarListaProcessos, carregarComboUsuarios);
        }

       

    }
}
