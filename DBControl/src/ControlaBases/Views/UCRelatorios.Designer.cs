namespace ControlaBases.Views
{
    partial class UCRelatorios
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
            gbFiltro = new System.Windows.Forms.GroupBox();
            lbUsuario = new System.Windows.Forms.Label();
            cboUsuario = new System.Windows.Forms.ComboBox();
            lbPeriodo = new System.Windows.Forms.Label();
            dtpInicio = new System.Windows.Forms.DateTimePicker();
            dtpFim = new System.Windows.Forms.DateTimePicker();
            lbStatus = new System.Windows.Forms.Label();
            cboStatus = new System.Windows.Forms.ComboBox();
            btnGerar = new System.Windows.Forms.Button();
            lbArquivo = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // gbFiltro
            // 
            gbFiltro.Location = new System.Drawing.Point(8, 8);
            gbFiltro.Size = new System.Drawing.Size(880, 90);
            gbFiltro.Text = "Relatório de Processos";
            gbFiltro.Name = "gbFiltro";
            gbFiltro.Controls.Add(lbUsuario);
            gbFiltro.Controls.Add(cboUsuario);
            gbFiltro.Controls.Add(lbPeriodo);
            gbFiltro.Controls.Add(dtpInicio);
            gbFiltro.Controls.Add(dtpFim);
            gbFiltro.Controls.Add(lbStatus);
            gbFiltro.Controls.Add(cboStatus);
            gbFiltro.Controls.Add(btnGerar);
            gbFiltro.Controls.Add(lbArquivo);
            // 
            // lbUsuario
            // 
            lbUsuario.AutoSize = true;
            lbUsuario.Location = new System.Drawing.Point(10, 25);
            lbUsuario.Text = "Usuário:";
            lbUsuario.Name = "lbUsuario";
            // 
            // cboUsuario
            // 
            cboUsuario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboUsuario.Location = new System.Drawing.Point(70, 22);
            cboUsuario.Size = new System.Drawing.Size(180, 21);
            cboUsuario.Name = "cboUsuario";
            // 
            // lbPeriodo
            // 
            lbPeriodo.AutoSize = true;
            lbPeriodo.Location = new System.Drawing.Point(262, 25);
            lbPeriodo.Text = "Período:";
            lbPeriodo.Name = "lbPeriodo";
            // 
            // dtpInicio
            // 
            dtpInicio.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpInicio.Location = new System.Drawing.Point(316, 22);
            dtpInicio.Size = new System.Drawing.Size(95, 20);
            dtpInicio.Name = "dtpInicio";
            // 
            // dtpFim
            // 
            dtpFim.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpFim.Location = new System.Drawing.Point(416, 22);
            dtpFim.Size = new System.Drawing.Size(95, 20);
            dtpFim.Name = "dtpFim";
            // 
            // lbStatus
            // 
            lbStatus.AutoSize = true;
            lbStatus.Location = new System.Drawing.Point(522, 25);
            lbStatus.Text = "Status:";
            lbStatus.Name = "lbStatus";
            // 
            // cboStatus
            // 
            cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboStatus.Location = new System.Drawing.Point(570, 22);
            cboStatus.Size = new System.Drawing.Size(140, 21);
            cboStatus.Name = "cboStatus";
            // 
            // btnGerar
            // 
            btnGerar.Location = new System.Drawing.Point(720, 20);
            btnGerar.Size = new System.Drawing.Size(140, 25);
            btnGerar.Text = "Gerar Relatório";
            btnGerar.UseVisualStyleBackColor = true;
            btnGerar.Click += new System.EventHandler(btnGerar_Click);
            btnGerar.Name = "btnGerar";
            // 
            // lbArquivo
            // 
            lbArquivo.AutoSize = true;
            lbArquivo.Location = new System.Drawing.Point(10, 60);
            lbArquivo.Text = "";
            lbArquivo.Name = "lbArquivo";
            // 
            // UCRelatorios
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Size = new System.Drawing.Size(896, 556);
            Controls.Add(gbFiltro);
            Load += new System.EventHandler(UCRelatorios_Load);
            Name = "UCRelatorios";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Label lbUsuario;
        private System.Windows.Forms.ComboBox cboUsuario;
        private System.Windows.Forms.Label lbPeriodo;
        private System.Windows.Forms.DateTimePicker dtpInicio;
        private System.Windows.Forms.DateTimePicker dtpFim;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.ComboBox cboStatus;
        private System.Windows.Forms.Button btnGerar;
        private System.Windows.Forms.Label lbArquivo;
    }
}
