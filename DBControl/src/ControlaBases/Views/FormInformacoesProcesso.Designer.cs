namespace ControlaBases.Views
{
    partial class FormInformacoesProcesso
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
            lbTituloTicket = new System.Windows.Forms.Label();
            lbTicket = new System.Windows.Forms.Label();
            lbTituloEmpresa = new System.Windows.Forms.Label();
            lbEmpresa = new System.Windows.Forms.Label();
            lbTituloBase = new System.Windows.Forms.Label();
            lbBase = new System.Windows.Forms.Label();
            lbTituloInicio = new System.Windows.Forms.Label();
            lbInicio = new System.Windows.Forms.Label();
            lbTituloConclusao = new System.Windows.Forms.Label();
            lbConclusao = new System.Windows.Forms.Label();
            lbTituloUsuario = new System.Windows.Forms.Label();
            lbUsuario = new System.Windows.Forms.Label();
            lbTituloStatus = new System.Windows.Forms.Label();
            lbStatus = new System.Windows.Forms.Label();
            lbTituloAnalise = new System.Windows.Forms.Label();
            lbAnalise = new System.Windows.Forms.Label();
            lbTituloStatusMovidesk = new System.Windows.Forms.Label();
            lbStatusMovidesk = new System.Windows.Forms.Label();
            btnFechar = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lbTituloTicket
            // 
            lbTituloTicket.AutoSize = true;
            lbTituloTicket.Location = new System.Drawing.Point(12, 15);
            lbTituloTicket.Text = "Ticket:";
            lbTituloTicket.Name = "lbTituloTicket";
            // 
            // lbTicket
            // 
            lbTicket.AutoSize = true;
            lbTicket.Location = new System.Drawing.Point(130, 15);
            lbTicket.Text = "";
            lbTicket.Name = "lbTicket";
            // 
            // lbTituloEmpresa
            // 
            lbTituloEmpresa.AutoSize = true;
            lbTituloEmpresa.Location = new System.Drawing.Point(12, 41);
            lbTituloEmpresa.Text = "Empresa:";
            lbTituloEmpresa.Name = "lbTituloEmpresa";
            // 
            // lbEmpresa
            // 
            lbEmpresa.AutoSize = true;
            lbEmpresa.Location = new System.Drawing.Point(130, 41);
            lbEmpresa.Text = "";
            lbEmpresa.Name = "lbEmpresa";
            // 
            // lbTituloBase
            // 
            lbTituloBase.AutoSize = true;
            lbTituloBase.Location = new System.Drawing.Point(12, 67);
            lbTituloBase.Text = "Base:";
            lbTituloBase.Name = "lbTituloBase";
            // 
            // lbBase
            // 
            lbBase.AutoSize = true;
            lbBase.Location = new System.Drawing.Point(130, 67);
            lbBase.Text = "";
            lbBase.Name = "lbBase";
            // 
            // lbTituloInicio
            // 
            lbTituloInicio.AutoSize = true;
            lbTituloInicio.Location = new System.Drawing.Point(12, 93);
            lbTituloInicio.Text = "Início:";
            lbTituloInicio.Name = "lbTituloInicio";
            // 
            // lbInicio
            // 
            lbInicio.AutoSize = true;
            lbInicio.Location = new System.Drawing.Point(130, 93);
            lbInicio.Text = "";
            lbInicio.Name = "lbInicio";
            // 
            // lbTituloConclusao
            // 
            lbTituloConclusao.AutoSize = true;
            lbTituloConclusao.Location = new System.Drawing.Point(12, 119);
            lbTituloConclusao.Text = "Conclusão:";
            lbTituloConclusao.Name = "lbTituloConclusao";
            // 
            // lbConclusao
            // 
            lbConclusao.AutoSize = true;
            lbConclusao.Location = new System.Drawing.Point(130, 119);
            lbConclusao.Text = "";
            lbConclusao.Name = "lbConclusao";
            // 
            // lbTituloUsuario
            // 
            lbTituloUsuario.AutoSize = true;
            lbTituloUsuario.Location = new System.Drawing.Point(12, 145);
            lbTituloUsuario.Text = "Usuário:";
            lbTituloUsuario.Name = "lbTituloUsuario";
            // 
            // lbUsuario
            // 
            lbUsuario.AutoSize = true;
            lbUsuario.Location = new System.Drawing.Point(130, 145);
            lbUsuario.Text = "";
            lbUsuario.Name = "lbUsuario";
            // 
            // lbTituloStatus
            // 
            lbTituloStatus.AutoSize = true;
            lbTituloStatus.Location = new System.Drawing.Point(12, 171);
            lbTituloStatus.Text = "Status:";
            lbTituloStatus.Name = "lbTituloStatus";
            // 
            // lbStatus
            // 
            lbStatus.AutoSize = true;
            lbStatus.Location = new System.Drawing.Point(130, 171);
            lbStatus.Text = "";
            lbStatus.Name = "lbStatus";
            // 
            // lbTituloAnalise
            // 
            lbTituloAnalise.AutoSize = true;
            lbTituloAnalise.Location = new System.Drawing.Point(12, 197);
            lbTituloAnalise.Text = "AR:";
            lbTituloAnalise.Name = "lbTituloAnalise";
            // 
            // lbAnalise
            // 
            lbAnalise.AutoSize = true;
            lbAnalise.Location = new System.Drawing.Point(130, 197);
            lbAnalise.Text = "";
            lbAnalise.Name = "lbAnalise";
            // 
            // lbTituloStatusMovidesk
            // 
            lbTituloStatusMovidesk.AutoSize = true;
            lbTituloStatusMovidesk.Location = new System.Drawing.Point(12, 223);
            lbTituloStatusMovidesk.Text = "Status no Movidesk:";
            lbTituloStatusMovidesk.Name = "lbTituloStatusMovidesk";
            // 
            // lbStatusMovidesk
            // 
            lbStatusMovidesk.AutoSize = true;
            lbStatusMovidesk.Location = new System.Drawing.Point(130, 223);
            lbStatusMovidesk.Text = "";
            lbStatusMovidesk.Name = "lbStatusMovidesk";
            // 
            // btnFechar
            // 
            btnFechar.Location = new System.Drawing.Point(372, 255);
            btnFechar.Size = new System.Drawing.Size(90, 25);
            btnFechar.Text = "Fechar";
            btnFechar.UseVisualStyleBackColor = true;
            btnFechar.Click += new System.EventHandler(btnFechar_Click);
            btnFechar.Name = "btnFechar";
            // 
            // FormInformacoesProcesso
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(474, 293);
            Controls.Add(lbTituloTicket);
            Controls.Add(lbTicket);
            Controls.Add(lbTituloEmpresa);
            Controls.Add(lbEmpresa);
            Controls.Add(lbTituloBase);
            Controls.Add(lbBase);
            Controls.Add(lbTituloInicio);
            Controls.Add(lbInicio);
            Controls.Add(lbTituloConclusao);
            Controls.Add(lbConclusao);
            Controls.Add(lbTituloUsuario);
            Controls.Add(lbUsuario);
            Controls.Add(lbTituloStatus);
            Controls.Add(lbStatus);
            Controls.Add(lbTituloAnalise);
            Controls.Add(lbAnalise);
            Controls.Add(lbTituloStatusMovidesk);
            Controls.Add(lbStatusMovidesk);
            Controls.Add(btnFechar);
            CancelButton = btnFechar;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Load += new System.EventHandler(FormInformacoesProcesso_Load);
            Name = "FormInformacoesProcesso";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Informações do Processo";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbTituloTicket;
        private System.Windows.Forms.Label lbTicket;
        private System.Windows.Forms.Label lbTituloEmpresa;
        private System.Windows.Forms.Label lbEmpresa;
        private System.Windows.Forms.Label lbTituloBase;
        private System.Windows.Forms.Label lbBase;
        private System.Windows.Forms.Label lbTituloInicio;
        private System.Windows.Forms.Label lbInicio;
        private System.Windows.Forms.Label lbTituloConclusao;
        private System.Windows.Forms.Label lbConclusao;
        private System.Windows.Forms.Label lbTituloUsuario;
        private System.Windows.Forms.Label lbUsuario;
        private System.Windows.Forms.Label lbTituloStatus;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Label lbTituloAnalise;
        private System.Windows.Forms.Label lbAnalise;
        private System.Windows.Forms.Label lbTituloStatusMovidesk;
        private System.Windows.Forms.Label lbStatusMovidesk;
        private System.Windows.Forms.Button btnFechar;
    }
}
