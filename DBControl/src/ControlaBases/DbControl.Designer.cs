namespace ControlaBases
{
    partial class DbControl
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
            tsMenu = new System.Windows.Forms.ToolStrip();
            btnProcessos = new System.Windows.Forms.ToolStripButton();
            btnUsuarios = new System.Windows.Forms.ToolStripButton();
            btnAvaliacoes = new System.Windows.Forms.ToolStripButton();
            btnRelatorios = new System.Windows.Forms.ToolStripButton();
            btnBasesGenericas = new System.Windows.Forms.ToolStripButton();
            btnServiceReset = new System.Windows.Forms.ToolStripButton();
            btnAlterarSenha = new System.Windows.Forms.ToolStripButton();
            btnConfiguracoes = new System.Windows.Forms.ToolStripButton();
            lbUsuario = new System.Windows.Forms.ToolStripLabel();
            pnlConteudo = new System.Windows.Forms.Panel();
            tsMenu.SuspendLayout();
            SuspendLayout();
            // 
            // tsMenu
            // 
            tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnProcessos, btnUsuarios, btnAvaliacoes, btnRelatorios, btnBasesGenericas, btnServiceReset, btnAlterarSenha, btnConfiguracoes, lbUsuario });
            tsMenu.Location = new System.Drawing.Point(0, 0);
            tsMenu.Name = "tsMenu";
            tsMenu.Size = new System.Drawing.Size(1000, 25);
            tsMenu.TabIndex = 0;
            // 
            // btnProcessos
            // 
            btnProcessos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnProcessos.Name = "btnProcessos";
            btnProcessos.Text = "Processos";
            btnProcessos.Click += new System.EventHandler(btnProcessos_Click);
            // 
            // btnUsuarios
            // 
            btnUsuarios.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnUsuarios.Name = "btnUsuarios";
            btnUsuarios.Text = "Usuários";
            btnUsuarios.Click += new System.EventHandler(btnUsuarios_Click);
            // 
            // btnAvaliacoes
            // 
            btnAvaliacoes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnAvaliacoes.Name = "btnAvaliacoes";
            btnAvaliacoes.Text = "Avaliações Pendentes";
            btnAvaliacoes.Click += new System.EventHandler(btnAvaliacoes_Click);
            // 
            // btnRelatorios
            // 
            btnRelatorios.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnRelatorios.Name = "btnRelatorios";
            btnRelatorios.Text = "Relatórios";
            btnRelatorios.Click += new System.EventHandler(btnRelatorios_Click);
            // 
            // btnBasesGenericas
            // 
            btnBasesGenericas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnBasesGenericas.Name = "btnBasesGenericas";
            btnBasesGenericas.Text = "Bases Genéricas";
            btnBasesGenericas.Click += new System.EventHandler(btnBasesGenericas_Click);
            // 
            // btnServiceReset
            // 
            btnServiceReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnServiceReset.Name = "btnServiceReset";
            btnServiceReset.Text = "Service Reset";
            btnServiceReset.Click += new System.EventHandler(btnServiceReset_Click);
            // 
            // btnAlterarSenha
            // 
            btnAlterarSenha.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnAlterarSenha.Name = "btnAlterarSenha";
            btnAlterarSenha.Text = "Alterar Senha";
            btnAlterarSenha.Click += new System.EventHandler(btnAlterarSenha_Click);
            // 
            // btnConfiguracoes
            // 
            btnConfiguracoes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnConfiguracoes.Name = "btnConfiguracoes";
            btnConfiguracoes.Text = "Configurações";
            btnConfiguracoes.Click += new System.EventHandler(btnConfiguracoes_Click);
            // 
            // lbUsuario
            // 
            lbUsuario.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            lbUsuario.Name = "lbUsuario";
            // 
            // pnlConteudo
            // 
            pnlConteudo.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlConteudo.Location = new System.Drawing.Point(0, 25);
            pnlConteudo.Name = "pnlConteudo";
            pnlConteudo.Size = new System.Drawing.Size(1000, 575);
            pnlConteudo.TabIndex = 1;
            // 
            // DbControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1000, 600);
            Controls.Add(pnlConteudo);
            Controls.Add(tsMenu);
            Name = "DbControl";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "DB Control";
            Shown += new System.EventHandler(DbControl_Shown);
            tsMenu.ResumeLayout(false);
            tsMenu.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tsMenu;
        private System.Windows.Forms.ToolStripButton btnProcessos;
        private System.Windows.Forms.ToolStripButton btnUsuarios;
        private System.Windows.Forms.ToolStripButton btnAvaliacoes;
        private System.Windows.Forms.ToolStripButton btnRelatorios;
        private System.Windows.Forms.ToolStripButton btnBasesGenericas;
        private System.Windows.Forms.ToolStripButton btnServiceReset;
        private System.Windows.Forms.ToolStripButton btnAlterarSenha;
        private System.Windows.Forms.ToolStripButton btnConfiguracoes;
        private System.Windows.Forms.ToolStripLabel lbUsuario;
        private System.Windows.Forms.Panel pnlConteudo;
    }
}
