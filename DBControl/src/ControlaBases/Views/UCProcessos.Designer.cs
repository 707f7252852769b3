namespace ControlaBases.Views
{
    partial class UCProcessos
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
            gbRestauracao = new System.Windows.Forms.GroupBox();
            lbTicket = new System.Windows.Forms.Label();
            cboTickets = new System.Windows.Forms.ComboBox();
            btnAtualizarTickets = new System.Windows.Forms.Button();
            lbBase = new System.Windows.Forms.Label();
            cboBases = new System.Windows.Forms.ComboBox();
            lbBak = new System.Windows.Forms.Label();
            txtCaminhoBak = new System.Windows.Forms.TextBox();
            btnBuscarBak = new System.Windows.Forms.Button();
            btnRestaurar = new System.Windows.Forms.Button();
            gbFiltro = new System.Windows.Forms.GroupBox();
            lbUsuario = new System.Windows.Forms.Label();
            cboUsuario = new System.Windows.Forms.ComboBox();
            lbFiltroBase = new System.Windows.Forms.Label();
            txtFiltroBase = new System.Windows.Forms.TextBox();
            lbPeriodo = new System.Windows.Forms.Label();
            dtpInicio = new System.Windows.Forms.DateTimePicker();
            dtpFim = new System.Windows.Forms.DateTimePicker();
            cboStatus = new System.Windows.Forms.ComboBox();
            btnFiltrar = new System.Windows.Forms.Button();
            lvProcessos = new System.Windows.Forms.ListView();
            btnDetalhes = new System.Windows.Forms.Button();
            btnEnviarDesenvolvimento = new System.Windows.Forms.Button();
            btnRetornarDesenvolvimento = new System.Windows.Forms.Button();
            btnFecharProcesso = new System.Windows.Forms.Button();
            btnTransferir = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // gbRestauracao
            // 
            gbRestauracao.Location = new System.Drawing.Point(8, 4);
            gbRestauracao.Size = new System.Drawing.Size(880, 80);
            gbRestauracao.Text = "Restaurar Base para um Ticket";
            gbRestauracao.Name = "gbRestauracao";
            gbRestauracao.Controls.Add(lbTicket);
            gbRestauracao.Controls.Add(cboTickets);
            gbRestauracao.Controls.Add(btnAtualizarTickets);
            gbRestauracao.Controls.Add(lbBase);
            gbRestauracao.Controls.Add(cboBases);
            gbRestauracao.Controls.Add(lbBak);
            gbRestauracao.Controls.Add(txtCaminhoBak);
            gbRestauracao.Controls.Add(btnBuscarBak);
            gbRestauracao.Controls.Add(btnRestaurar);
            // 
            // lbTicket
            // 
            lbTicket.AutoSize = true;
            lbTicket.Location = new System.Drawing.Point(10, 22);
            lbTicket.Text = "Ticket:";
            lbTicket.Name = "lbTicket";
            // 
            // cboTickets
            // 
            cboTickets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboTickets.Location = new System.Drawing.Point(60, 19);
            cboTickets.Size = new System.Drawing.Size(330, 21);
            cboTickets.Name = "cboTickets";
            // 
            // btnAtualizarTickets
            // 
            btnAtualizarTickets.Location = new System.Drawing.Point(396, 17);
            btnAtualizarTickets.Size = new System.Drawing.Size(80, 25);
            btnAtualizarTickets.Text = "Atualizar";
            btnAtualizarTickets.UseVisualStyleBackColor = true;
            btnAtualizarTickets.Click += new System.EventHandler(btnAtualizarTickets_Click);
            btnAtualizarTickets.Name = "btnAtualizarTickets";
            // 
            // lbBase
            // 
            lbBase.AutoSize = true;
            lbBase.Location = new System.Drawing.Point(490, 22);
            lbBase.Text = "Base:";
            lbBase.Name = "lbBase";
            // 
            // cboBases
            // 
            cboBases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboBases.Location = new System.Drawing.Point(530, 19);
            cboBases.Size = new System.Drawing.Size(250, 21);
            cboBases.Name = "cboBases";
            // 
            // lbBak
            // 
            lbBak.AutoSize = true;
            lbBak.Location = new System.Drawing.Point(10, 52);
            lbBak.Text = "Backup:";
            lbBak.Name = "lbBak";
            // 
            // txtCaminhoBak
            // 
            txtCaminhoBak.Location = new System.Drawing.Point(60, 49);
            txtCaminhoBak.Size = new System.Drawing.Size(620, 20);
            txtCaminhoBak.ReadOnly = true;
            txtCaminhoBak.Name = "txtCaminhoBak";
            // 
            // btnBuscarBak
            // 
            btnBuscarBak.Location = new System.Drawing.Point(686, 47);
            btnBuscarBak.Size = new System.Drawing.Size(30, 25);
            btnBuscarBak.Text = "...";
            btnBuscarBak.UseVisualStyleBackColor = true;
            btnBuscarBak.Click += new System.EventHandler(btnBuscarBak_Click);
            btnBuscarBak.Name = "btnBuscarBak";
            // 
            // btnRestaurar
            // 
            btnRestaurar.Location = new System.Drawing.Point(786, 47);
            btnRestaurar.Size = new System.Drawing.Size(84, 25);
            btnRestaurar.Text = "Restaurar";
            btnRestaurar.UseVisualStyleBackColor = true;
            btnRestaurar.Click += new System.EventHandler(btnRestaurar_Click);
            btnRestaurar.Name = "btnRestaurar";
            // 
            // gbFiltro
            // 
            gbFiltro.Location = new System.Drawing.Point(8, 88);
            gbFiltro.Size = new System.Drawing.Size(880, 50);
            gbFiltro.Text = "Processos";
            gbFiltro.Name = "gbFiltro";
            gbFiltro.Controls.Add(lbUsuario);
            gbFiltro.Controls.Add(cboUsuario);
            gbFiltro.Controls.Add(lbFiltroBase);
            gbFiltro.Controls.Add(txtFiltroBase);
            gbFiltro.Controls.Add(lbPeriodo);
            gbFiltro.Controls.Add(dtpInicio);
            gbFiltro.Controls.Add(dtpFim);
            gbFiltro.Controls.Add(cboStatus);
            gbFiltro.Controls.Add(btnFiltrar);
            // 
            // lbUsuario
            // 
            lbUsuario.AutoSize = true;
            lbUsuario.Location = new System.Drawing.Point(10, 22);
            lbUsuario.Text = "Usuário:";
            lbUsuario.Name = "lbUsuario";
            // 
            // cboUsuario
            // 
            cboUsuario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboUsuario.Location = new System.Drawing.Point(62, 19);
            cboUsuario.Size = new System.Drawing.Size(150, 21);
            cboUsuario.Name = "cboUsuario";
            // 
            // lbFiltroBase
            // 
            lbFiltroBase.AutoSize = true;
            lbFiltroBase.Location = new System.Drawing.Point(220, 22);
            lbFiltroBase.Text = "Base/Ticket:";
            lbFiltroBase.Name = "lbFiltroBase";
            // 
            // txtFiltroBase
            // 
            txtFiltroBase.Location = new System.Drawing.Point(288, 19);
            txtFiltroBase.Size = new System.Drawing.Size(110, 20);
            txtFiltroBase.Name = "txtFiltroBase";
            // 
            // lbPeriodo
            // 
            lbPeriodo.AutoSize = true;
            lbPeriodo.Location = new System.Drawing.Point(406, 22);
            lbPeriodo.Text = "Período:";
            lbPeriodo.Name = "lbPeriodo";
            // 
            // dtpInicio
            // 
            dtpInicio.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpInicio.Location = new System.Drawing.Point(456, 19);
            dtpInicio.Size = new System.Drawing.Size(95, 20);
            dtpInicio.Name = "dtpInicio";
            // 
            // dtpFim
            // 
            dtpFim.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpFim.Location = new System.Drawing.Point(556, 19);
            dtpFim.Size = new System.Drawing.Size(95, 20);
            dtpFim.Name = "dtpFim";
            // 
            // cboStatus
            // 
            cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboStatus.Location = new System.Drawing.Point(658, 19);
            cboStatus.Size = new System.Drawing.Size(130, 21);
            cboStatus.Name = "cboStatus";
            // 
            // btnFiltrar
            // 
            btnFiltrar.Location = new System.Drawing.Point(794, 17);
            btnFiltrar.Size = new System.Drawing.Size(76, 25);
            btnFiltrar.Text = "Filtrar";
            btnFiltrar.UseVisualStyleBackColor = true;
            btnFiltrar.Click += new System.EventHandler(btnFiltrar_Click);
            btnFiltrar.Name = "btnFiltrar";
            // 
            // lvProcessos
            // 
            lvProcessos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lvProcessos.FullRowSelect = true;
            lvProcessos.HideSelection = false;
            lvProcessos.MultiSelect = false;
            lvProcessos.Location = new System.Drawing.Point(8, 144);
            lvProcessos.Size = new System.Drawing.Size(880, 370);
            lvProcessos.View = System.Windows.Forms.View.Details;
            lvProcessos.DoubleClick += new System.EventHandler(btnDetalhes_Click);
            lvProcessos.Name = "lvProcessos";
            // 
            // btnDetalhes
            // 
            btnDetalhes.Location = new System.Drawing.Point(8, 522);
            btnDetalhes.Size = new System.Drawing.Size(90, 25);
            btnDetalhes.Text = "Detalhes";
            btnDetalhes.UseVisualStyleBackColor = true;
            btnDetalhes.Click += new System.EventHandler(btnDetalhes_Click);
            btnDetalhes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnDetalhes.Name = "btnDetalhes";
            // 
            // btnEnviarDesenvolvimento
            // 
            btnEnviarDesenvolvimento.Location = new System.Drawing.Point(104, 522);
            btnEnviarDesenvolvimento.Size = new System.Drawing.Size(120, 25);
            btnEnviarDesenvolvimento.Text = "Enviar p/ Desenv.";
            btnEnviarDesenvolvimento.UseVisualStyleBackColor = true;
            btnEnviarDesenvolvimento.Click += new System.EventHandler(btnEnviarDesenvolvimento_Click);
            btnEnviarDesenvolvimento.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnEnviarDesenvolvimento.Name = "btnEnviarDesenvolvimento";
            // 
            // btnRetornarDesenvolvimento
            // 
            btnRetornarDesenvolvimento.Location = new System.Drawing.Point(230, 522);
            btnRetornarDesenvolvimento.Size = new System.Drawing.Size(130, 25);
            btnRetornarDesenvolvimento.Text = "Retornar do Desenv.";
            btnRetornarDesenvolvimento.UseVisualStyleBackColor = true;
            btnRetornarDesenvolvimento.Click += new System.EventHandler(btnRetornarDesenvolvimento_Click);
            btnRetornarDesenvolvimento.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnRetornarDesenvolvimento.Name = "btnRetornarDesenvolvimento";
            // 
            // btnFecharProcesso
            // 
            btnFecharProcesso.Location = new System.Drawing.Point(366, 522);
            btnFecharProcesso.Size = new System.Drawing.Size(110, 25);
            btnFecharProcesso.Text = "Fechar Processo";
            btnFecharProcesso.UseVisualStyleBackColor = true;
            btnFecharProcesso.Click += new System.EventHandler(btnFecharProcesso_Click);
            btnFecharProcesso.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnFecharProcesso.Name = "btnFecharProcesso";
            // 
            // btnTransferir
            // 
            btnTransferir.Location = new System.Drawing.Point(482, 522);
            btnTransferir.Size = new System.Drawing.Size(90, 25);
            btnTransferir.Text = "Transferir";
            btnTransferir.UseVisualStyleBackColor = true;
            btnTransferir.Click += new System.EventHandler(btnTransferir_Click);
            btnTransferir.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnTransferir.Name = "btnTransferir";
            // 
            // UCProcessos
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Size = new System.Drawing.Size(896, 556);
            Controls.Add(gbRestauracao);
            Controls.Add(gbFiltro);
            Controls.Add(lvProcessos);
            Controls.Add(btnDetalhes);
            Controls.Add(btnEnviarDesenvolvimento);
            Controls.Add(btnRetornarDesenvolvimento);
            Controls.Add(btnFecharProcesso);
            Controls.Add(btnTransferir);
            Load += new System.EventHandler(UCProcessos_Load);
            Name = "UCProcessos";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbRestauracao;
        private System.Windows.Forms.Label lbTicket;
        private System.Windows.Forms.ComboBox cboTickets;
        private System.Windows.Forms.Button btnAtualizarTickets;
        private System.Windows.Forms.Label lbBase;
        private System.Windows.Forms.ComboBox cboBases;
        private System.Windows.Forms.Label lbBak;
        private System.Windows.Forms.TextBox txtCaminhoBak;
        private System.Windows.Forms.Button btnBuscarBak;
        private System.Windows.Forms.Button btnRestaurar;
        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Label lbUsuario;
        private System.Windows.Forms.ComboBox cboUsuario;
        private System.Windows.Forms.Label lbFiltroBase;
        private System.Windows.Forms.TextBox txtFiltroBase;
        private System.Windows.Forms.Label lbPeriodo;
        private System.Windows.Forms.DateTimePicker dtpInicio;
        private System.Windows.Forms.DateTimePicker dtpFim;
        private System.Windows.Forms.ComboBox cboStatus;
        private System.Windows.Forms.Button btnFiltrar;
        private System.Windows.Forms.ListView lvProcessos;
        private System.Windows.Forms.Button btnDetalhes;
        private System.Windows.Forms.Button btnEnviarDesenvolvimento;
        private System.Windows.Forms.Button btnRetornarDesenvolvimento;
        private System.Windows.Forms.Button btnFecharProcesso;
        private System.Windows.Forms.Button btnTransferir;
    }
}
