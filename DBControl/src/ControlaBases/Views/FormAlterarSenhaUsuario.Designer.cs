namespace ControlaBases.Views
{
    partial class FormAlterarSenhaUsuario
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
            lbSenhaAtual = new System.Windows.Forms.Label();
            txtSenhaAtual = new System.Windows.Forms.TextBox();
            lbNovaSenha = new System.Windows.Forms.Label();
            txtNovaSenha = new System.Windows.Forms.TextBox();
            lbConfirmacao = new System.Windows.Forms.Label();
            txtConfirmacao = new System.Windows.Forms.TextBox();
            btnGravar = new System.Windows.Forms.Button();
            btnCancelar = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lbSenhaAtual
            // 
            lbSenhaAtual.AutoSize = true;
            lbSenhaAtual.Location = new System.Drawing.Point(12, 15);
            lbSenhaAtual.Text = "Senha atual:";
            lbSenhaAtual.Name = "lbSenhaAtual";
            // 
            // txtSenhaAtual
            // 
            txtSenhaAtual.Location = new System.Drawing.Point(110, 12);
            txtSenhaAtual.Size = new System.Drawing.Size(220, 20);
            txtSenhaAtual.UseSystemPasswordChar = true;
            txtSenhaAtual.TabIndex = 0;
            txtSenhaAtual.Name = "txtSenhaAtual";
            // 
            // lbNovaSenha
            // 
            lbNovaSenha.AutoSize = true;
            lbNovaSenha.Location = new System.Drawing.Point(12, 45);
            lbNovaSenha.Text = "Nova senha:";
            lbNovaSenha.Name = "lbNovaSenha";
            // 
            // txtNovaSenha
            // 
            txtNovaSenha.Location = new System.Drawing.Point(110, 42);
            txtNovaSenha.Size = new System.Drawing.Size(220, 20);
            txtNovaSenha.UseSystemPasswordChar = true;
            txtNovaSenha.TabIndex = 1;
            txtNovaSenha.Name = "txtNovaSenha";
            // 
            // lbConfirmacao
            // 
            lbConfirmacao.AutoSize = true;
            lbConfirmacao.Location = new System.Drawing.Point(12, 75);
            lbConfirmacao.Text = "Confirmação:";
            lbConfirmacao.Name = "lbConfirmacao";
            // 
            // txtConfirmacao
            // 
            txtConfirmacao.Location = new System.Drawing.Point(110, 72);
            txtConfirmacao.Size = new System.Drawing.Size(220, 20);
            txtConfirmacao.UseSystemPasswordChar = true;
            txtConfirmacao.TabIndex = 2;
            txtConfirmacao.Name = "txtConfirmacao";
            // 
            // btnGravar
            // 
            btnGravar.Location = new System.Drawing.Point(144, 115);
            btnGravar.Size = new System.Drawing.Size(90, 25);
            btnGravar.Text = "Gravar";
            btnGravar.UseVisualStyleBackColor = true;
            btnGravar.Click += new System.EventHandler(btnGravar_Click);
            btnGravar.Name = "btnGravar";
            // 
            // btnCancelar
            // 
            btnCancelar.Location = new System.Drawing.Point(240, 115);
            btnCancelar.Size = new System.Drawing.Size(90, 25);
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += new System.EventHandler(btnCancelar_Click);
            btnCancelar.Name = "btnCancelar";
            // 
            // FormAlterarSenhaUsuario
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(344, 161);
            Controls.Add(lbSenhaAtual);
            Controls.Add(txtSenhaAtual);
            Controls.Add(lbNovaSenha);
            Controls.Add(txtNovaSenha);
            Controls.Add(lbConfirmacao);
            Controls.Add(txtConfirmacao);
            Controls.Add(btnGravar);
            Controls.Add(btnCancelar);
            AcceptButton = btnGravar;
            CancelButton = btnCancelar;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAlterarSenhaUsuario";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Alterar Senha";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbSenhaAtual;
        private System.Windows.Forms.TextBox txtSenhaAtual;
        private System.Windows.Forms.Label lbNovaSenha;
        private System.Windows.Forms.TextBox txtNovaSenha;
        private System.Windows.Forms.Label lbConfirmacao;
        private System.Windows.Forms.TextBox txtConfirmacao;
        private System.Windows.Forms.Button btnGravar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
