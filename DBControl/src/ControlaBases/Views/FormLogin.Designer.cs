namespace ControlaBases.Views
{
    partial class FormLogin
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
            lbLogin = new System.Windows.Forms.Label();
            txtLogin = new System.Windows.Forms.TextBox();
            lbSenha = new System.Windows.Forms.Label();
            txtSenha = new System.Windows.Forms.TextBox();
            btnEntrar = new System.Windows.Forms.Button();
            btnCancelar = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lbLogin
            // 
            lbLogin.AutoSize = true;
            lbLogin.Location = new System.Drawing.Point(12, 15);
            lbLogin.Text = "E-mail:";
            lbLogin.Name = "lbLogin";
            // 
            // txtLogin
            // 
            txtLogin.Location = new System.Drawing.Point(80, 12);
            txtLogin.Size = new System.Drawing.Size(230, 20);
            txtLogin.TabIndex = 0;
            txtLogin.Name = "txtLogin";
            // 
            // lbSenha
            // 
            lbSenha.AutoSize = true;
            lbSenha.Location = new System.Drawing.Point(12, 45);
            lbSenha.Text = "Senha:";
            lbSenha.Name = "lbSenha";
            // 
            // txtSenha
            // 
            txtSenha.Location = new System.Drawing.Point(80, 42);
            txtSenha.Size = new System.Drawing.Size(230, 20);
            txtSenha.TabIndex = 1;
            txtSenha.UseSystemPasswordChar = true;
            txtSenha.Name = "txtSenha";
            // 
            // btnEntrar
            // 
            btnEntrar.Location = new System.Drawing.Point(124, 85);
            btnEntrar.Size = new System.Drawing.Size(90, 25);
            btnEntrar.Text = "Entrar";
            btnEntrar.UseVisualStyleBackColor = true;
            btnEntrar.Click += new System.EventHandler(btnEntrar_Click);
            btnEntrar.Name = "btnEntrar";
            // 
            // btnCancelar
            // 
            btnCancelar.Location = new System.Drawing.Point(220, 85);
            btnCancelar.Size = new System.Drawing.Size(90, 25);
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += new System.EventHandler(btnCancelar_Click);
            btnCancelar.Name = "btnCancelar";
            // 
            // FormLogin
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(324, 131);
            Controls.Add(lbLogin);
            Controls.Add(txtLogin);
            Controls.Add(lbSenha);
            Controls.Add(txtSenha);
            Controls.Add(btnEntrar);
            Controls.Add(btnCancelar);
            AcceptButton = btnEntrar;
            CancelButton = btnCancelar;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormLogin";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "DB Control - Login";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbLogin;
        private System.Windows.Forms.TextBox txtLogin;
        private System.Windows.Forms.Label lbSenha;
        private System.Windows.Forms.TextBox txtSenha;
        private System.Windows.Forms.Button btnEntrar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
