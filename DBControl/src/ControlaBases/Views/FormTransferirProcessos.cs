/*
 * Moves the unfinished processes of one base to a chosen destination base and then decides whether
 * the origin base can be removed. The caller sets BaseId before the form loads. On load, both
 * combos are filled from queries, the origin is fixed to BaseId and locked, and the destination
 * starts empty. On Transferir, the form counts unfinished processes and asks for confirmation. It
 * then logs the transfer and repoints ProcessoChamado rows on one connection, and rewrites "Base:
 * " references in AnaliseRequisitos on a second one. Finally it removes the origin when no
 * unfinished process is left on it.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using DBControl.Domain.Models;
using DBControl.Domain.Shared;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class FormTransferirProcessos : Form
    {
       #region [ ATRIBUTOS ]

        /// <summary>
        /// Set only by the constructor that takes a Controller; _usuario asks it for the logged
        /// user on each read, so the user is looked up when the transfer runs.
        /// </summary>
        private readonly Controller _controller;

        private Usuario _usuario => _controller.ObterUsuarioLogado();

        #endregion

        #region [ PROPRIEDADES ]

        /// <summary>
        /// Must be set before the form loads, because CarregaCombos uses it both to select the
        /// origin and to exclude that base from the destination list.
        /// </summary>
        public int BaseId { private get; set; }
 
        #endregion
        
        public FormTransferirProcessos()
        {
            InitializeComponent();
        }

        public FormTransferirProcessos(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }

        private void FormTransferirProcessos_Load(object sender, EventArgs e)
        {
            CarregaCombos();

            // The user only picks the destination; the origin stays the base passed in BaseId.
            cboBaseOrigem.Enabled = false;
        }

        private void BtnTransferir_Click(object sender, EventArgs e)
        {
            TransferirProcessos();
        }

        private void BtnCancelarTransferencia_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CarregaCombos()
        {
            try
            {
                // Origin list holds bases with at least one process whose Status is not 'F'.
                // Destination list holds active bases other than BaseId, so a base cannot be moved
                // onto itself.
                DataTable dtBaseOrigem = AlimentaObjetos.GetBuscaDinamica("Select Base_id, Base From Bases Where Base_id In (Select Base_id From ProcessoChamado Where Status != 'F') Order By Base");
                DataTable dtBaseDestino = AlimentaObjetos.GetBuscaDinamica($"Select Base_id, Base From Bases Where Ativa = 1 And Base_id != {BaseId} Order By Base");

                cboBaseOrigem.DataSource = dtBaseOrigem;
                cboBaseOrigem.DisplayMember = "Base";
                cboBaseOrigem.ValueMember = "Base_id";
                cboBaseOrigem.SelectedValue = BaseId;
                cboBaseOrigem.Refresh();

                cboBaseDestino.DataSource = dtBaseDestino;
                cboBaseDestino.DisplayMember = "Base";
                cboBaseDestino.ValueMember = "Base_id";
                // Starts with no destination selected, so the user has to pick one; the new
                // binding context would select the first entry, so it comes first.
                cboBaseDestino.BindingContext = new BindingContext();
                cboBaseDestino.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                // A load failure closes the form right away.
                Alert.Erro("Erro ao carregar os Combos!\r\n" + ex.Message);

                Close();
            }
        }

        private void TransferirProcessos()
        {
            int qtdProcessos = 0;
            int idBaseOrigem = cboBaseOrigem.SelectedValue.DefaultInt(0);
            // With no destination picked, SelectedValue is null and becomes 0, which the check
            // below treats as no choice.
            int idBaseDestino = (cboBaseDestino.SelectedValue ?? 0).DefaultInt(0);
            string nomeBaseOrigem = cboBaseOrigem.Text;
            string nomeBaseDestino = cboBaseDestino.Text;
            string mensagem = "";
            if (idBaseDestino == 0)
            {
                Alert.Atencao("Informe a Base de Destino!");
                return;
            }
            // Both flags are read once, before anything changes, and are used only by the deletion
            // decision at the end. These queries sit outside the try.
            bool baseGenerica = AlimentaObjetos.GetBuscaCampo($"Select Generica From Bases Where Base_id = {idBaseOrigem}").DefaultBoolean(false);
            bool baseAtiva = AlimentaObjetos.GetBuscaCampo($"Select Ativa From Bases Where Base_id = {idBaseOrigem}").DefaultBoolean(false);
            
            try
            {
                // From here on, each outcome inside the try ends with Close, so these controls are
                // not enabled again.
                cboBaseDestino.Enabled = false;
                btnTransferir.Enabled = false;
                btnCancelarTransferencia.Enabled = false;

                // Only processes whose Status is not 'F' are counted. With zero, the user is
                // warned and nothing is written.
                qtdProcessos = AlimentaObjetos.GetBuscaCampo("Select Count(1) From ProcessoChamado Where Status != 'F' And Base_id = " + idBaseOrigem).DefaultInt(0);

                if (qtdProcessos > 0)
                {
                    if (Alert.Questao($"Confirma a tranferência de {qtdProcessos} Processo(s)?\r\nDa Base:\r\n{nomeBaseOrigem}\r\n\r\nPara a Base:\r\n{nomeBaseDestino}"))
                    {
                        // Transferência do Sistema MasterControl X Repositório
                        using (SqlCommand sqlComm = new SqlCommand())
                        {
                            // Both statements below share one parameter set: the log insert uses
                            // the names and the update uses the ids. They run without a
                            // transaction.
                            sqlComm.Connection = Persist.connDbControlS;

                            sqlComm.Parameters.Add("@usuarioId", SqlDbType.Int).Value = _usuario.Id;
                            sqlComm.Parameters.Add("@idBaseOrigem", SqlDbType.Int).Value = idBaseOrigem;
                            sqlComm.Parameters.Add("@idBaseDestino", SqlDbType.Int).Value = idBaseDestino;
                            sqlComm.Parameters.Add("@nomeBaseOrigem", SqlDbType.VarChar).Value = nomeBaseOrigem;
                            sqlComm.Parameters.Add("@nomeBaseDestino", SqlDbType.VarChar).Value = nomeBaseDestino;
                            sqlComm.Parameters.Add("@dataTransferencia", SqlDbType.DateTime).Value = DateTime.Now;

                            // Grava a Transferência
                            sqlComm.CommandText =
                                   @"Insert Into ProcessosBaseTransferida (DataTransferencia, BaseOrigem, BaseDestino, Usuario_id) "
                                 + @"Values (@dataTransferencia, @nomeBaseOrigem, @nomeBaseDestino, @usuarioId)";

                            sqlComm.ExecuteNonQuery();

                            // Transferir Base - MasterControl
                            sqlComm.CommandText =
                                   @"Update ProcessoChamado Set Base = @nomeBaseDestino, Base_id = @idBaseDestino "
                                 + @"Where Base_id = @idBaseOrigem";
                            
                            // No Status filter here, so finished processes of the origin also
                            // move, although the count shown to the user covered only unfinished
                            // ones.
                            sqlComm.ExecuteNonQuery();
  
                        }

                        // Transferência  - Oraculo
                        using (SqlCommand sqlComm = new SqlCommand())
                        {
                            // Runs after the first connection's statements have completed. If this
                            // part fails, the ProcessoChamado rows stay moved and the error alert
                            // is shown.
                            sqlComm.Connection = Persist.ConnOraculo();

                            sqlComm.Parameters.Add("@nomeBaseOrigem", SqlDbType.VarChar).Value = nomeBaseOrigem;
                            sqlComm.Parameters.Add("@nomeBaseDestino", SqlDbType.VarChar).Value = nomeBaseDestino;

                            // Transferir Analise de Requisitos 
                            sqlComm.CommandText =
                                   @"Update AnaliseRequisitos Set MaterialSuporte = Replace(Isnull(MaterialSuporte, ''), 'Base: ' + @nomeBaseOrigem, 'Base: ' + @nomeBaseDestino) "
                                 + @"Where MaterialSuporte Like '%Base: ' + @nomeBaseOrigem + '%'";

                            // The "Base: " line that the development memo wrote is pointed at the
                            // destination; other mentions of the origin name stay.
                            sqlComm.ExecuteNonQuery();
                        }

                        // Deletar Base
                        if (AlimentaObjetos.GetBuscaCampo("Select Count(1) From ProcessoChamado Where Status != 'F' And Base_id = " + idBaseOrigem).DefaultInt(0) == 0)
                        {
                            // Reached only when the recount finds no unfinished origin process. A
                            // generic base is removed only when inactive; an ordinary base is
                            // removed whatever its Ativa flag.
                            if (baseGenerica)
                            {
                                if (baseAtiva)
                                {
                                    mensagem = "Base não excluída pois é uma Base Genérica Ativa!";
                                }
                                else
                                {
                                    // Example: origin "Alfa" and destination "Beta" turn "Base:
                                    // Alfa" into "Base: Beta" above. A longer name such as "Base:
                                    // Alfa2" also matches and becomes "Base: Beta2".
                                    Controle.RemoveBaseGenerica(nomeBaseOrigem, 0);

                                    mensagem = "E a Base Genérica '" + nomeBaseOrigem + "' foi excluída!";
                                }
                            }
                            else
                            {
                                Controle.RemoveBase(nomeBaseOrigem);

                                mensagem = "E a Base '" + nomeBaseOrigem + "' foi excluída!";
                            }
                        }
                        else
                        {
                            // The origin is kept while any unfinished process still points at it.
                            mensagem = "Base não foi excluída pois ainda possui Processos vinculados. Verifique!";
                        }

                        // mensagem is appended to the success text; each variant is phrased to
                        // read as a continuation of it.
                        Alert.Informacao("Processo(s) transferido(s) com sucesso!\r\n" + mensagem);
                    }
                }
                else
                {
                    Alert.Atencao("Não foi encontrado nenhum Processo para Base de Origem! Verifique!");
                }

                // Reached after a transfer, after a declined confirmation, and after the
                // no-process warning.
                Close();
            }
            catch (Exception ex)
            {
                // Errors from either connection or from the removal end here. Statements that
                // already ran stay applied.
                Alert.Erro("Erro ao transferir Processos!\r\n" + ex.Message);

                Close();
            }
        }
    }
}
