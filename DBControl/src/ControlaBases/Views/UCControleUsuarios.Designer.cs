namespace ControlaBases.Views
{
    partial class UCControleUsuarios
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
            lvUsuarios = new System.Windows.Forms.ListView();
            gbUsuario = new System.Windows.Forms.GroupBox();
            lbNome = new System.Windows.Forms.Label();
            txtNome = new System.Windows.Forms.TextBox();
            lbEmail = new System.Windows.Forms.Label();
            txtEmail = new System.Windows.Forms.TextBox();
            lbSenha = new System.Windows.Forms.Label();
            txtSenha = new System.Windows.Forms.TextBox();
            lbIdMovidesk = new System.Windows.Forms.Label();
            txtIdMovidesk = new System.Windows.Forms.TextBox();
            btnBuscarIdMovidesk = new System.Windows.Forms.Button();
            chkAdministrador = new System.Windows.Forms.CheckBox();
            chkDesenvolvedor = new System.Windows.Forms.CheckBox();
            chkLider = new System.Windows.Forms.CheckBox();
            chkAutorizaRestauracao = new System.Windows.Forms.CheckBox();
            btnNovo = new System.Windows.Forms.Button();
            btnGravar = new System.Windows.Forms.Button();
            btnRemover = new System.Windows.Forms.Button();
            btnResetarSenha = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lvUsuarios
            // 
            lvUsuarios.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lvUsuarios.FullRowSelect = true;
            lvUsuarios.HideSelection = false;
            lvUsuarios.MultiSelect = false;
            lvUsuarios.Location = new System.Drawing.Point(8, 8);
            lvUsuarios.Size = new System.Drawing.Size(880, 330);
            lvUsuarios.View = System.Windows.Forms.View.Details;
            lvUsuarios.SelectedIndexChanged += new System.EventHandler(lvUsuarios_SelectedIndexChanged);
            lvUsuarios.Name = "lvUsuarios";
            // 
            // gbUsuario
            // 
            gbUsuario.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            gbUsuario.Location = new System.Drawing.Point(8, 344);
            gbUsuario.Size = new System.Drawing.Size(880, 170);
            gbUsuario.Text = "Usuário";
            gbUsuario.Name = "gbUsuario";
            gbUsuario.Controls.Add(lbNome);
            gbUsuario.Controls.Add(txtNome);
            gbUsuario.Controls.Add(lbEmail);
            gbUsuario.Controls.Add(txtEmail);
            gbUsuario.Controls.Add(lbSenha);
            gbUsuario.Controls.Add(txtSenha);
            gbUsuario.Controls.Add(lbIdMovidesk);
            gbUsuario.Controls.Add(txtIdMovidesk);
            gbUsuario.Controls.Add(btnBuscarIdMovidesk);
            gbUsuario.Controls.Add(chkAdministrador);
            gbUsuario.Controls.Add(chkDesenvolvedor);
            gbUsuario.Controls.Add(chkLider);
            gbUsuario.Controls.Add(chkAutorizaRestauracao);
            gbUsuario.Controls.Add(btnNovo);
            gbUsuario.Controls.Add(btnGravar);
            gbUsuario.Controls.Add(btnRemover);
            gbUsuario.Controls.Add(btnResetarSenha);
            // 
            // lbNome
            // 
            lbNome.AutoSize = true;
            lbNome.Location = new System.Drawing.Point(10, 24);
            lbNome.Text = "Nome:";
            lbNome.Name = "lbNome";
            // 
            // txtNome
            // 
            txtNome.Location = new System.Drawing.Point(100, 21);
            txtNome.Size = new System.Drawing.Size(300, 20);
            txtNome.Name = "txtNome";
            // 
            // lbEmail
            // 
            lbEmail.AutoSize = true;
            lbEmail.Location = new System.Drawing.Point(10, 54);
            lbEmail.Text = "E-mail:";
            lbEmail.Name = "lbEmail";
            // 
            // txtEmail
            // 
            txtEmail.Location = new System.Drawing.Point(100, 51);
            txtEmail.Size = new System.Drawing.Size(300, 20);
            txtEmail.Name = "txtEmail";
            // 
            // lbSenha
            // 
            lbSenha.AutoSize = true;
            lbSenha.Location = new System.Drawing.Point(10, 84);
            lbSenha.Text = "Senha:";
            lbSenha.Name = "lbSenha";
            // 
            // txtSenha
            // 
            txtSenha.Location = new System.Drawing.Point(100, 81);
            txtSenha.Size = new System.Drawing.Size(300, 20);
            txtSenha.UseSystemPasswordChar = true;
            txtSenha.Name = "txtSenha";
            // 
            // lbIdMovidesk
            // 
            lbIdMovidesk.AutoSize = true;
            lbIdMovidesk.Location = new System.Drawing.Point(10, 114);
            lbIdMovidesk.Text = "ID Movidesk:";
            lbIdMovidesk.Name = "lbIdMovidesk";
            // 
            // txtIdMovidesk
            // 
            txtIdMovidesk.Location = new System.Drawing.Point(100, 111);
            txtIdMovidesk.Size = new System.Drawing.Size(200, 20);
            txtIdMovidesk.Name = "txtIdMovidesk";
            // 
            // btnBuscarIdMovidesk
            // 
            btnBuscarIdMovidesk.Location = new System.Drawing.Point(306, 109);
            btnBuscarIdMovidesk.Size = new System.Drawing.Size(130, 25);
            btnBuscarIdMovidesk.Text = "Buscar no Movidesk";
            btnBuscarIdMovidesk.UseVisualStyleBackColor = true;
            btnBuscarIdMovidesk.Click += new System.EventHandler(btnBuscarIdMovidesk_Click);
            btnBuscarIdMovidesk.Name = "btnBuscarIdMovidesk";
            // 
            // chkAdministrador
            // 
            chkAdministrador.AutoSize = true;
            chkAdministrador.Location = new System.Drawing.Point(460, 23);
            chkAdministrador.Text = "Administrador";
            chkAdministrador.Name = "chkAdministrador";
            // 
            // chkDesenvolvedor
            // 
            chkDesenvolvedor.AutoSize = true;
            chkDesenvolvedor.Location = new System.Drawing.Point(460, 53);
            chkDesenvolvedor.Text = "Desenvolvedor";
            chkDesenvolvedor.Name = "chkDesenvolvedor";
            // 
            // chkLider
            // 
            chkLider.AutoSize = true;
            chkLider.Location = new System.Drawing.Point(460, 83);
            chkLider.Text = "Líder";
            chkLider.Name = "chkLider";
            // 
            // chkAutorizaRestauracao
            // 
            chkAutorizaRestauracao.AutoSize = true;
            chkAutorizaRestauracao.Location = new System.Drawing.Point(460, 113);
            chkAutorizaRestauracao.Text = "Autoriza Restauração";
            chkAutorizaRestauracao.Name = "chkAutorizaRestauracao";
            // 
            // btnNovo
            // 
            btnNovo.Location = new System.Drawing.Point(10, 140);
            btnNovo.Size = new System.Drawing.Size(80, 25);
            btnNovo.Text = "Novo";
            btnNovo.UseVisualStyleBackColor = true;
            btnNovo.Click += new System.EventHandler(btnNovo_Click);
            btnNovo.Name = "btnNovo";
            // 
            // btnGravar
            // 
            btnGravar.Location = new System.Drawing.Point(96, 140);
            btnGravar.Size = new System.Drawing.Size(80, 25);
            btnGravar.Text = "Gravar";
            btnGravar.UseVisualStyleBackColor = true;
            btnGravar.Click += new System.EventHandler(btnGravar_Click);
            btnGravar.Name = "btnGravar";
            // 
            // btnRemover
            // 
            btnRemover.Location = new System.Drawing.Point(182, 140);
            btnRemover.Size = new System.Drawing.Size(80, 25);
            btnRemover.Text = "Remover";
            btnRemover.UseVisualStyleBackColor = true;
            btnRemover.Click += new System.EventHandler(btnRemover_Click);
            btnRemover.Name = "btnRemover";
            // 
            // btnResetarSenha
            // 
            btnResetarSenha.Location = new System.Drawing.Point(268, 140);
            btnResetarSenha.Size = new System.Drawing.Size(110, 25);
            btnResetarSenha.Text = "Resetar Senha";
            btnResetarSenha.UseVisualStyleBackColor = true;
            btnResetarSenha.Click += new System.EventHandler(btnResetarSenha_Click);
            btnResetarSenha.Name = "btnResetarSenha";
            // 
            // UCControleUsuarios
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Size = new System.Drawing.Size(896, 522);
            Controls.Add(lvUsuarios);
            Controls.Add(gbUsuario);
            Load += new System.EventHandler(UCControleUsuarios_Load);
            Name = "UCControleUsuarios";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView lvUsuarios;
        private System.Windows.Forms.GroupBox gbUsuario;
        private System.Windows.Forms.Label lbNome;
        private System.Windows.Forms.TextBox txtNome;
        private System.Windows.Forms.Label lbEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lbSenha;
        private System.Windows.Forms.TextBox txtSenha;
        private System.Windows.Forms.Label lbIdMovidesk;
        private System.Windows.Forms.TextBox txtIdMovidesk;
        private System.Windows.Forms.Button btnBuscarIdMovidesk;
        private System.Windows.Forms.CheckBox chkAdministrador;
        private System.Windows.Forms.CheckBox chkDesenvolvedor;
        private System.Windows.Forms.CheckBox chkLider;
        private System.Windows.Forms.CheckBox chkAutorizaRestauracao;
        private System.Windows.Forms.Button btnNovo;
        private System.Windows.Forms.Button btnGravar;
        private System.Windows.Forms.Button btnRemover;
        private System.Windows.Forms.Button btnResetarSenha;
    }
}
