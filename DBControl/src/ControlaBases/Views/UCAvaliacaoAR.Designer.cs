using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    partial class UCAvaliacaoAR : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtDescricaoAR = new System.Windows.Forms.TextBox();
            this.txtCriterioAR = new System.Windows.Forms.TextBox();
            this.txtParecerAnalise = new System.Windows.Forms.TextBox();
            this.txtParecerDesenvolvimento = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblParecerDesenvolvimento = new System.Windows.Forms.Label();
            this.lblParecerAnalise = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.grpAvaliacao = new System.Windows.Forms.GroupBox();
            this.lblSolucionado = new System.Windows.Forms.Label();
            this.radSolucionadoNao = new System.Windows.Forms.RadioButton();
            this.radSolucionadoSim = new System.Windows.Forms.RadioButton();
            this.btnAvaliar = new System.Windows.Forms.Button();
            this.txtObsAvaliacao = new System.Windows.Forms.TextBox();
            this.lblObsAvaliacao = new System.Windows.Forms.Label();
            this.lblAvaliando = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblStar5 = new System.Windows.Forms.Label();
            this.lblStar4 = new System.Windows.Forms.Label();
            this.lblStar3 = new System.Windows.Forms.Label();
            this.lblStar2 = new System.Windows.Forms.Label();
            this.lblStar1 = new System.Windows.Forms.Label();
            this.lblTituloAR = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnIssue = new System.Windows.Forms.Button();
            this.grpAvaliacao.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDescricaoAR
            // 
            this.txtDescricaoAR.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtDescricaoAR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescricaoAR.Location = new System.Drawing.Point(12, 45);
            this.txtDescricaoAR.Multiline = true;
            this.txtDescricaoAR.Name = "txtDescricaoAR";
            this.txtDescricaoAR.ReadOnly = true;
            this.txtDescricaoAR.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescricaoAR.Size = new System.Drawing.Size(721, 120);
            this.txtDescricaoAR.TabIndex = 0;
            // 
            // txtCriterioAR
            // 
            this.txtCriterioAR.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtCriterioAR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCriterioAR.Location = new System.Drawing.Point(12, 189);
            this.txtCriterioAR.Multiline = true;
            this.txtCriterioAR.Name = "txtCriterioAR";
            this.txtCriterioAR.ReadOnly = true;
            this.txtCriterioAR.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCriterioAR.Size = new System.Drawing.Size(721, 104);
            this.txtCriterioAR.TabIndex = 1;
            // 
            // txtParecerAnalise
            // 
            this.txtParecerAnalise.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtParecerAnalise.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtParecerAnalise.Location = new System.Drawing.Point(12, 316);
            this.txtParecerAnalise.Multiline = true;
            this.txtParecerAnalise.Name = "txtParecerAnalise";
            this.txtParecerAnalise.ReadOnly = true;
            this.txtParecerAnalise.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtParecerAnalise.Size = new System.Drawing.Size(400, 91);
            this.txtParecerAnalise.TabIndex = 2;
            // 
            // txtParecerDesenvolvimento
            // 
            this.txtParecerDesenvolvimento.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtParecerDesenvolvimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtParecerDesenvolvimento.Location = new System.Drawing.Point(12, 432);
            this.txtParecerDesenvolvimento.Multiline = true;
            this.txtParecerDesenvolvimento.Name = "txtParecerDesenvolvimento";
            this.txtParecerDesenvolvimento.ReadOnly = true;
            this.txtParecerDesenvolvimento.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtParecerDesenvolvimento.Size = new System.Drawing.Size(400, 91);
            this.txtParecerDesenvolvimento.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Descrição AR:";
            // 
            // lblParecerDesenvolvimento
            // 
            this.lblParecerDesenvolvimento.AutoSize = true;
            this.lblParecerDesenvolvimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParecerDesenvolvimento.Location = new System.Drawing.Point(9, 417);
            this.lblParecerDesenvolvimento.Name = "lblParecerDesenvolvimento";
            this.lblParecerDesenvolvimento.Size = new System.Drawing.Size(156, 13);
            this.lblParecerDesenvolvimento.TabIndex = 5;
            this.lblParecerDesenvolvimento.Text = "Parecer Desenvolvimento:";
            // 
            // lblParecerAnalise
            // 
            this.lblParecerAnalise.AutoSize = true;
            this.lblParecerAnalise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParecerAnalise.Location = new System.Drawing.Point(9, 301);
            this.lblParecerAnalise.Name = "lblParecerAnalise";
            this.lblParecerAnalise.Size = new System.Drawing.Size(100, 13);
            this.lblParecerAnalise.TabIndex = 6;
            this.lblParecerAnalise.Text = "Parecer Análise:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(9, 174);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Critério AR:";
            // 
            // grpAvaliacao
            // 
            this.grpAvaliacao.Controls.Add(this.btnIssue);
            this.grpAvaliacao.Controls.Add(this.lblSolucionado);
            this.grpAvaliacao.Controls.Add(this.radSolucionadoNao);
            this.grpAvaliacao.Controls.Add(this.radSolucionadoSim);
            this.grpAvaliacao.Controls.Add(this.btnAvaliar);
            this.grpAvaliacao.Controls.Add(this.txtObsAvaliacao);
            this.grpAvaliacao.Controls.Add(this.lblObsAvaliacao);
            this.grpAvaliacao.Controls.Add(this.lblAvaliando);
            this.grpAvaliacao.Controls.Add(this.label11);
            this.grpAvaliacao.Controls.Add(this.lblStar5);
            this.grpAvaliacao.Controls.Add(this.lblStar4);
            this.grpAvaliacao.Controls.Add(this.lblStar3);
            this.grpAvaliacao.Controls.Add(this.lblStar2);
            this.grpAvaliacao.Controls.Add(this.lblStar1);
            this.grpAvaliacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpAvaliacao.Location = new System.Drawing.Point(421, 310);
            this.grpAvaliacao.Name = "grpAvaliacao";
            this.grpAvaliacao.Size = new System.Drawing.Size(312, 214);
            this.grpAvaliacao.TabIndex = 8;
            this.grpAvaliacao.TabStop = false;
            // 
            // lblSolucionado
            // 
            this.lblSolucionado.AutoSize = true;
            this.lblSolucionado.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSolucionado.Location = new System.Drawing.Point(6, 43);
            this.lblSolucionado.Name = "lblSolucionado";
            this.lblSolucionado.Size = new System.Drawing.Size(81, 13);
            this.lblSolucionado.TabIndex = 106;
            this.lblSolucionado.Text = "Solucionado:";
            // 
            // radSolucionadoNao
            // 
            this.radSolucionadoNao.AutoSize = true;
            this.radSolucionadoNao.Location = new System.Drawing.Point(145, 41);
            this.radSolucionadoNao.Name = "radSolucionadoNao";
            this.radSolucionadoNao.Size = new System.Drawing.Size(51, 17);
            this.radSolucionadoNao.TabIndex = 108;
            this.radSolucionadoNao.TabStop = true;
            this.radSolucionadoNao.Text = "NÃO";
            this.radSolucionadoNao.UseVisualStyleBackColor = true;
            // 
            // radSolucionadoSim
            // 
            this.radSolucionadoSim.AutoSize = true;
            this.radSolucionadoSim.Location = new System.Drawing.Point(93, 41);
            this.radSolucionadoSim.Name = "radSolucionadoSim";
            this.radSolucionadoSim.Size = new System.Drawing.Size(47, 17);
            this.radSolucionadoSim.TabIndex = 107;
            this.radSolucionadoSim.TabStop = true;
            this.radSolucionadoSim.Text = "SIM";
            this.radSolucionadoSim.UseVisualStyleBackColor = true;
            // 
            // btnAvaliar
            // 
            this.btnAvaliar.ForeColor = System.Drawing.Color.Black;
            this.btnAvaliar.Location = new System.Drawing.Point(184, 185);
            this.btnAvaliar.Name = "btnAvaliar";
            this.btnAvaliar.Size = new System.Drawing.Size(120, 23);
            this.btnAvaliar.TabIndex = 110;
            this.btnAvaliar.Text = "Avaliar";
            this.btnAvaliar.UseVisualStyleBackColor = true;
            this.btnAvaliar.Click += new System.EventHandler(this.BtnAvaliar_Click);
            // 
            // txtObsAvaliacao
            // 
            this.txtObsAvaliacao.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtObsAvaliacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtObsAvaliacao.Location = new System.Drawing.Point(8, 109);
            this.txtObsAvaliacao.Multiline = true;
            this.txtObsAvaliacao.Name = "txtObsAvaliacao";
            this.txtObsAvaliacao.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtObsAvaliacao.Size = new System.Drawing.Size(296, 71);
            this.txtObsAvaliacao.TabIndex = 11;
            // 
            // lblObsAvaliacao
            // 
            this.lblObsAvaliacao.AutoSize = true;
            this.lblObsAvaliacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblObsAvaliacao.Location = new System.Drawing.Point(6, 93);
            this.lblObsAvaliacao.Name = "lblObsAvaliacao";
            this.lblObsAvaliacao.Size = new System.Drawing.Size(145, 13);
            this.lblObsAvaliacao.TabIndex = 109;
            this.lblObsAvaliacao.Text = "Observações Avaliação:";
            // 
            // lblAvaliando
            // 
            this.lblAvaliando.AutoSize = true;
            this.lblAvaliando.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvaliando.Location = new System.Drawing.Point(6, 16);
            this.lblAvaliando.Name = "lblAvaliando";
            this.lblAvaliando.Size = new System.Drawing.Size(111, 13);
            this.lblAvaliando.TabIndex = 11;
            this.lblAvaliando.Text = "Avaliando: (Nome)";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(6, 69);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(67, 13);
            this.label11.TabIndex = 17;
            this.label11.Text = "Avaliação:";
            // 
            // lblStar5
            // 
            this.lblStar5.AutoSize = true;
            this.lblStar5.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStar5.Location = new System.Drawing.Point(183, 56);
            this.lblStar5.Name = "lblStar5";
            this.lblStar5.Size = new System.Drawing.Size(32, 33);
            this.lblStar5.TabIndex = 105;
            this.lblStar5.Text = "5";
            this.lblStar5.Click += new System.EventHandler(this.LblStar5_Click);
            this.lblStar5.MouseLeave += new System.EventHandler(this.LblStar5_MouseLeave);
            this.lblStar5.MouseHover += new System.EventHandler(this.LblStar5_MouseHover);
            // 
            // lblStar4
            // 
            this.lblStar4.AutoSize = true;
            this.lblStar4.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStar4.Location = new System.Drawing.Point(156, 56);
            this.lblStar4.Name = "lblStar4";
            this.lblStar4.Size = new System.Drawing.Size(32, 33);
            this.lblStar4.TabIndex = 104;
            this.lblStar4.Text = "4";
            this.lblStar4.Click += new System.EventHandler(this.LblStar4_Click);
            this.lblStar4.MouseLeave += new System.EventHandler(this.LblStar4_MouseLeave);
            this.lblStar4.MouseHover += new System.EventHandler(this.LblStar4_MouseHover);
            // 
            // lblStar3
            // 
            this.lblStar3.AutoSize = true;
            this.lblStar3.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStar3.Location = new System.Drawing.Point(129, 56);
            this.lblStar3.Name = "lblStar3";
            this.lblStar3.Size = new System.Drawing.Size(32, 33);
            this.lblStar3.TabIndex = 103;
            this.lblStar3.Text = "3";
            this.lblStar3.Click += new System.EventHandler(this.LblStar3_Click);
            this.lblStar3.MouseLeave += new System.EventHandler(this.LblStar3_MouseLeave);
            this.lblStar3.MouseHover += new System.EventHandler(this.LblStar3_MouseHover);
            // 
            // lblStar2
            // 
            this.lblStar2.AutoSize = true;
            this.lblStar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStar2.Location = new System.Drawing.Point(102, 56);
            this.lblStar2.Name = "lblStar2";
            this.lblStar2.Size = new System.Drawing.Size(32, 33);
            this.lblStar2.TabIndex = 102;
            this.lblStar2.Text = "2";
            this.lblStar2.Click += new System.EventHandler(this.LblStar2_Click);
            this.lblStar2.MouseLeave += new System.EventHandler(this.LblStar2_MouseLeave);
            this.lblStar2.MouseHover += new System.EventHandler(this.LblStar2_MouseHover);
            // 
            // lblStar1
            // 
            this.lblStar1.AutoSize = true;
            this.lblStar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStar1.Location = new System.Drawing.Point(75, 56);
            this.lblStar1.Name = "lblStar1";
            this.lblStar1.Size = new System.Drawing.Size(32, 33);
            this.lblStar1.TabIndex = 101;
            this.lblStar1.Text = "1";
            this.lblStar1.Click += new System.EventHandler(this.LblStar1_Click);
            this.lblStar1.MouseLeave += new System.EventHandler(this.LblStar1_MouseLeave);
            this.lblStar1.MouseHover += new System.EventHandler(this.LblStar1_MouseHover);
            // 
            // lblTituloAR
            // 
            this.lblTituloAR.AutoSize = true;
            this.lblTituloAR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTituloAR.Location = new System.Drawing.Point(9, 9);
            this.lblTituloAR.Name = "lblTituloAR";
            this.lblTituloAR.Size = new System.Drawing.Size(106, 13);
            this.lblTituloAR.TabIndex = 9;
            this.lblTituloAR.Text = "Avaliação da AR ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(418, 301);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Dados Avaliação:";
            // 
            // btnIssue
            // 
            this.btnIssue.ForeColor = System.Drawing.Color.Black;
            this.btnIssue.Location = new System.Drawing.Point(8, 185);
            this.btnIssue.Name = "btnIssue";
            this.btnIssue.Size = new System.Drawing.Size(120, 23);
            this.btnIssue.TabIndex = 111;
            this.btnIssue.Text = "Visualizar Issue";
            this.btnIssue.UseVisualStyleBackColor = true;
            this.btnIssue.Click += new System.EventHandler(this.BtnIssue_Click);
            // 
            // UCAvaliacaoAR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(745, 550);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblTituloAR);
            this.Controls.Add(this.grpAvaliacao);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblParecerAnalise);
            this.Controls.Add(this.lblParecerDesenvolvimento);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtParecerDesenvolvimento);
            this.Controls.Add(this.txtParecerAnalise);
            this.Controls.Add(this.txtCriterioAR);
            this.Controls.Add(this.txtDescricaoAR);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximumSize = new System.Drawing.Size(761, 589);
            this.MinimumSize = new System.Drawing.Size(761, 589);
            this.Name = "FormARsAvaliacao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AVALIAÇÃO DE ARs";
            this.Load += new System.EventHandler(this.FormARsAvaliacao_Load);
            this.grpAvaliacao.ResumeLayout(false);
            this.grpAvaliacao.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private TextBox txtDescricaoAR;
        private TextBox txtCriterioAR;
        private TextBox txtParecerAnalise;
        private TextBox txtParecerDesenvolvimento;
        private Label label1;
        private Label lblParecerDesenvolvimento;
        private Label lblParecerAnalise;
        private Label label4;
        private GroupBox grpAvaliacao;
        private Label lblTituloAR;
        private Label label5;
        private Label label11;
        private Label lblStar3;
        private Label lblStar2;
        private Label lblStar1;
        private Label lblStar5;
        private Label lblStar4;
        private Label lblAvaliando;
        private Button btnAvaliar;
        private TextBox txtObsAvaliacao;
        private Label lblObsAvaliacao;
        private RadioButton radSolucionadoNao;
        private RadioButton radSolucionadoSim;
        private Label lblSolucionado;
        private Button btnIssue;
    }
}
