namespace ControlaBases.Views
{
    partial class UCBasesGenericas
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCBasesGenericas));
            this.gbBasesGenericas = new System.Windows.Forms.GroupBox();
            this.btnLimpaFila = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.CboFiltroStatus = new System.Windows.Forms.ComboBox();
            this.BtnInstrucaoSQL = new System.Windows.Forms.Button();
            this.btnAnalisarBase = new System.Windows.Forms.Button();
            this.btnLimpaBasesGenericas = new System.Windows.Forms.Button();
            this.btnFiltrarBasesGenericas = new System.Windows.Forms.Button();
            this.txtFiltroNomeBaseGenerica = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.BtnAlteraStatusGenerica = new System.Windows.Forms.Button();
            this.lblTamanhoTotal = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.BtnRemoveBaseGenerica = new System.Windows.Forms.Button();
            this.BtnRestauraBaseGenerica = new System.Windows.Forms.Button();
            this.listaBasesGenericas = new System.Windows.Forms.ListView();
            this.odBuscaBak = new System.Windows.Forms.OpenFileDialog();
            this.fbdDbf = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTipBasesGenericas = new System.Windows.Forms.ToolTip(this.components);
            this.bsUsuarios = new System.Windows.Forms.BindingSource(this.components);
            this.gbBasesGenericas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsUsuarios)).BeginInit();
            this.SuspendLayout();
            // 
            // gbBasesGenericas
            // 
            this.gbBasesGenericas.Controls.Add(this.btnLimpaFila);
            this.gbBasesGenericas.Controls.Add(this.label3);
            this.gbBasesGenericas.Controls.Add(this.CboFiltroStatus);
            this.gbBasesGenericas.Controls.Add(this.BtnInstrucaoSQL);
            this.gbBasesGenericas.Controls.Add(this.btnAnalisarBase);
            this.gbBasesGenericas.Controls.Add(this.btnLimpaBasesGenericas);
            this.gbBasesGenericas.Controls.Add(this.btnFiltrarBasesGenericas);
            this.gbBasesGenericas.Controls.Add(this.txtFiltroNomeBaseGenerica);
            this.gbBasesGenericas.Controls.Add(this.label1);
            this.gbBasesGenericas.Controls.Add(this.BtnAlteraStatusGenerica);
            this.gbBasesGenericas.Controls.Add(this.lblTamanhoTotal);
            this.gbBasesGenericas.Controls.Add(this.lblTotal);
            this.gbBasesGenericas.Controls.Add(this.BtnRemoveBaseGenerica);
            this.gbBasesGenericas.Controls.Add(this.BtnRestauraBaseGenerica);
            this.gbBasesGenericas.Controls.Add(this.listaBasesGenericas);
            this.gbBasesGenericas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbBasesGenericas.ForeColor = System.Drawing.Color.White;
            this.gbBasesGenericas.Location = new System.Drawing.Point(3, 2);
            this.gbBasesGenericas.Name = "gbBasesGenericas";
            this.gbBasesGenericas.Size = new System.Drawing.Size(821, 470);
            this.gbBasesGenericas.TabIndex = 20;
            this.gbBasesGenericas.TabStop = false;
            this.gbBasesGenericas.Text = "Bases Genéricas";
            // 
            // btnLimpaFila
            // 
            this.btnLimpaFila.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLimpaFila.ForeColor = System.Drawing.Color.Black;
            this.btnLimpaFila.Image = global::ControlaBases.Properties.Resources.vassoura;
            this.btnLimpaFila.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLimpaFila.Location = new System.Drawing.Point(425, 439);
            this.btnLimpaFila.Name = "btnLimpaFila";
            this.btnLimpaFila.Size = new System.Drawing.Size(91, 24);
            this.btnLimpaFila.TabIndex = 61;
            this.btnLimpaFila.Text = "Limpa Fila";
            this.btnLimpaFila.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLimpaFila.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnLimpaFila.UseVisualStyleBackColor = true;
            this.btnLimpaFila.Click += new System.EventHandler(this.btnLimpaFila_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(567, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 60;
            this.label3.Text = "Status:";
            // 
            // CboFiltroStatus
            // 
            this.CboFiltroStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboFiltroStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.CboFiltroStatus.FormattingEnabled = true;
            this.CboFiltroStatus.Location = new System.Drawing.Point(620, 20);
            this.CboFiltroStatus.Name = "CboFiltroStatus";
            this.CboFiltroStatus.Size = new System.Drawing.Size(124, 21);
            this.CboFiltroStatus.TabIndex = 59;
            // 
            // BtnInstrucaoSQL
            // 
            this.BtnInstrucaoSQL.Image = ((System.Drawing.Image)(resources.GetObject("BtnInstrucaoSQL.Image")));
            this.BtnInstrucaoSQL.Location = new System.Drawing.Point(171, 440);
            this.BtnInstrucaoSQL.Name = "BtnInstrucaoSQL";
            this.BtnInstrucaoSQL.Size = new System.Drawing.Size(32, 23);
            this.BtnInstrucaoSQL.TabIndex = 58;
            this.BtnInstrucaoSQL.UseVisualStyleBackColor = true;
            this.BtnInstrucaoSQL.Click += new System.EventHandler(this.BtnInstrucaoSQL_Click);
            // 
            // btnAnalisarBase
            // 
            this.btnAnalisarBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnalisarBase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAnalisarBase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAnalisarBase.ForeColor = System.Drawing.Color.Black;
            this.btnAnalisarBase.Image = global::ControlaBases.Properties.Resources.analysis1;
            this.btnAnalisarBase.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnalisarBase.Location = new System.Drawing.Point(314, 439);
            this.btnAnalisarBase.Name = "btnAnalisarBase";
            this.btnAnalisarBase.Size = new System.Drawing.Size(110, 24);
            this.btnAnalisarBase.TabIndex = 56;
            this.btnAnalisarBase.Text = "Analisar Base";
            this.btnAnalisarBase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAnalisarBase.UseVisualStyleBackColor = true;
            this.btnAnalisarBase.Click += new System.EventHandler(this.BtnAnalisarBase_Click);
            // 
            // btnLimpaBasesGenericas
            // 
            this.btnLimpaBasesGenericas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLimpaBasesGenericas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnLimpaBasesGenericas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLimpaBasesGenericas.ForeColor = System.Drawing.Color.Crimson;
            this.btnLimpaBasesGenericas.Image = global::ControlaBases.Properties.Resources.x;
            this.btnLimpaBasesGenericas.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLimpaBasesGenericas.Location = new System.Drawing.Point(204, 439);
            this.btnLimpaBasesGenericas.Name = "btnLimpaBasesGenericas";
            this.btnLimpaBasesGenericas.Size = new System.Drawing.Size(110, 24);
            this.btnLimpaBasesGenericas.TabIndex = 55;
            this.btnLimpaBasesGenericas.Text = "Limpar Bases ";
            this.btnLimpaBasesGenericas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipBasesGenericas.SetToolTip(this.btnLimpaBasesGenericas, "Inativa e Exclui bases Genéricas restauradas a mais de X dias");
            this.btnLimpaBasesGenericas.UseVisualStyleBackColor = true;
            this.btnLimpaBasesGenericas.Click += new System.EventHandler(this.BtnLimpaBasesGenericas_Click);
            // 
            // btnFiltrarBasesGenericas
            // 
            this.btnFiltrarBasesGenericas.ForeColor = System.Drawing.Color.Black;
            this.btnFiltrarBasesGenericas.Location = new System.Drawing.Point(750, 18);
            this.btnFiltrarBasesGenericas.Name = "btnFiltrarBasesGenericas";
            this.btnFiltrarBasesGenericas.Size = new System.Drawing.Size(59, 23);
            this.btnFiltrarBasesGenericas.TabIndex = 54;
            this.btnFiltrarBasesGenericas.Text = "Filtrar";
            this.btnFiltrarBasesGenericas.UseVisualStyleBackColor = true;
            this.btnFiltrarBasesGenericas.Click += new System.EventHandler(this.BtnFiltrarBasesGenericas_Click);
            // 
            // txtFiltroNomeBaseGenerica
            // 
            this.txtFiltroNomeBaseGenerica.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFiltroNomeBaseGenerica.Location = new System.Drawing.Point(52, 21);
            this.txtFiltroNomeBaseGenerica.MaximumSize = new System.Drawing.Size(500, 20);
            this.txtFiltroNomeBaseGenerica.Name = "txtFiltroNomeBaseGenerica";
            this.txtFiltroNomeBaseGenerica.Size = new System.Drawing.Size(500, 20);
            this.txtFiltroNomeBaseGenerica.TabIndex = 52;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 50;
            this.label1.Text = "Nome:";
            // 
            // BtnAlteraStatusGenerica
            // 
            this.BtnAlteraStatusGenerica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnAlteraStatusGenerica.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnAlteraStatusGenerica.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnAlteraStatusGenerica.ForeColor = System.Drawing.Color.Black;
            this.BtnAlteraStatusGenerica.Image = global::ControlaBases.Properties.Resources.refresh_button;
            this.BtnAlteraStatusGenerica.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnAlteraStatusGenerica.Location = new System.Drawing.Point(517, 439);
            this.BtnAlteraStatusGenerica.Name = "BtnAlteraStatusGenerica";
            this.BtnAlteraStatusGenerica.Size = new System.Drawing.Size(102, 24);
            this.BtnAlteraStatusGenerica.TabIndex = 49;
            this.BtnAlteraStatusGenerica.Text = "Alterar Status";
            this.BtnAlteraStatusGenerica.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnAlteraStatusGenerica.UseVisualStyleBackColor = true;
            this.BtnAlteraStatusGenerica.Click += new System.EventHandler(this.BtnAlteraStatusGenerica_Click);
            // 
            // lblTamanhoTotal
            // 
            this.lblTamanhoTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTamanhoTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTamanhoTotal.Location = new System.Drawing.Point(3, 452);
            this.lblTamanhoTotal.Name = "lblTamanhoTotal";
            this.lblTamanhoTotal.Size = new System.Drawing.Size(187, 13);
            this.lblTamanhoTotal.TabIndex = 35;
            this.lblTamanhoTotal.Text = "Tamanho Total: 0 ";
            this.lblTamanhoTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(3, 433);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(91, 13);
            this.lblTotal.TabIndex = 34;
            this.lblTotal.Text = "Quantidade: 0 ";
            // 
            // BtnRemoveBaseGenerica
            // 
            this.BtnRemoveBaseGenerica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnRemoveBaseGenerica.ForeColor = System.Drawing.Color.Black;
            this.BtnRemoveBaseGenerica.Image = ((System.Drawing.Image)(resources.GetObject("BtnRemoveBaseGenerica.Image")));
            this.BtnRemoveBaseGenerica.Location = new System.Drawing.Point(717, 439);
            this.BtnRemoveBaseGenerica.Name = "BtnRemoveBaseGenerica";
            this.BtnRemoveBaseGenerica.Size = new System.Drawing.Size(100, 24);
            this.BtnRemoveBaseGenerica.TabIndex = 33;
            this.BtnRemoveBaseGenerica.Text = "Excluir Base";
            this.BtnRemoveBaseGenerica.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnRemoveBaseGenerica.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.BtnRemoveBaseGenerica.UseVisualStyleBackColor = true;
            this.BtnRemoveBaseGenerica.Click += new System.EventHandler(this.BtRemoveBaseGenerica_Click);
            // 
            // BtnRestauraBaseGenerica
            // 
            this.BtnRestauraBaseGenerica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnRestauraBaseGenerica.ForeColor = System.Drawing.Color.Black;
            this.BtnRestauraBaseGenerica.Image = ((System.Drawing.Image)(resources.GetObject("BtnRestauraBaseGenerica.Image")));
            this.BtnRestauraBaseGenerica.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnRestauraBaseGenerica.Location = new System.Drawing.Point(620, 439);
            this.BtnRestauraBaseGenerica.Name = "BtnRestauraBaseGenerica";
            this.BtnRestauraBaseGenerica.Size = new System.Drawing.Size(95, 24);
            this.BtnRestauraBaseGenerica.TabIndex = 30;
            this.BtnRestauraBaseGenerica.Text = "Criar Base";
            this.BtnRestauraBaseGenerica.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnRestauraBaseGenerica.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.BtnRestauraBaseGenerica.UseVisualStyleBackColor = true;
            this.BtnRestauraBaseGenerica.Click += new System.EventHandler(this.BtRestauraBaseGenerica_Click);
            // 
            // listaBasesGenericas
            // 
            this.listaBasesGenericas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listaBasesGenericas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listaBasesGenericas.FullRowSelect = true;
            this.listaBasesGenericas.GridLines = true;
            this.listaBasesGenericas.HideSelection = false;
            this.listaBasesGenericas.Location = new System.Drawing.Point(6, 49);
            this.listaBasesGenericas.MultiSelect = false;
            this.listaBasesGenericas.Name = "listaBasesGenericas";
            this.listaBasesGenericas.Size = new System.Drawing.Size(809, 381);
            this.listaBasesGenericas.TabIndex = 0;
            this.toolTipBasesGenericas.SetToolTip(this.listaBasesGenericas, "Dê dois cliques para copiar o nome da base.");
            this.listaBasesGenericas.UseCompatibleStateImageBehavior = false;
            this.listaBasesGenericas.View = System.Windows.Forms.View.Details;
            this.listaBasesGenericas.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ListaBasesGenericas_ColumnClick);
            this.listaBasesGenericas.DoubleClick += new System.EventHandler(this.ListaBasesGenericas_DoubleClick);
            // 
            // UCBasesGenericas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Controls.Add(this.gbBasesGenericas);
            this.Name = "UCBasesGenericas";
            this.Size = new System.Drawing.Size(830, 476);
            this.Load += new System.EventHandler(this.FormBasesGenericas_Load);
            this.gbBasesGenericas.ResumeLayout(false);
            this.gbBasesGenericas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsUsuarios)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbBasesGenericas;
        private System.Windows.Forms.Button BtnRemoveBaseGenerica;
        private System.Windows.Forms.ListView listaBasesGenericas;
        private System.Windows.Forms.BindingSource bsUsuarios;
        private System.Windows.Forms.OpenFileDialog odBuscaBak;
        public System.Windows.Forms.Button BtnRestauraBaseGenerica;
        private System.Windows.Forms.FolderBrowserDialog fbdDbf;
        private System.Windows.Forms.Label lblTamanhoTotal;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Button BtnAlteraStatusGenerica;
        private System.Windows.Forms.ToolTip toolTipBasesGenericas;
        private System.Windows.Forms.TextBox txtFiltroNomeBaseGenerica;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnFiltrarBasesGenericas;
        private System.Windows.Forms.Button btnLimpaBasesGenericas;
        private System.Windows.Forms.Button btnAnalisarBase;
        private System.Windows.Forms.Button BtnInstrucaoSQL;
        private System.Windows.Forms.ComboBox CboFiltroStatus;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.Button btnLimpaFila;
    }
}
