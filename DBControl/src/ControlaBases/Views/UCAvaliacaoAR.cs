/*
 * Shows one AR's texts in read-only boxes, collects a 1–5 star grade, a solved yes/no answer and
 * remarks, and inserts them as one row into AvaliacaoARs. On load, CarregaDadosAR fills the boxes
 * and fields such as analyst code and name, issueURL and avaliandoProgramador; BtnAvaliar_Click
 * later reads those fields. The star labels share the clicou and nota fields: hovering previews a
 * grade until a click fixes it. CodAR must be set before the form is shown, because the Load
 * handler reads it.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DBControl.Domain.Shared;

namespace ControlaBases.Views
{
    public partial class UCAvaliacaoAR : Form
    {
        #region <DECLARAÇÕES GLOBAIS>
        readonly Controller _controller;
        /// <summary>
        /// Read by the Load handler and written to the inserted row, so assign it before calling
        /// Show or ShowDialog; the getter is private, so other classes can only set it.
        /// </summary>
        public int CodAR { private get; set; }
        int chamado = 0;
        int codTipoRegistro = 0;
        int codAnalista = 0;
        int codProgramador = 0;
        /// <summary>
        /// The chosen grade: 0 until a star is clicked, then 1 to 5; the value 0 makes
        /// BtnAvaliar_Click reject the submission.
        /// </summary>
        int nota = 0;
        /// <summary>
        /// Set by the first star click and never reset, so after a choice the hover and leave
        /// handlers stop recolouring the stars.
        /// </summary>
        bool clicou = false;
        /// <summary>
        /// True only when the loaded AR has an issue URL; it chooses whose code goes into
        /// Avaliado_Id and which name the "Avaliando" label shows.
        /// </summary>
        bool avaliandoProgramador = false;
        String nomeEmpresa = "";
        String nomeAnalista = "";
        String nomeProgramador = "";
        String issueURL = "";
        /// <summary>
        /// Swapped into every star label on load, replacing the digit captions set at design time.
        /// </summary>
        String star = "★";
        #endregion

        public UCAvaliacaoAR()
        {
            InitializeComponent();
        }

        public UCAvaliacaoAR(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }

        /// <summary>
        /// Loads the data before the stars get their glyph, so the stars show even when loading
        /// fails, since CarregaDadosAR catches its own errors.
        /// </summary>
        private void FormARsAvaliacao_Load(object sender, EventArgs e)
        {
            CarregaDadosAR(CodAR);
            lblStar1.Text = star;
            lblStar2.Text = star;
            lblStar3.Text = star;
            lblStar4.Text = star;
            lblStar5.Text = star;
        }

        /// <summary>
        /// Gathers every validation message before acting, so one warning can list all the problems
        /// together; the insert runs only when no message was added.
        /// </summary>
        private void BtnAvaliar_Click(object sender, EventArgs e)
        {
            String erroValidacao = "";
            int minimoObs = 10;

            try
            {
                if (!radSolucionadoSim.Checked && !radSolucionadoNao.Checked)
                {
                    erroValidacao = "Informe se a solicitação foi solucionada (Sim ou Não)!\r\n\r\n";
                }

                if (nota == 0)
                {
                    erroValidacao += "Faça a avaliação clicando nas Estrelas!\r\n\r\n";
                }

                // Low grades need a written reason: for example, nota 2 with a 9-character remark
                // fails, and with 10 characters it passes; grades 3 to 5 accept empty remarks.
                if (nota >= 1 && nota <= 2 && txtObsAvaliacao.TextLength < minimoObs)
                {
                    erroValidacao += "Ao realizar uma avaliação de até Duas Estrelas é necessário informar um motivo " +
                        $"de ao menos {minimoObs} caracteres nas Observações!\r\n\r\n";
                }

                if(erroValidacao != "")
                {
                    Alert.Atencao(erroValidacao);
                }
                else
                {
                    using (var comm = new SqlCommand())
                    {
                        comm.Connection = Persist.ConnDbControl();
                        comm.CommandText = @"
                                Insert Into
                                	AvaliacaoARs (CodAR, Avaliado_Id, Solucionado, Nota, Observacoes, DataAvaliacao)
                                Values 
                                	(@CodAR, @Avaliado_Id, @Solucionado, @Nota, @Observacoes, @DataAvaliacao)
                            ";
                        comm.Parameters.Add("@CodAR", SqlDbType.Int).Value = CodAR;
                        // Credits the grade to the programmer when avaliandoProgramador is set,
                        // otherwise to the analyst found while loading.
                        comm.Parameters.Add("@Avaliado_Id", SqlDbType.Int).Value = avaliandoProgramador ? codProgramador : codAnalista;
                        comm.Parameters.Add("@Solucionado", SqlDbType.Bit).Value = radSolucionadoSim.Checked ? true : false;
                        comm.Parameters.Add("@Nota", SqlDbType.Int).Value = nota;
                        comm.Parameters.Add("@Observacoes", SqlDbType.NVarChar).Value = txtObsAvaliacao.Text.DefaultString("");
                        comm.Parameters.Add("@DataAvaliacao", SqlDbType.DateTime).Value = DateTime.Now;
                        comm.ExecuteNonQuery();
                    }

                    Alert.Informacao(String.Format("AR {0} avaliada com sucesso!", CodAR));
                    // The form closes only after a successful insert; any exception lands in the
                    // catch below and leaves the form open for another try.
                    Close();
                }
            }
            catch (Exception ex)
            {
                Alert.Erro(String.Format("Erro ao Realizar a Avaliação da AR {0}!\r\n{1}", CodAR, ex.Message));
            }
        }

        /// <summary>
        /// Uses only the first row returned; with no rows the fields keep their defaults, and the
        /// labels below still show ticket 0 and an empty client name.
        /// </summary>
        private void CarregaDadosAR(int codAR)
        {
            try
            {
                DataTable dataTable = MovideskTicket.AvaliarAR(codAR);

                if (dataTable.Rows.Count > 0)
                {
                    DataRow dr = dataTable.Rows[0];
                    issueURL = dr["IssueURL"].DefaultString("");

                    // With no issue URL, the button is relabelled and points at a ticket page
                    // built from the AR code, so the button stays visible in both cases.
                    if(issueURL.Length == 0)
                    {
                        btnIssue.Text = "Visualizar Ticket";
                        issueURL = $"https://helpdesk.example/Ticket/Edit/{codAR}";
                    }
                    else
                    {
                        avaliandoProgramador = true;
                    }

                    chamado = dr["Ticket"].DefaultInt(0);
                    codTipoRegistro = 0;
                    nomeEmpresa = dr["NomeEmpresa"].DefaultString("");
                    // Maps the row's IdAnalista to a DadoEntidade_id by matching Campo6 as text; a
                    // missing match gives 0, and the name lookup then searches for id 0.
                    codAnalista = AlimentaObjetos.GetBuscaCampo("DadoEntidade_id", "DadoEntidade", $"Where Entidade_id != 3 and Campo6 = '{dr["IdAnalista"].DefaultInt(0)}'").DefaultInt(0);
                    nomeAnalista = AlimentaObjetos.GetBuscaCampo("Descricao", "DadoEntidade", $"Where DadoEntidade_id = {codAnalista}").ToUpper();
                    codProgramador = 0;
                    nomeProgramador = "";

                    // Normalizes line breaks so the multiline box shows them: "a\r\nb\rc" becomes
                    // "a\nb\nc" and then "a" NewLine "b" NewLine "c". Replacing \r\n first keeps
                    // one CRLF from turning into two breaks.
                    txtDescricaoAR.Text = dr["DescricaoAR"].DefaultString("").Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", Environment.NewLine);
                    txtCriterioAR.Text = dr["CriterioAR"].DefaultString("").Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", Environment.NewLine);
                    txtParecerAnalise.Text = dr["ParecerAnalise"].DefaultString("").Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", Environment.NewLine);
                    txtParecerDesenvolvimento.Text = dr["ParecerDesenvolvimento"].DefaultString("").Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", Environment.NewLine).DefaultString("");
                    // When the analyst is being graded, the development text is replaced by a
                    // fixed placeholder.
                    txtParecerDesenvolvimento.Text = avaliandoProgramador ? txtParecerDesenvolvimento.Text : "(Solucionado na Avaliação)";
                }

                lblTituloAR.Text = $"AR {codAR} - Ticket {chamado} - Cliente: {nomeEmpresa}".ToUpper();
                lblParecerAnalise.Text = "Parecer Análise: (" + nomeAnalista + ")";
                lblParecerDesenvolvimento.Text = "Parecer Desenvolvimento: " + (nomeProgramador.Length == 0 ? "" : "(" + nomeProgramador + ")");
                // When the programmer is graded and has no name, the label falls back to
                // "Desenvolvedor".
                lblAvaliando.Text = "Avaliando: " + (avaliandoProgramador ? nomeProgramador.Length > 0 ? nomeProgramador : "Desenvolvedor" : nomeAnalista);
                btnIssue.Visible = issueURL.Length > 0;

                radSolucionadoSim.Focus();
            }
            catch(Exception ex)
            {
                Alert.Erro(String.Format("Erro ao carregar os dados da AR {0}!\r\n{1}", codAR, ex.Message));
            }
        }

        /// <summary>
        /// The five click handlers differ only in the grade and the TabIndex they pass: first clear
        /// every star to white, then fill up to the clicked one. This lets a lower grade replace a
        /// higher one.
        /// </summary>
        private void LblStar1_Click(object sender, EventArgs e)
        {
            LimpaEstrelas(Color.White);
            clicou = true;
            nota = 1;
            PreencheEstrelas(101, Color.Gold);
        }

        /// <summary>
        /// Shows a preview only before any click; leaving the star clears all five again.
        /// </summary>
        private void LblStar1_MouseHover(object sender, EventArgs e)
        {
            if (!clicou)
            {
                PreencheEstrelas(101, Color.Gold);
            }
        }

        private void LblStar1_MouseLeave(object sender, EventArgs e)
        {
            if (!clicou)
            {
                LimpaEstrelas(Color.White);
            }
        }

        private void LblStar2_Click(object sender, EventArgs e)
        {
            LimpaEstrelas(Color.White);
            clicou = true;
            nota = 2;
            PreencheEstrelas(102, Color.Gold);
        }

        private void LblStar2_MouseHover(object sender, EventArgs e)
        {
            if (!clicou)
            {
                PreencheEstrelas(102, Color.Gold);
            }
        }

        private void LblStar2_MouseLeave(object sender, EventArgs e)
        {
            if (!clicou)
            {
                LimpaEstrelas(Color.White);
            }
        }

        private void LblStar3_Click(object sender, EventArgs e)
        {
            LimpaEstrelas(Color.White);
            clicou = true;
            nota = 3;
            PreencheEstrelas(103, Color.Gold);
        }

        private void LblStar3_MouseHover(object sender, EventArgs e)
        {
            if (!clicou)
            {
                PreencheEstrelas(103, Color.Gold);
            }
        }

        private void LblStar3_MouseLeave(object sender, EventArgs e)
        {
            if (!clicou)
            {
                LimpaEstrelas(Color.White);
            }
        }

        private void LblStar4_Click(object sender, EventArgs e)
        {
            LimpaEstrelas(Color.White);
            clicou = true;
            nota = 4;
            PreencheEstrelas(104, Color.Gold);
        }

        private void LblStar4_MouseHover(object sender, EventArgs e)
        {
            if (!clicou)
            {
                PreencheEstrelas(104, Color.Gold);
            }
        }

        private void LblStar4_MouseLeave(object sender, EventArgs e)
        {
            if (!clicou)
            {
                LimpaEstrelas(Color.White);
            }
        }

        private void LblStar5_Click(object sender, EventArgs e)
        {
            LimpaEstrelas(Color.White);
            clicou = true;
            nota = 5;
            PreencheEstrelas(105, Color.Gold);
        }

        private void LblStar5_MouseHover(object sender, EventArgs e)
        {
            if (!clicou)
            {
                PreencheEstrelas(105, Color.Gold);
            }
        }

        private void LblStar5_MouseLeave(object sender, EventArgs e)
        {
            if (!clicou)
            {
                LimpaEstrelas(Color.White);
            }
        }

        private void LimpaEstrelas(Color cor)
        {
            lblStar1.ForeColor = cor;
            lblStar2.ForeColor = cor;
            lblStar3.ForeColor = cor;
            lblStar4.ForeColor = cor;
            lblStar5.ForeColor = cor;
        }

        /// <summary>
        /// Colours star labels by TabIndex instead of by name, so it relies on the designer
        /// numbering lblStar1 to lblStar5 as 101 to 105. For example, 103 colours the first three
        /// stars.
        /// </summary>
        private void PreencheEstrelas(int tabIndexEstrela, Color cor)
        {
            foreach (Control control in grpAvaliacao.Controls)
            {
                // The upper bound also leaves out lblSolucionado (TabIndex 106) and the other
                // labels in the group, which have indexes outside 101 to the chosen star.
                if (control is Label && control.TabIndex >= 101 && control.TabIndex <= tabIndexEstrela)
                {
                    control.ForeColor = cor;
                }
            }
        }

        /// <summary>
        /// Opens issueURL with Process.Start, which hands the address to the system's default
        /// handler.
        /// </summary>
        private void BtnIssue_Click(object sender, EventArgs e)
        {
            Process.Start(issueURL);
        }
    }
}
