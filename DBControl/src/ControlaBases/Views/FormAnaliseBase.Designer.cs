namespace ControlaBases.Views
{
    partial class FormAnaliseBase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.listaResultados = new System.Windows.Forms.ListView();
            this.GpbFiltros = new System.Windows.Forms.GroupBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cboFiltroListar = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboFiltroEmpresa = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboFiltroUnidade = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.btnConexao = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.GpbConexao = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtServidor = new System.Windows.Forms.TextBox();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.txtBanco = new System.Windows.Forms.TextBox();
            this.txtSenha = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.GpbFiltros.SuspendLayout();
            this.GpbConexao.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.listaResultados);
            this.panel1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panel1.Location = new System.Drawing.Point(12, 101);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(760, 348);
            this.panel1.TabIndex = 3;
            // 
            // listaResultados
            // 
            this.listaResultados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listaResultados.FullRowSelect = true;
            this.listaResultados.GridLines = true;
            this.listaResultados.HideSelection = false;
            this.listaResultados.Location = new System.Drawing.Point(3, 3);
            this.listaResultados.Name = "listaResultados";
            this.listaResultados.Size = new System.Drawing.Size(752, 311);
            this.listaResultados.TabIndex = 0;
            this.listaResultados.UseCompatibleStateImageBehavior = false;
            this.listaResultados.View = System.Windows.Forms.View.Details;
            // 
            // GpbFiltros
            // 
            this.GpbFiltros.Controls.Add(this.btnConexao);
            this.GpbFiltros.Controls.Add(this.lblStatus);
            this.GpbFiltros.Controls.Add(this.button1);
            this.GpbFiltros.Controls.Add(this.cboFiltroListar);
            this.GpbFiltros.Controls.Add(this.label3);
            this.GpbFiltros.Controls.Add(this.cboFiltroEmpresa);
            this.GpbFiltros.Controls.Add(this.label1);
            this.GpbFiltros.Controls.Add(this.cboFiltroUnidade);
            this.GpbFiltros.Controls.Add(this.label2);
            this.GpbFiltros.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GpbFiltros.ForeColor = System.Drawing.Color.White;
            this.GpbFiltros.Location = new System.Drawing.Point(12, 12);
            this.GpbFiltros.Name = "GpbFiltros";
            this.GpbFiltros.Size = new System.Drawing.Size(760, 83);
            this.GpbFiltros.TabIndex = 19;
            this.GpbFiltros.TabStop = false;
            this.GpbFiltros.Text = "Filtros:";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblStatus.Location = new System.Drawing.Point(494, 53);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(144, 13);
            this.lblStatus.TabIndex = 60;
            this.lblStatus.Text = "Consultando... Aguarde!";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboFiltroListar
            // 
            this.cboFiltroListar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFiltroListar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboFiltroListar.FormattingEnabled = true;
            this.cboFiltroListar.Location = new System.Drawing.Point(480, 21);
            this.cboFiltroListar.Name = "cboFiltroListar";
            this.cboFiltroListar.Size = new System.Drawing.Size(274, 21);
            this.cboFiltroListar.TabIndex = 59;
            this.cboFiltroListar.SelectedIndexChanged += new System.EventHandler(this.CboFiltroListar_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(432, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 58;
            this.label3.Text = "Listar:";
            // 
            // cboFiltroEmpresa
            // 
            this.cboFiltroEmpresa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFiltroEmpresa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboFiltroEmpresa.FormattingEnabled = true;
            this.cboFiltroEmpresa.Location = new System.Drawing.Point(76, 48);
            this.cboFiltroEmpresa.Name = "cboFiltroEmpresa";
            this.cboFiltroEmpresa.Size = new System.Drawing.Size(350, 21);
            this.cboFiltroEmpresa.TabIndex = 57;
            this.cboFiltroEmpresa.SelectedIndexChanged += new System.EventHandler(this.CboFiltroEmpresa_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 56;
            this.label1.Text = "Empresa:";
            // 
            // cboFiltroUnidade
            // 
            this.cboFiltroUnidade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFiltroUnidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboFiltroUnidade.FormattingEnabled = true;
            this.cboFiltroUnidade.Location = new System.Drawing.Point(76, 21);
            this.cboFiltroUnidade.Name = "cboFiltroUnidade";
            this.cboFiltroUnidade.Size = new System.Drawing.Size(350, 21);
            this.cboFiltroUnidade.TabIndex = 55;
            this.cboFiltroUnidade.SelectedIndexChanged += new System.EventHandler(this.CboFiltroUnidade_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 54;
            this.label2.Text = "Unidade:";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Image = global::ControlaBases.Properties.Resources.analysis1;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.Location = new System.Drawing.Point(644, 48);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "Analisar";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // btnConexao
            // 
            this.btnConexao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConexao.ForeColor = System.Drawing.Color.Black;
            this.btnConexao.Image = global::ControlaBases.Properties.Resources.conn;
            this.btnConexao.Location = new System.Drawing.Point(730, 48);
            this.btnConexao.Name = "btnConexao";
            this.btnConexao.Size = new System.Drawing.Size(24, 23);
            this.btnConexao.TabIndex = 61;
            this.btnConexao.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConexao.UseVisualStyleBackColor = true;
            this.btnConexao.Click += new System.EventHandler(this.BtnConexao_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.ForeColor = System.Drawing.Color.Black;
            this.button2.Image = global::ControlaBases.Properties.Resources.refresh_button;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.Location = new System.Drawing.Point(673, 320);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(80, 23);
            this.button2.TabIndex = 61;
            this.button2.Text = "Exportar";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.Button2_Click);
            // 
            // GpbConexao
            // 
            this.GpbConexao.Controls.Add(this.button3);
            this.GpbConexao.Controls.Add(this.txtSenha);
            this.GpbConexao.Controls.Add(this.txtBanco);
            this.GpbConexao.Controls.Add(this.txtUsuario);
            this.GpbConexao.Controls.Add(this.txtServidor);
            this.GpbConexao.Controls.Add(this.label7);
            this.GpbConexao.Controls.Add(this.label6);
            this.GpbConexao.Controls.Add(this.label5);
            this.GpbConexao.Controls.Add(this.label4);
            this.GpbConexao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GpbConexao.ForeColor = System.Drawing.Color.White;
            this.GpbConexao.Location = new System.Drawing.Point(12, 473);
            this.GpbConexao.Name = "GpbConexao";
            this.GpbConexao.Size = new System.Drawing.Size(760, 83);
            this.GpbConexao.TabIndex = 62;
            this.GpbConexao.TabStop = false;
            this.GpbConexao.Text = "Conexão com o Banco de Dados:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 55;
            this.label4.Text = "Servidor:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(339, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 56;
            this.label5.Text = "Banco:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 57;
            this.label6.Text = "Usuário:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(339, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 13);
            this.label7.TabIndex = 58;
            this.label7.Text = "Senha:";
            // 
            // txtServidor
            // 
            this.txtServidor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtServidor.Location = new System.Drawing.Point(76, 21);
            this.txtServidor.Name = "txtServidor";
            this.txtServidor.Size = new System.Drawing.Size(250, 20);
            this.txtServidor.TabIndex = 59;
            // 
            // txtUsuario
            // 
            this.txtUsuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUsuario.Location = new System.Drawing.Point(76, 48);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(250, 20);
            this.txtUsuario.TabIndex = 60;
            // 
            // txtBanco
            // 
            this.txtBanco.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBanco.Location = new System.Drawing.Point(392, 21);
            this.txtBanco.Name = "txtBanco";
            this.txtBanco.Size = new System.Drawing.Size(250, 20);
            this.txtBanco.TabIndex = 61;
            // 
            // txtSenha
            // 
            this.txtSenha.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSenha.Location = new System.Drawing.Point(392, 48);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.Size = new System.Drawing.Size(250, 20);
            this.txtSenha.TabIndex = 62;
            this.txtSenha.UseSystemPasswordChar = true;
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.ForeColor = System.Drawing.Color.Black;
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button3.Location = new System.Drawing.Point(674, 45);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(80, 23);
            this.button3.TabIndex = 63;
            this.button3.Text = "Conectar";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.Button3_Click);
            // 
            // FormAnaliseBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.GpbConexao);
            this.Controls.Add(this.GpbFiltros);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAnaliseBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Análise da Base de Dados";
            this.Load += new System.EventHandler(this.FormAnaliseBase_Load);
            this.panel1.ResumeLayout(false);
            this.GpbFiltros.ResumeLayout(false);
            this.GpbFiltros.PerformLayout();
            this.GpbConexao.ResumeLayout(false);
            this.GpbConexao.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView listaResultados;
        private System.Windows.Forms.GroupBox GpbFiltros;
        private System.Windows.Forms.ComboBox cboFiltroEmpresa;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboFiltroUnidade;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox cboFiltroListar;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btnConexao;
        private System.Windows.Forms.GroupBox GpbConexao;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox txtSenha;
        private System.Windows.Forms.TextBox txtBanco;
        private System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.TextBox txtServidor;
    }
}
