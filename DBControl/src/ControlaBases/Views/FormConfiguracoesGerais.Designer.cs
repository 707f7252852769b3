using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    public partial class FormConfiguracoesGerais
    {
        private IContainer components = null;

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfiguracoesGerais));
            this.grpOutrasAcoes = new System.Windows.Forms.GroupBox();
            this.BtnAtualizarSistema = new System.Windows.Forms.Button();
            this.btConexaoSql = new System.Windows.Forms.Button();
            this.btConexaoOraculo = new System.Windows.Forms.Button();
            this.btMonRest = new System.Windows.Forms.Button();
            this.btRemoverLogs = new System.Windows.Forms.Button();
            this.cbServidorBases = new System.Windows.Forms.GroupBox();
            this.txtManterLog = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.cbRemoveLog = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btBuscaCaminhoBases = new System.Windows.Forms.Button();
            this.txtcaminhoBases = new System.Windows.Forms.TextBox();
            this.btGravarConfBases = new System.Windows.Forms.Button();
            this.txtIpServidor = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSenhaServidor = new System.Windows.Forms.TextBox();
            this.txtUsuarioServidor = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.fbdDbf = new System.Windows.Forms.FolderBrowserDialog();
            this.gbConfigAvaliacaoARs = new System.Windows.Forms.GroupBox();
            this.nudDiasAvaliacaoARs = new System.Windows.Forms.NumericUpDown();
            this.btnGravarConfigAvaliacaoARs = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtVersaoMinimaObrigatoria = new System.Windows.Forms.MaskedTextBox();
            this.btnGravaVersaoMinimaObrigatoria = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.nudDiasExclusaoGenericasSemProcessos = new System.Windows.Forms.NumericUpDown();
            this.btnGravaDiasExclusaoGenericas = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.CkbMovideskAtiva = new System.Windows.Forms.CheckBox();
            this.btnGravaMovidesk = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grpOutrasAcoes.SuspendLayout();
            this.cbServidorBases.SuspendLayout();
            this.gbConfigAvaliacaoARs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiasAvaliacaoARs)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiasExclusaoGenericasSemProcessos)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpOutrasAcoes
            // 
            this.grpOutrasAcoes.Controls.Add(this.BtnAtualizarSistema);
            this.grpOutrasAcoes.Controls.Add(this.btConexaoSql);
            this.grpOutrasAcoes.Controls.Add(this.btConexaoOraculo);
            this.grpOutrasAcoes.Controls.Add(this.btMonRest);
            this.grpOutrasAcoes.Controls.Add(this.btRemoverLogs);
            this.grpOutrasAcoes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpOutrasAcoes.ForeColor = System.Drawing.Color.White;
            this.grpOutrasAcoes.Location = new System.Drawing.Point(551, 20);
            this.grpOutrasAcoes.Name = "grpOutrasAcoes";
            this.grpOutrasAcoes.Size = new System.Drawing.Size(257, 158);
            this.grpOutrasAcoes.TabIndex = 54;
            this.grpOutrasAcoes.TabStop = false;
            this.grpOutrasAcoes.Text = "Outras Ações: ";
            // 
            // BtnAtualizarSistema
            // 
            this.BtnAtualizarSistema.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnAtualizarSistema.ForeColor = System.Drawing.Color.Black;
            this.BtnAtualizarSistema.Image = ((System.Drawing.Image)(resources.GetObject("BtnAtualizarSistema.Image")));
            this.BtnAtualizarSistema.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnAtualizarSistema.Location = new System.Drawing.Point(16, 123);
            this.BtnAtualizarSistema.Name = "BtnAtualizarSistema";
            this.BtnAtualizarSistema.Size = new System.Drawing.Size(220, 23);
            this.BtnAtualizarSistema.TabIndex = 51;
            this.BtnAtualizarSistema.Text = "Atualizar Sistema";
            this.BtnAtualizarSistema.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnAtualizarSistema.UseVisualStyleBackColor = true;
            this.BtnAtualizarSistema.Click += new System.EventHandler(this.BtnAtualizarSistema_Click);
            // 
            // btConexaoSql
            // 
            this.btConexaoSql.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btConexaoSql.ForeColor = System.Drawing.Color.Black;
            this.btConexaoSql.Image = ((System.Drawing.Image)(resources.GetObject("btConexaoSql.Image")));
            this.btConexaoSql.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btConexaoSql.Location = new System.Drawing.Point(16, 19);
            this.btConexaoSql.Name = "btConexaoSql";
            this.btConexaoSql.Size = new System.Drawing.Size(220, 23);
            this.btConexaoSql.TabIndex = 44;
            this.btConexaoSql.Text = "Configuração SQL Server";
            this.btConexaoSql.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btConexaoSql.UseVisualStyleBackColor = true;
            this.btConexaoSql.Click += new System.EventHandler(this.btConexaoSql_Click);
            // 
            // btConexaoOraculo
            // 
            this.btConexaoOraculo.Enabled = false;
            this.btConexaoOraculo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btConexaoOraculo.ForeColor = System.Drawing.Color.Black;
            this.btConexaoOraculo.Image = ((System.Drawing.Image)(resources.GetObject("btConexaoOraculo.Image")));
            this.btConexaoOraculo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btConexaoOraculo.Location = new System.Drawing.Point(16, 45);
            this.btConexaoOraculo.Name = "btConexaoOraculo";
            this.btConexaoOraculo.Size = new System.Drawing.Size(220, 23);
            this.btConexaoOraculo.TabIndex = 46;
            this.btConexaoOraculo.Text = "Configuração SQL Oráculo";
            this.btConexaoOraculo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btConexaoOraculo.UseVisualStyleBackColor = true;
            this.btConexaoOraculo.Click += new System.EventHandler(this.btConexaoOraculo_Click);
            // 
            // btMonRest
            // 
            this.btMonRest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btMonRest.ForeColor = System.Drawing.Color.Black;
            this.btMonRest.Image = ((System.Drawing.Image)(resources.GetObject("btMonRest.Image")));
            this.btMonRest.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btMonRest.Location = new System.Drawing.Point(16, 97);
            this.btMonRest.Name = "btMonRest";
            this.btMonRest.Size = new System.Drawing.Size(220, 23);
            this.btMonRest.TabIndex = 50;
            this.btMonRest.Text = "Monitoramento de Restaurações";
            this.btMonRest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btMonRest.UseVisualStyleBackColor = true;
            this.btMonRest.Click += new System.EventHandler(this.btMonRest_Click);
            // 
            // btRemoverLogs
            // 
            this.btRemoverLogs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btRemoverLogs.ForeColor = System.Drawing.Color.Black;
            this.btRemoverLogs.Image = ((System.Drawing.Image)(resources.GetObject("btRemoverLogs.Image")));
            this.btRemoverLogs.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btRemoverLogs.Location = new System.Drawing.Point(16, 71);
            this.btRemoverLogs.Name = "btRemoverLogs";
            this.btRemoverLogs.Size = new System.Drawing.Size(220, 23);
            this.btRemoverLogs.TabIndex = 47;
            this.btRemoverLogs.Text = "Remover Logs";
            this.btRemoverLogs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btRemoverLogs.UseVisualStyleBackColor = true;
            this.btRemoverLogs.Click += new System.EventHandler(this.btRemoverLogs_Click);
            // 
            // cbServidorBases
            // 
            this.cbServidorBases.Controls.Add(this.txtManterLog);
            this.cbServidorBases.Controls.Add(this.label33);
            this.cbServidorBases.Controls.Add(this.cbRemoveLog);
            this.cbServidorBases.Controls.Add(this.label20);
            this.cbServidorBases.Controls.Add(this.label5);
            this.cbServidorBases.Controls.Add(this.btBuscaCaminhoBases);
            this.cbServidorBases.Controls.Add(this.txtcaminhoBases);
            this.cbServidorBases.Controls.Add(this.btGravarConfBases);
            this.cbServidorBases.Controls.Add(this.txtIpServidor);
            this.cbServidorBases.Controls.Add(this.label14);
            this.cbServidorBases.Controls.Add(this.label9);
            this.cbServidorBases.Controls.Add(this.txtSenhaServidor);
            this.cbServidorBases.Controls.Add(this.txtUsuarioServidor);
            this.cbServidorBases.Controls.Add(this.label13);
            this.cbServidorBases.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbServidorBases.ForeColor = System.Drawing.Color.White;
            this.cbServidorBases.Location = new System.Drawing.Point(12, 20);
            this.cbServidorBases.Name = "cbServidorBases";
            this.cbServidorBases.Size = new System.Drawing.Size(508, 158);
            this.cbServidorBases.TabIndex = 53;
            this.cbServidorBases.TabStop = false;
            this.cbServidorBases.Text = "Config. Banco Bases: ";
            // 
            // txtManterLog
            // 
            this.txtManterLog.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtManterLog.Location = new System.Drawing.Point(344, 123);
            this.txtManterLog.Name = "txtManterLog";
            this.txtManterLog.Size = new System.Drawing.Size(75, 20);
            this.txtManterLog.TabIndex = 31;
            this.txtManterLog.Text = "0";
            // 
            // label33
            // 
            this.label33.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(258, 126);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(80, 13);
            this.label33.TabIndex = 30;
            this.label33.Text = "Manter (MB):";
            // 
            // cbRemoveLog
            // 
            this.cbRemoveLog.AutoSize = true;
            this.cbRemoveLog.Location = new System.Drawing.Point(111, 126);
            this.cbRemoveLog.Name = "cbRemoveLog";
            this.cbRemoveLog.Size = new System.Drawing.Size(15, 14);
            this.cbRemoveLog.TabIndex = 29;
            this.cbRemoveLog.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(8, 126);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(85, 13);
            this.label20.TabIndex = 28;
            this.label20.Text = "Remove Log?";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(8, 100);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(97, 13);
            this.label5.TabIndex = 27;
            this.label5.Text = "Diretório Bases:";
            // 
            // btBuscaCaminhoBases
            // 
            this.btBuscaCaminhoBases.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btBuscaCaminhoBases.Image = ((System.Drawing.Image)(resources.GetObject("btBuscaCaminhoBases.Image")));
            this.btBuscaCaminhoBases.Location = new System.Drawing.Point(477, 95);
            this.btBuscaCaminhoBases.Name = "btBuscaCaminhoBases";
            this.btBuscaCaminhoBases.Size = new System.Drawing.Size(24, 23);
            this.btBuscaCaminhoBases.TabIndex = 26;
            this.btBuscaCaminhoBases.UseVisualStyleBackColor = true;
            this.btBuscaCaminhoBases.Click += new System.EventHandler(this.BtBuscaCaminhoBases_Click);
            // 
            // txtcaminhoBases
            // 
            this.txtcaminhoBases.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtcaminhoBases.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtcaminhoBases.Location = new System.Drawing.Point(111, 97);
            this.txtcaminhoBases.Name = "txtcaminhoBases";
            this.txtcaminhoBases.Size = new System.Drawing.Size(362, 20);
            this.txtcaminhoBases.TabIndex = 20;
            // 
            // btGravarConfBases
            // 
            this.btGravarConfBases.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btGravarConfBases.Enabled = false;
            this.btGravarConfBases.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btGravarConfBases.ForeColor = System.Drawing.Color.Black;
            this.btGravarConfBases.Image = ((System.Drawing.Image)(resources.GetObject("btGravarConfBases.Image")));
            this.btGravarConfBases.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btGravarConfBases.Location = new System.Drawing.Point(427, 121);
            this.btGravarConfBases.Name = "btGravarConfBases";
            this.btGravarConfBases.Size = new System.Drawing.Size(75, 23);
            this.btGravarConfBases.TabIndex = 19;
            this.btGravarConfBases.Text = "Gravar";
            this.btGravarConfBases.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btGravarConfBases.UseVisualStyleBackColor = true;
            this.btGravarConfBases.Click += new System.EventHandler(this.btGravarConfBases_Click);
            // 
            // txtIpServidor
            // 
            this.txtIpServidor.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtIpServidor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIpServidor.Location = new System.Drawing.Point(111, 19);
            this.txtIpServidor.Name = "txtIpServidor";
            this.txtIpServidor.ReadOnly = true;
            this.txtIpServidor.Size = new System.Drawing.Size(389, 20);
            this.txtIpServidor.TabIndex = 4;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(8, 74);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 13);
            this.label14.TabIndex = 16;
            this.label14.Text = "Senha:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(8, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(74, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "IP Servidor:";
            // 
            // txtSenhaServidor
            // 
            this.txtSenhaServidor.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtSenhaServidor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSenhaServidor.Location = new System.Drawing.Point(111, 71);
            this.txtSenhaServidor.Name = "txtSenhaServidor";
            this.txtSenhaServidor.ReadOnly = true;
            this.txtSenhaServidor.Size = new System.Drawing.Size(389, 20);
            this.txtSenhaServidor.TabIndex = 17;
            this.txtSenhaServidor.UseSystemPasswordChar = true;
            // 
            // txtUsuarioServidor
            // 
            this.txtUsuarioServidor.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtUsuarioServidor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUsuarioServidor.Location = new System.Drawing.Point(111, 45);
            this.txtUsuarioServidor.Name = "txtUsuarioServidor";
            this.txtUsuarioServidor.ReadOnly = true;
            this.txtUsuarioServidor.Size = new System.Drawing.Size(389, 20);
            this.txtUsuarioServidor.TabIndex = 15;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(8, 48);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(54, 13);
            this.label13.TabIndex = 14;
            this.label13.Text = "Usuário:";
            // 
            // gbConfigAvaliacaoARs
            // 
            this.gbConfigAvaliacaoARs.Controls.Add(this.nudDiasAvaliacaoARs);
            this.gbConfigAvaliacaoARs.Controls.Add(this.btnGravarConfigAvaliacaoARs);
            this.gbConfigAvaliacaoARs.Controls.Add(this.label1);
            this.gbConfigAvaliacaoARs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbConfigAvaliacaoARs.ForeColor = System.Drawing.Color.White;
            this.gbConfigAvaliacaoARs.Location = new System.Drawing.Point(12, 269);
            this.gbConfigAvaliacaoARs.Name = "gbConfigAvaliacaoARs";
            this.gbConfigAvaliacaoARs.Size = new System.Drawing.Size(257, 75);
            this.gbConfigAvaliacaoARs.TabIndex = 55;
            this.gbConfigAvaliacaoARs.TabStop = false;
            this.gbConfigAvaliacaoARs.Text = "Avaliação de ARs: ";
            // 
            // nudDiasAvaliacaoARs
            // 
            this.nudDiasAvaliacaoARs.Location = new System.Drawing.Point(176, 18);
            this.nudDiasAvaliacaoARs.Maximum = new decimal(new int[] { 720, 0, 0, 0 });
            this.nudDiasAvaliacaoARs.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDiasAvaliacaoARs.Name = "nudDiasAvaliacaoARs";
            this.nudDiasAvaliacaoARs.Size = new System.Drawing.Size(60, 20);
            this.nudDiasAvaliacaoARs.TabIndex = 33;
            this.nudDiasAvaliacaoARs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudDiasAvaliacaoARs.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnGravarConfigAvaliacaoARs
            // 
            this.btnGravarConfigAvaliacaoARs.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnGravarConfigAvaliacaoARs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGravarConfigAvaliacaoARs.ForeColor = System.Drawing.Color.Black;
            this.btnGravarConfigAvaliacaoARs.Image = ((System.Drawing.Image)(resources.GetObject("btnGravarConfigAvaliacaoARs.Image")));
            this.btnGravarConfigAvaliacaoARs.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGravarConfigAvaliacaoARs.Location = new System.Drawing.Point(162, 44);
            this.btnGravarConfigAvaliacaoARs.Name = "btnGravarConfigAvaliacaoARs";
            this.btnGravarConfigAvaliacaoARs.Size = new System.Drawing.Size(75, 23);
            this.btnGravarConfigAvaliacaoARs.TabIndex = 32;
            this.btnGravarConfigAvaliacaoARs.Text = "Gravar";
            this.btnGravarConfigAvaliacaoARs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGravarConfigAvaliacaoARs.UseVisualStyleBackColor = true;
            this.btnGravarConfigAvaliacaoARs.Click += new System.EventHandler(this.BtnGravarConfigAvaliacaoARs_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(164, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Prazo avaliação ARs (dias):";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtVersaoMinimaObrigatoria);
            this.groupBox1.Controls.Add(this.btnGravaVersaoMinimaObrigatoria);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(12, 368);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(257, 72);
            this.groupBox1.TabIndex = 56;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Versão: ";
            // 
            // txtVersaoMinimaObrigatoria
            // 
            this.txtVersaoMinimaObrigatoria.Location = new System.Drawing.Point(176, 15);
            this.txtVersaoMinimaObrigatoria.Mask = "0.0.0.0";
            this.txtVersaoMinimaObrigatoria.Name = "txtVersaoMinimaObrigatoria";
            this.txtVersaoMinimaObrigatoria.Size = new System.Drawing.Size(61, 20);
            this.txtVersaoMinimaObrigatoria.TabIndex = 57;
            this.txtVersaoMinimaObrigatoria.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnGravaVersaoMinimaObrigatoria
            // 
            this.btnGravaVersaoMinimaObrigatoria.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnGravaVersaoMinimaObrigatoria.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGravaVersaoMinimaObrigatoria.ForeColor = System.Drawing.Color.Black;
            this.btnGravaVersaoMinimaObrigatoria.Image = ((System.Drawing.Image)(resources.GetObject("btnGravaVersaoMinimaObrigatoria.Image")));
            this.btnGravaVersaoMinimaObrigatoria.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGravaVersaoMinimaObrigatoria.Location = new System.Drawing.Point(162, 41);
            this.btnGravaVersaoMinimaObrigatoria.Name = "btnGravaVersaoMinimaObrigatoria";
            this.btnGravaVersaoMinimaObrigatoria.Size = new System.Drawing.Size(75, 23);
            this.btnGravaVersaoMinimaObrigatoria.TabIndex = 32;
            this.btnGravaVersaoMinimaObrigatoria.Text = "Gravar";
            this.btnGravaVersaoMinimaObrigatoria.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGravaVersaoMinimaObrigatoria.UseVisualStyleBackColor = true;
            this.btnGravaVersaoMinimaObrigatoria.Click += new System.EventHandler(this.BtnGravaVersaoMinimaObrigatoria_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Versão Mínima Obrigatória:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.nudDiasExclusaoGenericasSemProcessos);
            this.groupBox2.Controls.Add(this.btnGravaDiasExclusaoGenericas);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Location = new System.Drawing.Point(291, 203);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(257, 73);
            this.groupBox2.TabIndex = 56;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Bases Genéricas Sem Processos:";
            // 
            // nudDiasExclusaoGenericasSemProcessos
            // 
            this.nudDiasExclusaoGenericasSemProcessos.Location = new System.Drawing.Point(176, 18);
            this.nudDiasExclusaoGenericasSemProcessos.Maximum = new decimal(new int[] { 720, 0, 0, 0 });
            this.nudDiasExclusaoGenericasSemProcessos.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDiasExclusaoGenericasSemProcessos.Name = "nudDiasExclusaoGenericasSemProcessos";
            this.nudDiasExclusaoGenericasSemProcessos.Size = new System.Drawing.Size(60, 20);
            this.nudDiasExclusaoGenericasSemProcessos.TabIndex = 33;
            this.nudDiasExclusaoGenericasSemProcessos.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudDiasExclusaoGenericasSemProcessos.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnGravaDiasExclusaoGenericas
            // 
            this.btnGravaDiasExclusaoGenericas.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnGravaDiasExclusaoGenericas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGravaDiasExclusaoGenericas.ForeColor = System.Drawing.Color.Black;
            this.btnGravaDiasExclusaoGenericas.Image = ((System.Drawing.Image)(resources.GetObject("btnGravaDiasExclusaoGenericas.Image")));
            this.btnGravaDiasExclusaoGenericas.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGravaDiasExclusaoGenericas.Location = new System.Drawing.Point(162, 43);
            this.btnGravaDiasExclusaoGenericas.Name = "btnGravaDiasExclusaoGenericas";
            this.btnGravaDiasExclusaoGenericas.Size = new System.Drawing.Size(75, 23);
            this.btnGravaDiasExclusaoGenericas.TabIndex = 32;
            this.btnGravaDiasExclusaoGenericas.Text = "Gravar";
            this.btnGravaDiasExclusaoGenericas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGravaDiasExclusaoGenericas.UseVisualStyleBackColor = true;
            this.btnGravaDiasExclusaoGenericas.Click += new System.EventHandler(this.BtnGravaDiasExclusaoGenericas_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(158, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Excluir com mais de (dias):";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.CkbMovideskAtiva);
            this.groupBox3.Controls.Add(this.btnGravaMovidesk);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.ForeColor = System.Drawing.Color.White;
            this.groupBox3.Location = new System.Drawing.Point(12, 203);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(257, 50);
            this.groupBox3.TabIndex = 57;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Movidesk";
            // 
            // CkbMovideskAtiva
            // 
            this.CkbMovideskAtiva.AutoSize = true;
            this.CkbMovideskAtiva.Location = new System.Drawing.Point(7, 20);
            this.CkbMovideskAtiva.Name = "CkbMovideskAtiva";
            this.CkbMovideskAtiva.Size = new System.Drawing.Size(120, 17);
            this.CkbMovideskAtiva.TabIndex = 33;
            this.CkbMovideskAtiva.Text = "Integração Ativa";
            this.CkbMovideskAtiva.UseVisualStyleBackColor = true;
            // 
            // btnGravaMovidesk
            // 
            this.btnGravaMovidesk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnGravaMovidesk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGravaMovidesk.ForeColor = System.Drawing.Color.Black;
            this.btnGravaMovidesk.Image = ((System.Drawing.Image)(resources.GetObject("btnGravaMovidesk.Image")));
            this.btnGravaMovidesk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGravaMovidesk.Location = new System.Drawing.Point(165, 16);
            this.btnGravaMovidesk.Name = "btnGravaMovidesk";
            this.btnGravaMovidesk.Size = new System.Drawing.Size(75, 23);
            this.btnGravaMovidesk.TabIndex = 32;
            this.btnGravaMovidesk.Text = "Gravar";
            this.btnGravaMovidesk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGravaMovidesk.UseVisualStyleBackColor = true;
            this.btnGravaMovidesk.Click += new System.EventHandler(this.BtnGravaMovidesk_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(718, 448);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 23);
            this.btnOk.TabIndex = 58;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FormConfiguracoesGerais
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(823, 483);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbConfigAvaliacaoARs);
            this.Controls.Add(this.grpOutrasAcoes);
            this.Controls.Add(this.cbServidorBases);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormConfiguracoesGerais";
            this.Text = "FormConfiguracoesGerais";
            this.Load += new System.EventHandler(this.FormConfiguracoesGerais_Load);
            this.grpOutrasAcoes.ResumeLayout(false);
            this.cbServidorBases.ResumeLayout(false);
            this.cbServidorBases.PerformLayout();
            this.gbConfigAvaliacaoARs.ResumeLayout(false);
            this.gbConfigAvaliacaoARs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiasAvaliacaoARs)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiasExclusaoGenericasSemProcessos)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        private GroupBox grpOutrasAcoes;
        private Button BtnAtualizarSistema;
        private Button btConexaoSql;
        private Button btConexaoOraculo;
        private Button btMonRest;
        private Button btRemoverLogs;
        private GroupBox cbServidorBases;
        private TextBox txtManterLog;
        private Label label33;
        private CheckBox cbRemoveLog;
        private Label label20;
        private Label label5;
        private Button btBuscaCaminhoBases;
        public TextBox txtcaminhoBases;
        private Button btGravarConfBases;
        public TextBox txtIpServidor;
        private Label label14;
        private Label label9;
        public TextBox txtSenhaServidor;
        public TextBox txtUsuarioServidor;
        private Label label13;
        private FolderBrowserDialog fbdDbf;
        private GroupBox gbConfigAvaliacaoARs;
        private NumericUpDown nudDiasAvaliacaoARs;
        private Button btnGravarConfigAvaliacaoARs;
        private Label label1;
        private GroupBox groupBox1;
        private MaskedTextBox txtVersaoMinimaObrigatoria;
        private Button btnGravaVersaoMinimaObrigatoria;
        private Label label2;
        private GroupBox groupBox2;
        private NumericUpDown nudDiasExclusaoGenericasSemProcessos;
        private Button btnGravaDiasExclusaoGenericas;
        private Label label3;
        private GroupBox groupBox3;
        private CheckBox CkbMovideskAtiva;
        private Button btnGravaMovidesk;
        private Button btnOk;
    }
}
