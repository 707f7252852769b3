namespace ControlaBases.Views
{
    partial class FormConexaoBanco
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
            lbServidor = new System.Windows.Forms.Label();
            txtServidor = new System.Windows.Forms.TextBox();
            lbBanco = new System.Windows.Forms.Label();
            txtBanco = new System.Windows.Forms.TextBox();
            lbUsuario = new System.Windows.Forms.Label();
            txtUsuario = new System.Windows.Forms.TextBox();
            lbSenha = new System.Windows.Forms.Label();
            txtSenha = new System.Windows.Forms.TextBox();
            btnTestar = new System.Windows.Forms.Button();
            btnGravar = new System.Windows.Forms.Button();
            btnCancelar = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lbServidor
            // 
            lbServidor.AutoSize = true;
            lbServidor.Location = new System.Drawing.Point(12, 15);
            lbServidor.Text = "Servidor:";
            lbServidor.Name = "lbServidor";
            // 
            // txtServidor
            // 
            txtServidor.Location = new System.Drawing.Point(90, 12);
            txtServidor.Size = new System.Drawing.Size(240, 20);
            txtServidor.TabIndex = 0;
            txtServidor.Name = "txtServidor";
            // 
            // lbBanco
            // 
            lbBanco.AutoSize = true;
            lbBanco.Location = new System.Drawing.Point(12, 45);
            lbBanco.Text = "Banco:";
            lbBanco.Name = "lbBanco";
            // 
            // txtBanco
            // 
            txtBanco.Location = new System.Drawing.Point(90, 42);
            txtBanco.Size = new System.Drawing.Size(240, 20);
            txtBanco.TabIndex = 1;
            txtBanco.Name = "txtBanco";
            // 
            // lbUsuario
            // 
            lbUsuario.AutoSize = true;
            lbUsuario.Location = new System.Drawing.Point(12, 75);
            lbUsuario.Text = "Usuário:";
            lbUsuario.Name = "lbUsuario";
            // 
            // txtUsuario
            // 
            txtUsuario.Location = new System.Drawing.Point(90, 72);
            txtUsuario.Size = new System.Drawing.Size(240, 20);
            txtUsuario.TabIndex = 2;
            txtUsuario.Name = "txtUsuario";
            // 
            // lbSenha
            // 
            lbSenha.AutoSize = true;
            lbSenha.Location = new System.Drawing.Point(12, 105);
            lbSenha.Text = "Senha:";
            lbSenha.Name = "lbSenha";
            // 
            // txtSenha
            // 
            txtSenha.Location = new System.Drawing.Point(90, 102);
            txtSenha.Size = new System.Drawing.Size(240, 20);
            txtSenha.UseSystemPasswordChar = true;
            txtSenha.TabIndex = 3;
            txtSenha.Name = "txtSenha";
            // 
            // btnTestar
            // 
            btnTestar.Location = new System.Drawing.Point(48, 145);
            btnTestar.Size = new System.Drawing.Size(90, 25);
            btnTestar.Text = "Testar";
            btnTestar.UseVisualStyleBackColor = true;
            btnTestar.Click += new System.EventHandler(btnTestar_Click);
            btnTestar.Name = "btnTestar";
            // 
            // btnGravar
            // 
            btnGravar.Location = new System.Drawing.Point(144, 145);
            btnGravar.Size = new System.Drawing.Size(90, 25);
            btnGravar.Text = "Gravar";
            btnGravar.UseVisualStyleBackColor = true;
            btnGravar.Click += new System.EventHandler(btnGravar_Click);
            btnGravar.Name = "btnGravar";
            // 
            // btnCancelar
            // 
            btnCancelar.Location = new System.Drawing.Point(240, 145);
            btnCancelar.Size = new System.Drawing.Size(90, 25);
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += new System.EventHandler(btnCancelar_Click);
            btnCancelar.Name = "btnCancelar";
            // 
            // FormConexaoBanco
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(344, 185);
            Controls.Add(lbServidor);
            Controls.Add(txtServidor);
            Controls.Add(lbBanco);
            Controls.Add(txtBanco);
            Controls.Add(lbUsuario);
            Controls.Add(txtUsuario);
            Controls.Add(lbSenha);
            Controls.Add(txtSenha);
            Controls.Add(btnTestar);
            Controls.Add(btnGravar);
            Controls.Add(btnCancelar);
            AcceptButton = btnGravar;
            CancelButton = btnCancelar;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Load += new System.EventHandler(FormConexaoBanco_Load);
            Name = "FormConexaoBanco";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Conexão com o Banco DBControl";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbServidor;
        private System.Windows.Forms.TextBox txtServidor;
        private System.Windows.Forms.Label lbBanco;
        private System.Windows.Forms.TextBox txtBanco;
        private System.Windows.Forms.Label lbUsuario;
        private System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.Label lbSenha;
        private System.Windows.Forms.TextBox txtSenha;
        private System.Windows.Forms.Button btnTestar;
        private System.Windows.Forms.Button btnGravar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
