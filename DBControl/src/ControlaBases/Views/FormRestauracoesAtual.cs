/*
 * Shows a live list of database restores in progress and lets the user start a new restore anyway
 * or cancel. On Load the columns are added and a 500 ms timer starts. Each tick reads the entries
 * from DadoEntidade and, for each entry, asks SQL Server for running RESTORE DATABASE requests
 * from that entry's host to fill in percent and remaining time. The caller sets the public fields
 * before showing the form. The restore button passes them to the Controller, picking the call by
 * origem, then closes the form.
 */
using ControlaBases.Classes;
using ControlaBases.Controllers;
using DBControl.Domain.Models;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    public class FormRestauracoesAtual : Form
    {
        private readonly Controller _controller;
        /// <summary>
        /// Read through the controller on every access, so it reflects whoever is logged in when
        /// the restore starts.
        /// </summary>
        private Usuario _usuario => _controller.ObterUsuarioLogado();
        public Processo pc;
        public UCBasesGenericas fCfg;
        public FormRestauraBaseGenerica fRbg;
        /// <summary>
        /// Selects the path in BtRestaurar_Click: "C" passes pc and caminhoBak, "G" passes
        /// caminhoBak, banco, fCfg and excluirAutomaticamente. Any other value makes the button do
        /// nothing, and the timer stays disabled.
        /// </summary>
        public string origem;
        public string caminhoBak;
        public string banco = "";
        public bool excluirAutomaticamente = true;
        public bool baseServWEB;
        private bool iniciou;//Evitar que ele abra 2x a mesma requisição...

        private IContainer components;
        private ListView listaRestAtual;
        private Label lbHeader;
        private Panel panel1;
        private Button btCancelar;
        private Timer timer1;
        public Label label2;
        public Button btRestaurar;

        public FormRestauracoesAtual(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }

        private void FormRestauracoesAtual_Load(object sender, EventArgs e)
        {
            listaRestAtual.Columns.Add("Chamado", 200, HorizontalAlignment.Left);
            listaRestAtual.Columns.Add("Usuário", 100, HorizontalAlignment.Left);
            listaRestAtual.Columns.Add("Base", 80, HorizontalAlignment.Left);
            listaRestAtual.Columns.Add("%.", 50, HorizontalAlignment.Left);
            listaRestAtual.Columns.Add("Tempo", 200, HorizontalAlignment.Left);
            TimerAtualizaLista();
        }

        /// <summary>
        /// Tick handler that rebuilds the list from scratch. The timer is stopped on entry and
        /// re-enabled only after a full pass, so the next refresh comes 500 ms after this one ends
        /// rather than on a fixed beat. An exception leaves the timer stopped after the alert.
        /// </summary>
        private void AtualizaLista(Object myObject, EventArgs myEventArgs)
        {
            try
            {
                timer1.Stop();
                listaRestAtual.Items.Clear();

                lbHeader.Text = "Existe(m) " + AlimentaObjetos.GetBuscaCampo("Count(1) as qtde", "DadoEntidade", "Where Entidade_id = 9") + " Base(s) sendo restaurada(s) neste momento:";
                using (var Atividades = AlimentaObjetos.GetBuscaDinamica("*", "DadoEntidade", "Where Entidade_id = 9"))
                {
                    if (Atividades.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow row in Atividades.Rows)
                        {
                            ListViewItem item = listaRestAtual.Items.Add(row["Descricao"].ToString());
                            item.SubItems.Add(row["Campo1"].ToString());
                            item.SubItems.Add(row["Campo2"].ToString());
                            // Handles pending window messages between rows. A tick cannot re-enter
                            // here because the timer is already stopped; a click that closed or hid
                            // the form ends this pass, with the timer left stopped.
                            Application.DoEvents();
                            if (!Visible) return;
                            // Each running restore whose hostname matches the entry's Campo3 adds
                            // its own percent and time subitems to the same row. Campo3 is
                            // upper-cased and its single quotes are doubled for the SQL literal.
                            // With no match, the row keeps only its first three columns.
                            foreach (System.Data.DataRow row2 in AlimentaObjetos.GetBuscaDinamicaBases("select sessao.session_id, IsNull(sessao.percent_complete,0) as porc, IsNull(sessao.estimated_completion_time,0) as  tempo, processo.hostname From sys.dm_exec_requests sessao inner Join master..sysprocesses processo on sessao.session_id = processo.spid Where processo.cmd = 'RESTORE DATABASE' And Upper(processo.hostname) = '" + row["Campo3"].ToString().ToUpper().Replace("'", "''") + "' Group by sessao.session_id, percent_complete, processo.hostname, sessao.estimated_completion_time").Rows)
                            {
                                double milissegundos = 0;
                                try
                                {
                                    milissegundos = Convert.ToDouble(row2["tempo"]);
                                }
                                catch
                                {
                                }

                                int horas, minutos, segundos;
                                TimeSpan t = TimeSpan.FromMilliseconds(milissegundos);
                                // Worked example: 3,725,000 ms is 3725 s, giving 1 h, (3725 -
                                // 3600) / 60 = 2 min and 5 s, shown as 01:02:05.
                                int totalSegundos = Convert.ToInt32(t.TotalSeconds);
                                horas = (totalSegundos / 3600);
                                minutos = ((totalSegundos - horas * 60 * 60) / 60);
                                segundos = totalSegundos - (horas * 60 * 60) - (minutos * 60);

                                // Percent is rounded up, so 42.1 shows as 43 %.
                                item.SubItems.Add((Convert.ToInt32(Math.Ceiling(Convert.ToDouble(row2["porc"])))).ToString() + " %");
                                // A zero estimate shows the waiting message instead of 00:00:00.
                                // This includes a value that failed to convert above and was left
                                // at 0.
                                if (horas == 0 && minutos == 0 && segundos == 0)
                                {
                                    item.SubItems.Add("Atualizando os Registros, Aguarde...");
                                }
                                else
                                {
                                    item.SubItems.Add(horas.ToString().PadLeft(2, '0') + ":" + minutos.ToString().PadLeft(2, '0') + ":" + segundos.ToString().PadLeft(2, '0'));
                                }
                            }
                        }
                    }
                }
                timer1.Enabled = true;
            }
            catch (Exception er)
            {
                timer1.Stop();
                Alert.Erro("Local: " + er.Source + "\nErro:" + er.Message);
            }
        }

        /// <summary>
        /// Subscribes the tick handler and starts polling. It is called once from Load, since a
        /// second call would attach the handler again. The return value is always 0.
        /// </summary>
        private int TimerAtualizaLista()
        {
            timer1.Tick += new EventHandler(AtualizaLista);
            timer1.Interval = (500);
            timer1.Start();
            return 0;
        }

        /// <summary>
        /// The timer is disabled first so no refresh runs during the restore call, and iniciou
        /// blocks a second start from a repeated click. The form hides before the Controller call
        /// and closes only after it returns. If the call throws, the error is shown and the form
        /// stays hidden but open.
        /// </summary>
        private void BtRestaurar_Click(object sender, EventArgs e)
        {
            try
            {
                timer1.Enabled = false;
                if (origem == "C" && !iniciou)
                {
                    iniciou = true;
                    Hide();
                    _controller.IniciaRestauracao(pc, caminhoBak, baseServWEB, _usuario.IdMovidesk);
                    Close();
                }
                else if (origem == "G" && !iniciou)
                {
                    iniciou = true;
                    Hide();
                    _controller.IniciaRestacaoGenerica(caminhoBak, banco, fCfg, true, baseServWEB, excluirAutomaticamente);
                    Close();
                }
            }
            catch (Exception er)
            {
                Alert.Erro("Local: " + er.Source + "\nErro:" + er.Message);
            }
        }

        /// <summary>
        /// Stops polling before the form goes away so no tick touches disposed controls.
        /// </summary>
        private void FormRestauracoesAtual_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Stop();
            timer1.Dispose();
        }

        private void BtCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormRestauracoesAtual));
            listaRestAtual = new ListView();
            lbHeader = new Label();
            panel1 = new Panel();
            btRestaurar = new Button();
            btCancelar = new Button();
            label2 = new Label();
            timer1 = new Timer(components);
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // listaRestAtual
            // 
            listaRestAtual.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listaRestAtual.GridLines = true;
            listaRestAtual.HideSelection = false;
            listaRestAtual.Location = new Point(12, 28);
            listaRestAtual.Name = "listaRestAtual";
            listaRestAtual.Size = new Size(617, 189);
            listaRestAtual.TabIndex = 0;
            listaRestAtual.UseCompatibleStateImageBehavior = false;
            listaRestAtual.View = View.Details;
            // 
            // lbHeader
            // 
            lbHeader.AutoSize = true;
            lbHeader.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbHeader.ForeColor = Color.White;
            lbHeader.Location = new Point(10, 5);
            lbHeader.Name = "lbHeader";
            lbHeader.Size = new Size(399, 16);
            lbHeader.TabIndex = 1;
            lbHeader.Text = "Existe(m) 0 Base(s) sendo restaurada(s) neste momento:";
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(btRestaurar);
            panel1.Controls.Add(btCancelar);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(lbHeader);
            panel1.Controls.Add(listaRestAtual);
            panel1.Location = new Point(8, 8);
            panel1.Name = "panel1";
            panel1.Size = new Size(634, 253);
            panel1.TabIndex = 2;
            // 
            // btRestaurar
            // 
            btRestaurar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btRestaurar.Image = (Image)resources.GetObject("btRestaurar.Image");
            btRestaurar.ImageAlign = ContentAlignment.MiddleRight;
            btRestaurar.Location = new Point(437, 223);
            btRestaurar.Name = "btRestaurar";
            btRestaurar.Size = new Size(113, 23);
            btRestaurar.TabIndex = 27;
            btRestaurar.Text = "Restaurar Agora";
            btRestaurar.TextAlign = ContentAlignment.MiddleLeft;
            btRestaurar.UseVisualStyleBackColor = true;
            btRestaurar.Click += new EventHandler(BtRestaurar_Click);
            // 
            // btCancelar
            // 
            btCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btCancelar.Image = (Image)resources.GetObject("btCancelar.Image");
            btCancelar.ImageAlign = ContentAlignment.MiddleRight;
            btCancelar.Location = new Point(555, 223);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(74, 23);
            btCancelar.TabIndex = 4;
            btCancelar.Text = "Cancelar";
            btCancelar.TextAlign = ContentAlignment.MiddleLeft;
            btCancelar.UseVisualStyleBackColor = true;
            btCancelar.Click += new EventHandler(BtCancelar_Click);
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.White;
            label2.Location = new Point(10, 228);
            label2.Name = "label2";
            label2.Size = new Size(269, 13);
            label2.TabIndex = 2;
            label2.Text = "Deseja continuar a restauração assim mesmo?";
            // 
            // FormRestauracoesAtual
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(64, 64, 64);
            ClientSize = new Size(654, 268);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormRestauracoesAtual";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Monitoramento de Restauraçãoes";
            FormClosing += new FormClosingEventHandler(FormRestauracoesAtual_FormClosing);
            Load += new EventHandler(FormRestauracoesAtual_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
