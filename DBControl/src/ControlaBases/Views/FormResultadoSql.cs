/*
 * Borderless window that shows query results in a read-only DataGridView with a row-count label.
 * The export button is hidden by default, and when used it only reports that exporting is
 * unavailable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ControlaBases.Classes;

namespace ControlaBases.Views
{
    public class FormResultadoSql : Form
    {
        private IContainer components;
        public DataGridView listaResultadoBusca;
        private Panel panel1;
        private Panel panel2;
        public Label lbLinhas;
        private Button btEXportarExcel;
        private ProgressBar barraProgresso;

        public FormResultadoSql()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the progress bar with one step per row, but exportaExcel never advances it. With
        /// no rows, only a warning is shown.
        /// </summary>
        private void btEXportarExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (listaResultadoBusca.RowCount > 0)
                {
                    barraProgresso.Visible = true;
                    barraProgresso.Value = 0;
                    barraProgresso.Maximum = listaResultadoBusca.RowCount;
                    exportaExcel(listaResultadoBusca);
                }
                else
                {
                    Alert.Atencao("Não existem dados à Exportar!");
                }
            }
            catch (Exception er)
            {
                Alert.Erro("Exportação Cancelada!\nErro:" + er.Message);
            }
        }

        public void exportaExcel(DataGridView dgv)
        {
            Alert.Informacao("Exportação Indisponivel.");
        }

        private void FormResultadoSql_FormClosing(object sender, FormClosingEventArgs e)
        {
            listaResultadoBusca.Dispose();
        }

        /// <summary>
        /// Errors whose Source is System.Drawing are ignored. Any other is rethrown as a plain
        /// Exception carrying only the original message.
        /// </summary>
        private void listaResultadoBusca_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Source != "System.Drawing") throw new Exception(e.Exception.Message);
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
            DataGridViewCellStyle estiloAlternado = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormResultadoSql));
            listaResultadoBusca = new DataGridView();
            panel1 = new Panel();
            barraProgresso = new ProgressBar();
            panel2 = new Panel();
            lbLinhas = new Label();
            btEXportarExcel = new Button();
            ((ISupportInitialize)listaResultadoBusca).BeginInit();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // listaResultadoBusca
            // 
            estiloAlternado.BackColor = Color.WhiteSmoke;
            listaResultadoBusca.AlternatingRowsDefaultCellStyle = estiloAlternado;
            listaResultadoBusca.BackgroundColor = SystemColors.ControlLight;
            listaResultadoBusca.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listaResultadoBusca.Dock = DockStyle.Fill;
            listaResultadoBusca.Location = new Point(0, 0);
            listaResultadoBusca.Name = "listaResultadoBusca";
            listaResultadoBusca.ReadOnly = true;
            listaResultadoBusca.Size = new Size(452, 242);
            listaResultadoBusca.TabIndex = 0;
            listaResultadoBusca.DataError += new DataGridViewDataErrorEventHandler(listaResultadoBusca_DataError);
            // 
            // panel1
            // 
            panel1.Controls.Add(barraProgresso);
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(btEXportarExcel);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 242);
            panel1.Name = "panel1";
            panel1.Size = new Size(452, 23);
            panel1.TabIndex = 1;
            // 
            // barraProgresso
            // 
            barraProgresso.Location = new Point(152, 0);
            barraProgresso.Name = "barraProgresso";
            barraProgresso.Size = new Size(135, 23);
            barraProgresso.TabIndex = 2;
            barraProgresso.Visible = false;
            // 
            // panel2
            // 
            panel2.Controls.Add(lbLinhas);
            panel2.Dock = DockStyle.Right;
            panel2.Location = new Point(293, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(159, 23);
            panel2.TabIndex = 1;
            // 
            // lbLinhas
            // 
            lbLinhas.Location = new Point(-36, 4);
            lbLinhas.Name = "lbLinhas";
            lbLinhas.Size = new Size(183, 15);
            lbLinhas.TabIndex = 0;
            lbLinhas.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btEXportarExcel
            // 
            btEXportarExcel.Dock = DockStyle.Left;
            btEXportarExcel.Image = (Image)resources.GetObject("btEXportarExcel.Image");
            btEXportarExcel.ImageAlign = ContentAlignment.MiddleRight;
            btEXportarExcel.Location = new Point(0, 0);
            btEXportarExcel.Name = "btEXportarExcel";
            btEXportarExcel.Size = new Size(146, 23);
            btEXportarExcel.TabIndex = 0;
            btEXportarExcel.Text = "Exportar para Excel";
            btEXportarExcel.UseVisualStyleBackColor = true;
            btEXportarExcel.Visible = false;
            btEXportarExcel.Click += new EventHandler(btEXportarExcel_Click);
            // 
            // FormResultadoSql
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(452, 265);
            Controls.Add(listaResultadoBusca);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FormResultadoSql";
            StartPosition = FormStartPosition.Manual;
            Text = "FormResultadoSql";
            FormClosing += new FormClosingEventHandler(FormResultadoSql_FormClosing);
            ((ISupportInitialize)listaResultadoBusca).EndInit();
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
