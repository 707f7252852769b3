namespace ControlaBases.Views
{
    partial class FormResetBases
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listBases = new System.Windows.Forms.ListBox();
            this.btnNovaConexao = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnConectar = new System.Windows.Forms.Button();
            this.txtSenha = new System.Windows.Forms.TextBox();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.txtBancoDados = new System.Windows.Forms.TextBox();
            this.txtIpServidor = new System.Windows.Forms.TextBox();
            this.lblSenhaServidor = new System.Windows.Forms.Label();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.lblBancoDados = new System.Windows.Forms.Label();
            this.lblIpServidor = new System.Windows.Forms.Label();
            this.lblConexaoOutraBase = new System.Windows.Forms.Label();
            this.pnlOutrasBases = new System.Windows.Forms.Panel();
            this.pnlBasesDBControl = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFiltroBases = new System.Windows.Forms.TextBox();
            this.rdbBasesDbControl = new System.Windows.Forms.RadioButton();
            this.rdbOutrasBases = new System.Windows.Forms.RadioButton();
            this.pnlSelecaoBases = new System.Windows.Forms.Panel();
            this.pnlAcoes = new System.Windows.Forms.Panel();
            this.txtEmailTestemunha = new System.Windows.Forms.TextBox();
            this.chkEmailTestemunha = new System.Windows.Forms.CheckBox();
            this.chkComunicaOraculo = new System.Windows.Forms.CheckBox();
            this.chkBloqueiosAutomaticos = new System.Windows.Forms.CheckBox();
            this.chkAceiteDigital = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnExecutar = new System.Windows.Forms.Button();
            this.chkEmailSac = new System.Windows.Forms.CheckBox();
            this.chkIntegracoes = new System.Windows.Forms.CheckBox();
            this.chkEnviosAutomaticos = new System.Windows.Forms.CheckBox();
            this.chkBoletoInside = new System.Windows.Forms.CheckBox();
            this.chkTelefones = new System.Windows.Forms.CheckBox();
            this.txtCliEmailCobranca = new System.Windows.Forms.TextBox();
            this.chkCliEmailCobranca = new System.Windows.Forms.CheckBox();
            this.txtCliEmailNF = new System.Windows.Forms.TextBox();
            this.chkCliEmailNF = new System.Windows.Forms.CheckBox();
            this.txtCliEmail = new System.Windows.Forms.TextBox();
            this.chkCliEmail = new System.Windows.Forms.CheckBox();
            this.chkDiretoriosAditivos = new System.Windows.Forms.CheckBox();
            this.chkEnviosMailServer = new System.Windows.Forms.CheckBox();
            this.chkCompromissos = new System.Windows.Forms.CheckBox();
            this.txtDirArquivos = new System.Windows.Forms.TextBox();
            this.btnDirArquivos = new System.Windows.Forms.Button();
            this.chkDirArquivos = new System.Windows.Forms.CheckBox();
            this.txtDirRemBancaria = new System.Windows.Forms.TextBox();
            this.txtDirRetBancario = new System.Windows.Forms.TextBox();
            this.btnDirRemBancaria = new System.Windows.Forms.Button();
            this.txtDirRetBancarioSeg = new System.Windows.Forms.TextBox();
            this.chkDirRemBancaria = new System.Windows.Forms.CheckBox();
            this.txtDirModContrato = new System.Windows.Forms.TextBox();
            this.btnDirRetBancario = new System.Windows.Forms.Button();
            this.btnDirModContrato = new System.Windows.Forms.Button();
            this.chkDirModContratos = new System.Windows.Forms.CheckBox();
            this.chkDirRetBancario = new System.Windows.Forms.CheckBox();
            this.btnDirRetBancarioSeg = new System.Windows.Forms.Button();
            this.chkDirRetBancarioSeg = new System.Windows.Forms.CheckBox();
            this.chkMensagens = new System.Windows.Forms.CheckBox();
            this.txtDirGerContrato = new System.Windows.Forms.TextBox();
            this.chkDirXmlNfse = new System.Windows.Forms.CheckBox();
            this.btnDirGerContrato = new System.Windows.Forms.Button();
            this.chkLiberaAcessos = new System.Windows.Forms.CheckBox();
            this.chkDirGerContrato = new System.Windows.Forms.CheckBox();
            this.chkSpcSerasa = new System.Windows.Forms.CheckBox();
            this.chkInativarChatAvisos = new System.Windows.Forms.CheckBox();
            this.chkConexaoSigma = new System.Windows.Forms.CheckBox();
            this.txtDirXmlNfse = new System.Windows.Forms.TextBox();
            this.lbInverter = new System.Windows.Forms.LinkLabel();
            this.btnDirXmlNfse = new System.Windows.Forms.Button();
            this.chkFotosProdCli = new System.Windows.Forms.CheckBox();
            this.chkSenhasGerTec = new System.Windows.Forms.CheckBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlOutrasBases.SuspendLayout();
            this.pnlBasesDBControl.SuspendLayout();
            this.pnlSelecaoBases.SuspendLayout();
            this.pnlAcoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBases
            // 
            this.listBases.FormattingEnabled = true;
            this.listBases.Location = new System.Drawing.Point(6, 39);
            this.listBases.Name = "listBases";
            this.listBases.Size = new System.Drawing.Size(237, 121);
            this.listBases.TabIndex = 0;
            this.listBases.SelectedIndexChanged += new System.EventHandler(this.ListBases_SelectedIndexChanged);
            // 
            // btnNovaConexao
            // 
            this.btnNovaConexao.Location = new System.Drawing.Point(51, 138);
            this.btnNovaConexao.Name = "btnNovaConexao";
            this.btnNovaConexao.Size = new System.Drawing.Size(95, 23);
            this.btnNovaConexao.TabIndex = 36;
            this.btnNovaConexao.Text = "Nova Conexão";
            this.btnNovaConexao.UseVisualStyleBackColor = true;
            this.btnNovaConexao.Click += new System.EventHandler(this.BtnNovaConexao_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(217, 97);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 37;
            // 
            // btnConectar
            // 
            this.btnConectar.Location = new System.Drawing.Point(170, 138);
            this.btnConectar.Name = "btnConectar";
            this.btnConectar.Size = new System.Drawing.Size(75, 23);
            this.btnConectar.TabIndex = 35;
            this.btnConectar.Text = "Conectar";
            this.btnConectar.UseVisualStyleBackColor = true;
            this.btnConectar.Click += new System.EventHandler(this.BtnConectar_Click);
            // 
            // txtSenha
            // 
            this.txtSenha.Location = new System.Drawing.Point(51, 112);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.Size = new System.Drawing.Size(194, 20);
            this.txtSenha.TabIndex = 34;
            this.txtSenha.UseSystemPasswordChar = true;
            // 
            // txtUsuario
            // 
            this.txtUsuario.Location = new System.Drawing.Point(51, 86);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(194, 20);
            this.txtUsuario.TabIndex = 33;
            this.txtUsuario.Text = "sa";
            // 
            // txtBancoDados
            // 
            this.txtBancoDados.Location = new System.Drawing.Point(51, 60);
            this.txtBancoDados.Name = "txtBancoDados";
            this.txtBancoDados.Size = new System.Drawing.Size(194, 20);
            this.txtBancoDados.TabIndex = 32;
            // 
            // txtIpServidor
            // 
            this.txtIpServidor.Location = new System.Drawing.Point(51, 33);
            this.txtIpServidor.Name = "txtIpServidor";
            this.txtIpServidor.Size = new System.Drawing.Size(194, 20);
            this.txtIpServidor.TabIndex = 31;
            this.txtIpServidor.Text = "192.168.0.19\\SQL2019";
            // 
            // lblSenhaServidor
            // 
            this.lblSenhaServidor.AutoSize = true;
            this.lblSenhaServidor.ForeColor = System.Drawing.Color.White;
            this.lblSenhaServidor.Location = new System.Drawing.Point(3, 115);
            this.lblSenhaServidor.Name = "lblSenhaServidor";
            this.lblSenhaServidor.Size = new System.Drawing.Size(41, 13);
            this.lblSenhaServidor.TabIndex = 30;
            this.lblSenhaServidor.Text = "Senha:";
            // 
            // lblUsuario
            // 
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.ForeColor = System.Drawing.Color.White;
            this.lblUsuario.Location = new System.Drawing.Point(2, 89);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(46, 13);
            this.lblUsuario.TabIndex = 29;
            this.lblUsuario.Text = "Usuário:";
            // 
            // lblBancoDados
            // 
            this.lblBancoDados.AutoSize = true;
            this.lblBancoDados.ForeColor = System.Drawing.Color.White;
            this.lblBancoDados.Location = new System.Drawing.Point(2, 63);
            this.lblBancoDados.Name = "lblBancoDados";
            this.lblBancoDados.Size = new System.Drawing.Size(25, 13);
            this.lblBancoDados.TabIndex = 28;
            this.lblBancoDados.Text = "BD:";
            // 
            // lblIpServidor
            // 
            this.lblIpServidor.AutoSize = true;
            this.lblIpServidor.ForeColor = System.Drawing.Color.White;
            this.lblIpServidor.Location = new System.Drawing.Point(2, 36);
            this.lblIpServidor.Name = "lblIpServidor";
            this.lblIpServidor.Size = new System.Drawing.Size(49, 13);
            this.lblIpServidor.TabIndex = 27;
            this.lblIpServidor.Text = "Servidor:";
            // 
            // lblConexaoOutraBase
            // 
            this.lblConexaoOutraBase.AutoSize = true;
            this.lblConexaoOutraBase.ForeColor = System.Drawing.Color.White;
            this.lblConexaoOutraBase.Location = new System.Drawing.Point(3, 11);
            this.lblConexaoOutraBase.Name = "lblConexaoOutraBase";
            this.lblConexaoOutraBase.Size = new System.Drawing.Size(155, 13);
            this.lblConexaoOutraBase.TabIndex = 26;
            this.lblConexaoOutraBase.Text = "Conexão Sql Server (Fechada):";
            // 
            // pnlOutrasBases
            // 
            this.pnlOutrasBases.Controls.Add(this.txtBancoDados);
            this.pnlOutrasBases.Controls.Add(this.btnNovaConexao);
            this.pnlOutrasBases.Controls.Add(this.lblConexaoOutraBase);
            this.pnlOutrasBases.Controls.Add(this.label1);
            this.pnlOutrasBases.Controls.Add(this.lblIpServidor);
            this.pnlOutrasBases.Controls.Add(this.btnConectar);
            this.pnlOutrasBases.Controls.Add(this.lblBancoDados);
            this.pnlOutrasBases.Controls.Add(this.txtSenha);
            this.pnlOutrasBases.Controls.Add(this.lblUsuario);
            this.pnlOutrasBases.Controls.Add(this.txtUsuario);
            this.pnlOutrasBases.Controls.Add(this.lblSenhaServidor);
            this.pnlOutrasBases.Controls.Add(this.txtIpServidor);
            this.pnlOutrasBases.Location = new System.Drawing.Point(272, 26);
            this.pnlOutrasBases.Name = "pnlOutrasBases";
            this.pnlOutrasBases.Size = new System.Drawing.Size(251, 165);
            this.pnlOutrasBases.TabIndex = 38;
            // 
            // pnlBasesDBControl
            // 
            this.pnlBasesDBControl.Controls.Add(this.label2);
            this.pnlBasesDBControl.Controls.Add(this.txtFiltroBases);
            this.pnlBasesDBControl.Controls.Add(this.listBases);
            this.pnlBasesDBControl.Location = new System.Drawing.Point(11, 26);
            this.pnlBasesDBControl.Name = "pnlBasesDBControl";
            this.pnlBasesDBControl.Size = new System.Drawing.Size(254, 165);
            this.pnlBasesDBControl.TabIndex = 39;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(3, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 38;
            this.label2.Text = "Filtro:";
            // 
            // txtFiltroBases
            // 
            this.txtFiltroBases.Location = new System.Drawing.Point(35, 11);
            this.txtFiltroBases.Name = "txtFiltroBases";
            this.txtFiltroBases.Size = new System.Drawing.Size(208, 20);
            this.txtFiltroBases.TabIndex = 43;
            this.txtFiltroBases.TextChanged += new System.EventHandler(this.TxtFiltroBases_TextChanged);
            // 
            // rdbBasesDbControl
            // 
            this.rdbBasesDbControl.AutoSize = true;
            this.rdbBasesDbControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbBasesDbControl.ForeColor = System.Drawing.Color.White;
            this.rdbBasesDbControl.Location = new System.Drawing.Point(16, 8);
            this.rdbBasesDbControl.Name = "rdbBasesDbControl";
            this.rdbBasesDbControl.Size = new System.Drawing.Size(200, 17);
            this.rdbBasesDbControl.TabIndex = 40;
            this.rdbBasesDbControl.TabStop = true;
            this.rdbBasesDbControl.Text = "Bases Service DbControl (18): ";
            this.rdbBasesDbControl.UseVisualStyleBackColor = true;
            this.rdbBasesDbControl.CheckedChanged += new System.EventHandler(this.RdbBasesDbControl_CheckedChanged);
            // 
            // rdbOutrasBases
            // 
            this.rdbOutrasBases.AutoSize = true;
            this.rdbOutrasBases.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbOutrasBases.ForeColor = System.Drawing.Color.White;
            this.rdbOutrasBases.Location = new System.Drawing.Point(275, 8);
            this.rdbOutrasBases.Name = "rdbOutrasBases";
            this.rdbOutrasBases.Size = new System.Drawing.Size(100, 17);
            this.rdbOutrasBases.TabIndex = 41;
            this.rdbOutrasBases.TabStop = true;
            this.rdbOutrasBases.Text = "Outras Bases";
            this.rdbOutrasBases.UseVisualStyleBackColor = true;
            this.rdbOutrasBases.CheckedChanged += new System.EventHandler(this.RdbOutrasBases_CheckedChanged);
            // 
            // pnlSelecaoBases
            // 
            this.pnlSelecaoBases.Controls.Add(this.rdbBasesDbControl);
            this.pnlSelecaoBases.Controls.Add(this.rdbOutrasBases);
            this.pnlSelecaoBases.Controls.Add(this.pnlOutrasBases);
            this.pnlSelecaoBases.Controls.Add(this.pnlBasesDBControl);
            this.pnlSelecaoBases.Location = new System.Drawing.Point(8, 1);
            this.pnlSelecaoBases.Name = "pnlSelecaoBases";
            this.pnlSelecaoBases.Size = new System.Drawing.Size(534, 195);
            this.pnlSelecaoBases.TabIndex = 42;
            // 
            // pnlAcoes
            // 
            this.pnlAcoes.Controls.Add(this.txtEmailTestemunha);
            this.pnlAcoes.Controls.Add(this.chkEmailTestemunha);
            this.pnlAcoes.Controls.Add(this.chkComunicaOraculo);
            this.pnlAcoes.Controls.Add(this.chkBloqueiosAutomaticos);
            this.pnlAcoes.Controls.Add(this.chkAceiteDigital);
            this.pnlAcoes.Controls.Add(this.label3);
            this.pnlAcoes.Controls.Add(this.btnCancelar);
            this.pnlAcoes.Controls.Add(this.btnExecutar);
            this.pnlAcoes.Controls.Add(this.chkEmailSac);
            this.pnlAcoes.Controls.Add(this.chkIntegracoes);
            this.pnlAcoes.Controls.Add(this.chkEnviosAutomaticos);
            this.pnlAcoes.Controls.Add(this.chkBoletoInside);
            this.pnlAcoes.Controls.Add(this.chkTelefones);
            this.pnlAcoes.Controls.Add(this.txtCliEmailCobranca);
            this.pnlAcoes.Controls.Add(this.chkCliEmailCobranca);
            this.pnlAcoes.Controls.Add(this.txtCliEmailNF);
            this.pnlAcoes.Controls.Add(this.chkCliEmailNF);
            this.pnlAcoes.Controls.Add(this.txtCliEmail);
            this.pnlAcoes.Controls.Add(this.chkCliEmail);
            this.pnlAcoes.Controls.Add(this.chkDiretoriosAditivos);
            this.pnlAcoes.Controls.Add(this.chkEnviosMailServer);
            this.pnlAcoes.Controls.Add(this.chkCompromissos);
            this.pnlAcoes.Controls.Add(this.txtDirArquivos);
            this.pnlAcoes.Controls.Add(this.btnDirArquivos);
            this.pnlAcoes.Controls.Add(this.chkDirArquivos);
            this.pnlAcoes.Controls.Add(this.txtDirRemBancaria);
            this.pnlAcoes.Controls.Add(this.txtDirRetBancario);
            this.pnlAcoes.Controls.Add(this.btnDirRemBancaria);
            this.pnlAcoes.Controls.Add(this.txtDirRetBancarioSeg);
            this.pnlAcoes.Controls.Add(this.chkDirRemBancaria);
            this.pnlAcoes.Controls.Add(this.txtDirModContrato);
            this.pnlAcoes.Controls.Add(this.btnDirRetBancario);
            this.pnlAcoes.Controls.Add(this.btnDirModContrato);
            this.pnlAcoes.Controls.Add(this.chkDirModContratos);
            this.pnlAcoes.Controls.Add(this.chkDirRetBancario);
            this.pnlAcoes.Controls.Add(this.btnDirRetBancarioSeg);
            this.pnlAcoes.Controls.Add(this.chkDirRetBancarioSeg);
            this.pnlAcoes.Controls.Add(this.chkMensagens);
            this.pnlAcoes.Controls.Add(this.txtDirGerContrato);
            this.pnlAcoes.Controls.Add(this.chkDirXmlNfse);
            this.pnlAcoes.Controls.Add(this.btnDirGerContrato);
            this.pnlAcoes.Controls.Add(this.chkLiberaAcessos);
            this.pnlAcoes.Controls.Add(this.chkDirGerContrato);
            this.pnlAcoes.Controls.Add(this.chkSpcSerasa);
            this.pnlAcoes.Controls.Add(this.chkInativarChatAvisos);
            this.pnlAcoes.Controls.Add(this.chkConexaoSigma);
            this.pnlAcoes.Controls.Add(this.txtDirXmlNfse);
            this.pnlAcoes.Controls.Add(this.lbInverter);
            this.pnlAcoes.Controls.Add(this.btnDirXmlNfse);
            this.pnlAcoes.Controls.Add(this.chkFotosProdCli);
            this.pnlAcoes.Controls.Add(this.chkSenhasGerTec);
            this.pnlAcoes.ForeColor = System.Drawing.Color.White;
            this.pnlAcoes.Location = new System.Drawing.Point(8, 200);
            this.pnlAcoes.Name = "pnlAcoes";
            this.pnlAcoes.Size = new System.Drawing.Size(534, 437);
            this.pnlAcoes.TabIndex = 43;
            // 
            // txtEmailTestemunha
            // 
            this.txtEmailTestemunha.Location = new System.Drawing.Point(277, 190);
            this.txtEmailTestemunha.Name = "txtEmailTestemunha";
            this.txtEmailTestemunha.ReadOnly = true;
            this.txtEmailTestemunha.Size = new System.Drawing.Size(241, 20);
            this.txtEmailTestemunha.TabIndex = 100;
            // 
            // chkEmailTestemunha
            // 
            this.chkEmailTestemunha.AutoSize = true;
            this.chkEmailTestemunha.ForeColor = System.Drawing.Color.White;
            this.chkEmailTestemunha.Location = new System.Drawing.Point(277, 170);
            this.chkEmailTestemunha.Name = "chkEmailTestemunha";
            this.chkEmailTestemunha.Size = new System.Drawing.Size(187, 17);
            this.chkEmailTestemunha.TabIndex = 99;
            this.chkEmailTestemunha.Text = "Email Testemunha (Aceite Digital):";
            this.chkEmailTestemunha.UseVisualStyleBackColor = true;
            // 
            // chkComunicaOraculo
            // 
            this.chkComunicaOraculo.AutoSize = true;
            this.chkComunicaOraculo.ForeColor = System.Drawing.Color.White;
            this.chkComunicaOraculo.Location = new System.Drawing.Point(147, 185);
            this.chkComunicaOraculo.Name = "chkComunicaOraculo";
            this.chkComunicaOraculo.Size = new System.Drawing.Size(131, 17);
            this.chkComunicaOraculo.TabIndex = 98;
            this.chkComunicaOraculo.Text = "Comunicação Oráculo";
            this.chkComunicaOraculo.UseVisualStyleBackColor = true;
            // 
            // chkBloqueiosAutomaticos
            // 
            this.chkBloqueiosAutomaticos.AutoSize = true;
            this.chkBloqueiosAutomaticos.ForeColor = System.Drawing.Color.White;
            this.chkBloqueiosAutomaticos.Location = new System.Drawing.Point(17, 164);
            this.chkBloqueiosAutomaticos.Name = "chkBloqueiosAutomaticos";
            this.chkBloqueiosAutomaticos.Size = new System.Drawing.Size(123, 17);
            this.chkBloqueiosAutomaticos.TabIndex = 97;
            this.chkBloqueiosAutomaticos.Text = "Bloqueio Automático";
            this.chkBloqueiosAutomaticos.UseVisualStyleBackColor = true;
            // 
            // chkAceiteDigital
            // 
            this.chkAceiteDigital.AutoSize = true;
            this.chkAceiteDigital.ForeColor = System.Drawing.Color.White;
            this.chkAceiteDigital.Location = new System.Drawing.Point(147, 164);
            this.chkAceiteDigital.Name = "chkAceiteDigital";
            this.chkAceiteDigital.Size = new System.Drawing.Size(88, 17);
            this.chkAceiteDigital.TabIndex = 96;
            this.chkAceiteDigital.Text = "Aceite Digital";
            this.chkAceiteDigital.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(14, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 44;
            this.label3.Text = "Ações:";
            // 
            // btnCancelar
            // 
            this.btnCancelar.ForeColor = System.Drawing.Color.Black;
            this.btnCancelar.Location = new System.Drawing.Point(358, 404);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 23);
            this.btnCancelar.TabIndex = 95;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.BtnCancelar_Click);
            // 
            // btnExecutar
            // 
            this.btnExecutar.ForeColor = System.Drawing.Color.Black;
            this.btnExecutar.Location = new System.Drawing.Point(443, 404);
            this.btnExecutar.Name = "btnExecutar";
            this.btnExecutar.Size = new System.Drawing.Size(75, 23);
            this.btnExecutar.TabIndex = 94;
            this.btnExecutar.Text = "Executar";
            this.btnExecutar.UseVisualStyleBackColor = true;
            this.btnExecutar.Click += new System.EventHandler(this.BtnExecutar_Click);
            // 
            // chkEmailSac
            // 
            this.chkEmailSac.AutoSize = true;
            this.chkEmailSac.ForeColor = System.Drawing.Color.White;
            this.chkEmailSac.Location = new System.Drawing.Point(147, 145);
            this.chkEmailSac.Name = "chkEmailSac";
            this.chkEmailSac.Size = new System.Drawing.Size(75, 17);
            this.chkEmailSac.TabIndex = 93;
            this.chkEmailSac.Text = "Email SAC";
            this.chkEmailSac.UseVisualStyleBackColor = true;
            // 
            // chkIntegracoes
            // 
            this.chkIntegracoes.AutoSize = true;
            this.chkIntegracoes.ForeColor = System.Drawing.Color.White;
            this.chkIntegracoes.Location = new System.Drawing.Point(147, 126);
            this.chkIntegracoes.Name = "chkIntegracoes";
            this.chkIntegracoes.Size = new System.Drawing.Size(82, 17);
            this.chkIntegracoes.TabIndex = 86;
            this.chkIntegracoes.Text = "Integrações";
            this.toolTip1.SetToolTip(this.chkIntegracoes, "Remove Integrações: Rastreamento e Seguradora");
            this.chkIntegracoes.UseVisualStyleBackColor = true;
            // 
            // chkEnviosAutomaticos
            // 
            this.chkEnviosAutomaticos.AutoSize = true;
            this.chkEnviosAutomaticos.ForeColor = System.Drawing.Color.White;
            this.chkEnviosAutomaticos.Location = new System.Drawing.Point(17, 145);
            this.chkEnviosAutomaticos.Name = "chkEnviosAutomaticos";
            this.chkEnviosAutomaticos.Size = new System.Drawing.Size(119, 17);
            this.chkEnviosAutomaticos.TabIndex = 79;
            this.chkEnviosAutomaticos.Text = "Envios Automáticos";
            this.chkEnviosAutomaticos.UseVisualStyleBackColor = true;
            // 
            // chkBoletoInside
            // 
            this.chkBoletoInside.AutoSize = true;
            this.chkBoletoInside.ForeColor = System.Drawing.Color.White;
            this.chkBoletoInside.Location = new System.Drawing.Point(147, 107);
            this.chkBoletoInside.Name = "chkBoletoInside";
            this.chkBoletoInside.Size = new System.Drawing.Size(109, 17);
            this.chkBoletoInside.TabIndex = 85;
            this.chkBoletoInside.Text = "Bol. Cartão Inside";
            this.chkBoletoInside.UseVisualStyleBackColor = true;
            // 
            // chkTelefones
            // 
            this.chkTelefones.AutoSize = true;
            this.chkTelefones.ForeColor = System.Drawing.Color.White;
            this.chkTelefones.Location = new System.Drawing.Point(147, 88);
            this.chkTelefones.Name = "chkTelefones";
            this.chkTelefones.Size = new System.Drawing.Size(73, 17);
            this.chkTelefones.TabIndex = 84;
            this.chkTelefones.Text = "Telefones";
            this.chkTelefones.UseVisualStyleBackColor = true;
            // 
            // txtCliEmailCobranca
            // 
            this.txtCliEmailCobranca.Location = new System.Drawing.Point(277, 143);
            this.txtCliEmailCobranca.Name = "txtCliEmailCobranca";
            this.txtCliEmailCobranca.ReadOnly = true;
            this.txtCliEmailCobranca.Size = new System.Drawing.Size(241, 20);
            this.txtCliEmailCobranca.TabIndex = 92;
            // 
            // chkCliEmailCobranca
            // 
            this.chkCliEmailCobranca.AutoSize = true;
            this.chkCliEmailCobranca.ForeColor = System.Drawing.Color.White;
            this.chkCliEmailCobranca.Location = new System.Drawing.Point(277, 123);
            this.chkCliEmailCobranca.Name = "chkCliEmailCobranca";
            this.chkCliEmailCobranca.Size = new System.Drawing.Size(149, 17);
            this.chkCliEmailCobranca.TabIndex = 91;
            this.chkCliEmailCobranca.Text = "Email Cobrança (Clientes):";
            this.chkCliEmailCobranca.UseVisualStyleBackColor = true;
            // 
            // txtCliEmailNF
            // 
            this.txtCliEmailNF.Location = new System.Drawing.Point(277, 97);
            this.txtCliEmailNF.Name = "txtCliEmailNF";
            this.txtCliEmailNF.ReadOnly = true;
            this.txtCliEmailNF.Size = new System.Drawing.Size(241, 20);
            this.txtCliEmailNF.TabIndex = 90;
            // 
            // chkCliEmailNF
            // 
            this.chkCliEmailNF.AutoSize = true;
            this.chkCliEmailNF.ForeColor = System.Drawing.Color.White;
            this.chkCliEmailNF.Location = new System.Drawing.Point(277, 77);
            this.chkCliEmailNF.Name = "chkCliEmailNF";
            this.chkCliEmailNF.Size = new System.Drawing.Size(156, 17);
            this.chkCliEmailNF.TabIndex = 89;
            this.chkCliEmailNF.Text = "Email Nota Fiscal (Clientes):";
            this.chkCliEmailNF.UseVisualStyleBackColor = true;
            // 
            // txtCliEmail
            // 
            this.txtCliEmail.Location = new System.Drawing.Point(277, 51);
            this.txtCliEmail.Name = "txtCliEmail";
            this.txtCliEmail.ReadOnly = true;
            this.txtCliEmail.Size = new System.Drawing.Size(241, 20);
            this.txtCliEmail.TabIndex = 88;
            // 
            // chkCliEmail
            // 
            this.chkCliEmail.AutoSize = true;
            this.chkCliEmail.ForeColor = System.Drawing.Color.White;
            this.chkCliEmail.Location = new System.Drawing.Point(277, 31);
            this.chkCliEmail.Name = "chkCliEmail";
            this.chkCliEmail.Size = new System.Drawing.Size(250, 17);
            this.chkCliEmail.TabIndex = 87;
            this.chkCliEmail.Text = "Email (Clientes/Empresas/Contatos/Prospects):";
            this.chkCliEmail.UseVisualStyleBackColor = true;
            // 
            // chkDiretoriosAditivos
            // 
            this.chkDiretoriosAditivos.AutoSize = true;
            this.chkDiretoriosAditivos.ForeColor = System.Drawing.Color.White;
            this.chkDiretoriosAditivos.Location = new System.Drawing.Point(147, 69);
            this.chkDiretoriosAditivos.Name = "chkDiretoriosAditivos";
            this.chkDiretoriosAditivos.Size = new System.Drawing.Size(110, 17);
            this.chkDiretoriosAditivos.TabIndex = 83;
            this.chkDiretoriosAditivos.Text = "Diretórios Aditivos";
            this.chkDiretoriosAditivos.UseVisualStyleBackColor = true;
            // 
            // chkEnviosMailServer
            // 
            this.chkEnviosMailServer.AutoSize = true;
            this.chkEnviosMailServer.ForeColor = System.Drawing.Color.White;
            this.chkEnviosMailServer.Location = new System.Drawing.Point(147, 50);
            this.chkEnviosMailServer.Name = "chkEnviosMailServer";
            this.chkEnviosMailServer.Size = new System.Drawing.Size(76, 17);
            this.chkEnviosMailServer.TabIndex = 82;
            this.chkEnviosMailServer.Text = "MailServer";
            this.chkEnviosMailServer.UseVisualStyleBackColor = true;
            // 
            // chkCompromissos
            // 
            this.chkCompromissos.AutoSize = true;
            this.chkCompromissos.ForeColor = System.Drawing.Color.White;
            this.chkCompromissos.Location = new System.Drawing.Point(147, 31);
            this.chkCompromissos.Name = "chkCompromissos";
            this.chkCompromissos.Size = new System.Drawing.Size(93, 17);
            this.chkCompromissos.TabIndex = 81;
            this.chkCompromissos.Text = "Compromissos";
            this.chkCompromissos.UseVisualStyleBackColor = true;
            // 
            // txtDirArquivos
            // 
            this.txtDirArquivos.Location = new System.Drawing.Point(183, 348);
            this.txtDirArquivos.Name = "txtDirArquivos";
            this.txtDirArquivos.ReadOnly = true;
            this.txtDirArquivos.Size = new System.Drawing.Size(304, 20);
            this.txtDirArquivos.TabIndex = 73;
            // 
            // btnDirArquivos
            // 
            this.btnDirArquivos.ForeColor = System.Drawing.Color.Black;
            this.btnDirArquivos.Location = new System.Drawing.Point(493, 348);
            this.btnDirArquivos.Name = "btnDirArquivos";
            this.btnDirArquivos.Size = new System.Drawing.Size(25, 20);
            this.btnDirArquivos.TabIndex = 75;
            this.btnDirArquivos.Text = "...";
            this.btnDirArquivos.UseVisualStyleBackColor = true;
            this.btnDirArquivos.Click += new System.EventHandler(this.BtnDirArquivos_Click);
            // 
            // chkDirArquivos
            // 
            this.chkDirArquivos.AutoSize = true;
            this.chkDirArquivos.ForeColor = System.Drawing.Color.White;
            this.chkDirArquivos.Location = new System.Drawing.Point(17, 350);
            this.chkDirArquivos.Name = "chkDirArquivos";
            this.chkDirArquivos.Size = new System.Drawing.Size(127, 17);
            this.chkDirArquivos.TabIndex = 72;
            this.chkDirArquivos.Text = "Diretório de Arquivos:";
            this.chkDirArquivos.UseVisualStyleBackColor = true;
            // 
            // txtDirRemBancaria
            // 
            this.txtDirRemBancaria.Location = new System.Drawing.Point(183, 219);
            this.txtDirRemBancaria.Name = "txtDirRemBancaria";
            this.txtDirRemBancaria.ReadOnly = true;
            this.txtDirRemBancaria.Size = new System.Drawing.Size(304, 20);
            this.txtDirRemBancaria.TabIndex = 62;
            // 
            // txtDirRetBancario
            // 
            this.txtDirRetBancario.Location = new System.Drawing.Point(183, 245);
            this.txtDirRetBancario.Name = "txtDirRetBancario";
            this.txtDirRetBancario.ReadOnly = true;
            this.txtDirRetBancario.Size = new System.Drawing.Size(304, 20);
            this.txtDirRetBancario.TabIndex = 65;
            // 
            // btnDirRemBancaria
            // 
            this.btnDirRemBancaria.ForeColor = System.Drawing.Color.Black;
            this.btnDirRemBancaria.Location = new System.Drawing.Point(493, 219);
            this.btnDirRemBancaria.Name = "btnDirRemBancaria";
            this.btnDirRemBancaria.Size = new System.Drawing.Size(25, 20);
            this.btnDirRemBancaria.TabIndex = 63;
            this.btnDirRemBancaria.Text = "...";
            this.btnDirRemBancaria.UseVisualStyleBackColor = true;
            this.btnDirRemBancaria.Click += new System.EventHandler(this.BtnDirRemBancaria_Click);
            // 
            // txtDirRetBancarioSeg
            // 
            this.txtDirRetBancarioSeg.Location = new System.Drawing.Point(183, 270);
            this.txtDirRetBancarioSeg.Name = "txtDirRetBancarioSeg";
            this.txtDirRetBancarioSeg.ReadOnly = true;
            this.txtDirRetBancarioSeg.Size = new System.Drawing.Size(304, 20);
            this.txtDirRetBancarioSeg.TabIndex = 68;
            // 
            // chkDirRemBancaria
            // 
            this.chkDirRemBancaria.AutoSize = true;
            this.chkDirRemBancaria.ForeColor = System.Drawing.Color.White;
            this.chkDirRemBancaria.Location = new System.Drawing.Point(17, 222);
            this.chkDirRemBancaria.Name = "chkDirRemBancaria";
            this.chkDirRemBancaria.Size = new System.Drawing.Size(160, 17);
            this.chkDirRemBancaria.TabIndex = 61;
            this.chkDirRemBancaria.Text = "Diretório Remessa Bancária:";
            this.chkDirRemBancaria.UseVisualStyleBackColor = true;
            // 
            // txtDirModContrato
            // 
            this.txtDirModContrato.Location = new System.Drawing.Point(183, 296);
            this.txtDirModContrato.Name = "txtDirModContrato";
            this.txtDirModContrato.ReadOnly = true;
            this.txtDirModContrato.Size = new System.Drawing.Size(304, 20);
            this.txtDirModContrato.TabIndex = 53;
            // 
            // btnDirRetBancario
            // 
            this.btnDirRetBancario.ForeColor = System.Drawing.Color.Black;
            this.btnDirRetBancario.Location = new System.Drawing.Point(493, 244);
            this.btnDirRetBancario.Name = "btnDirRetBancario";
            this.btnDirRetBancario.Size = new System.Drawing.Size(25, 20);
            this.btnDirRetBancario.TabIndex = 66;
            this.btnDirRetBancario.Text = "...";
            this.btnDirRetBancario.UseVisualStyleBackColor = true;
            this.btnDirRetBancario.Click += new System.EventHandler(this.BtnDirRetBancario_Click);
            // 
            // btnDirModContrato
            // 
            this.btnDirModContrato.ForeColor = System.Drawing.Color.Black;
            this.btnDirModContrato.Location = new System.Drawing.Point(493, 296);
            this.btnDirModContrato.Name = "btnDirModContrato";
            this.btnDirModContrato.Size = new System.Drawing.Size(25, 20);
            this.btnDirModContrato.TabIndex = 54;
            this.btnDirModContrato.Text = "...";
            this.btnDirModContrato.UseVisualStyleBackColor = true;
            this.btnDirModContrato.Click += new System.EventHandler(this.BtnDirModContrato_Click);
            // 
            // chkDirModContratos
            // 
            this.chkDirModContratos.AutoSize = true;
            this.chkDirModContratos.ForeColor = System.Drawing.Color.White;
            this.chkDirModContratos.Location = new System.Drawing.Point(17, 298);
            this.chkDirModContratos.Name = "chkDirModContratos";
            this.chkDirModContratos.Size = new System.Drawing.Size(154, 17);
            this.chkDirModContratos.TabIndex = 52;
            this.chkDirModContratos.Text = "Diretório Modelos Contrato:";
            this.chkDirModContratos.UseVisualStyleBackColor = true;
            // 
            // chkDirRetBancario
            // 
            this.chkDirRetBancario.AutoSize = true;
            this.chkDirRetBancario.ForeColor = System.Drawing.Color.White;
            this.chkDirRetBancario.Location = new System.Drawing.Point(17, 247);
            this.chkDirRetBancario.Name = "chkDirRetBancario";
            this.chkDirRetBancario.Size = new System.Drawing.Size(154, 17);
            this.chkDirRetBancario.TabIndex = 64;
            this.chkDirRetBancario.Text = "Diretório Retorno Bancário:";
            this.chkDirRetBancario.UseVisualStyleBackColor = true;
            // 
            // btnDirRetBancarioSeg
            // 
            this.btnDirRetBancarioSeg.ForeColor = System.Drawing.Color.Black;
            this.btnDirRetBancarioSeg.Location = new System.Drawing.Point(493, 270);
            this.btnDirRetBancarioSeg.Name = "btnDirRetBancarioSeg";
            this.btnDirRetBancarioSeg.Size = new System.Drawing.Size(25, 20);
            this.btnDirRetBancarioSeg.TabIndex = 69;
            this.btnDirRetBancarioSeg.Text = "...";
            this.btnDirRetBancarioSeg.UseVisualStyleBackColor = true;
            this.btnDirRetBancarioSeg.Click += new System.EventHandler(this.BtnDirRetBancarioSeg_Click);
            // 
            // chkDirRetBancarioSeg
            // 
            this.chkDirRetBancarioSeg.AutoSize = true;
            this.chkDirRetBancarioSeg.ForeColor = System.Drawing.Color.White;
            this.chkDirRetBancarioSeg.Location = new System.Drawing.Point(17, 272);
            this.chkDirRetBancarioSeg.Name = "chkDirRetBancarioSeg";
            this.chkDirRetBancarioSeg.Size = new System.Drawing.Size(164, 17);
            this.chkDirRetBancarioSeg.TabIndex = 67;
            this.chkDirRetBancarioSeg.Text = "Diretório Retorno Segurança:";
            this.chkDirRetBancarioSeg.UseVisualStyleBackColor = true;
            // 
            // chkMensagens
            // 
            this.chkMensagens.AutoSize = true;
            this.chkMensagens.ForeColor = System.Drawing.Color.White;
            this.chkMensagens.Location = new System.Drawing.Point(17, 185);
            this.chkMensagens.Name = "chkMensagens";
            this.chkMensagens.Size = new System.Drawing.Size(81, 17);
            this.chkMensagens.TabIndex = 80;
            this.chkMensagens.Text = "Mensagens";
            this.chkMensagens.UseVisualStyleBackColor = true;
            // 
            // txtDirGerContrato
            // 
            this.txtDirGerContrato.Location = new System.Drawing.Point(183, 322);
            this.txtDirGerContrato.Name = "txtDirGerContrato";
            this.txtDirGerContrato.ReadOnly = true;
            this.txtDirGerContrato.Size = new System.Drawing.Size(304, 20);
            this.txtDirGerContrato.TabIndex = 56;
            // 
            // chkDirXmlNfse
            // 
            this.chkDirXmlNfse.AutoSize = true;
            this.chkDirXmlNfse.ForeColor = System.Drawing.Color.White;
            this.chkDirXmlNfse.Location = new System.Drawing.Point(17, 376);
            this.chkDirXmlNfse.Name = "chkDirXmlNfse";
            this.chkDirXmlNfse.Size = new System.Drawing.Size(126, 17);
            this.chkDirXmlNfse.TabIndex = 58;
            this.chkDirXmlNfse.Text = "Diretório XML NFS-e:";
            this.chkDirXmlNfse.UseVisualStyleBackColor = true;
            // 
            // btnDirGerContrato
            // 
            this.btnDirGerContrato.ForeColor = System.Drawing.Color.Black;
            this.btnDirGerContrato.Location = new System.Drawing.Point(493, 322);
            this.btnDirGerContrato.Name = "btnDirGerContrato";
            this.btnDirGerContrato.Size = new System.Drawing.Size(25, 20);
            this.btnDirGerContrato.TabIndex = 57;
            this.btnDirGerContrato.Text = "...";
            this.btnDirGerContrato.UseVisualStyleBackColor = true;
            this.btnDirGerContrato.Click += new System.EventHandler(this.BtnDirGerContrato_Click);
            // 
            // chkLiberaAcessos
            // 
            this.chkLiberaAcessos.AutoSize = true;
            this.chkLiberaAcessos.ForeColor = System.Drawing.Color.White;
            this.chkLiberaAcessos.Location = new System.Drawing.Point(17, 126);
            this.chkLiberaAcessos.Name = "chkLiberaAcessos";
            this.chkLiberaAcessos.Size = new System.Drawing.Size(101, 17);
            this.chkLiberaAcessos.TabIndex = 78;
            this.chkLiberaAcessos.Text = "Liberar Acessos";
            this.chkLiberaAcessos.UseVisualStyleBackColor = true;
            // 
            // chkDirGerContrato
            // 
            this.chkDirGerContrato.AutoSize = true;
            this.chkDirGerContrato.ForeColor = System.Drawing.Color.White;
            this.chkDirGerContrato.Location = new System.Drawing.Point(17, 324);
            this.chkDirGerContrato.Name = "chkDirGerContrato";
            this.chkDirGerContrato.Size = new System.Drawing.Size(159, 17);
            this.chkDirGerContrato.TabIndex = 55;
            this.chkDirGerContrato.Text = "Diretório Contratos Gerados:";
            this.chkDirGerContrato.UseVisualStyleBackColor = true;
            // 
            // chkSpcSerasa
            // 
            this.chkSpcSerasa.AutoSize = true;
            this.chkSpcSerasa.ForeColor = System.Drawing.Color.White;
            this.chkSpcSerasa.Location = new System.Drawing.Point(17, 107);
            this.chkSpcSerasa.Name = "chkSpcSerasa";
            this.chkSpcSerasa.Size = new System.Drawing.Size(92, 17);
            this.chkSpcSerasa.TabIndex = 77;
            this.chkSpcSerasa.Text = "SPC e Serasa";
            this.chkSpcSerasa.UseVisualStyleBackColor = true;
            // 
            // chkInativarChatAvisos
            // 
            this.chkInativarChatAvisos.AutoSize = true;
            this.chkInativarChatAvisos.ForeColor = System.Drawing.Color.White;
            this.chkInativarChatAvisos.Location = new System.Drawing.Point(17, 88);
            this.chkInativarChatAvisos.Name = "chkInativarChatAvisos";
            this.chkInativarChatAvisos.Size = new System.Drawing.Size(91, 17);
            this.chkInativarChatAvisos.TabIndex = 76;
            this.chkInativarChatAvisos.Text = "Chat e Avisos";
            this.chkInativarChatAvisos.UseVisualStyleBackColor = true;
            // 
            // chkConexaoSigma
            // 
            this.chkConexaoSigma.AutoSize = true;
            this.chkConexaoSigma.ForeColor = System.Drawing.Color.White;
            this.chkConexaoSigma.Location = new System.Drawing.Point(17, 69);
            this.chkConexaoSigma.Name = "chkConexaoSigma";
            this.chkConexaoSigma.Size = new System.Drawing.Size(100, 17);
            this.chkConexaoSigma.TabIndex = 74;
            this.chkConexaoSigma.Text = "Conexão Sigma";
            this.chkConexaoSigma.UseVisualStyleBackColor = true;
            // 
            // txtDirXmlNfse
            // 
            this.txtDirXmlNfse.Location = new System.Drawing.Point(183, 374);
            this.txtDirXmlNfse.Name = "txtDirXmlNfse";
            this.txtDirXmlNfse.ReadOnly = true;
            this.txtDirXmlNfse.Size = new System.Drawing.Size(304, 20);
            this.txtDirXmlNfse.TabIndex = 59;
            // 
            // lbInverter
            // 
            this.lbInverter.ActiveLinkColor = System.Drawing.Color.LightSlateGray;
            this.lbInverter.AutoSize = true;
            this.lbInverter.DisabledLinkColor = System.Drawing.Color.LightSlateGray;
            this.lbInverter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInverter.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbInverter.LinkColor = System.Drawing.Color.DodgerBlue;
            this.lbInverter.Location = new System.Drawing.Point(14, 407);
            this.lbInverter.Name = "lbInverter";
            this.lbInverter.Size = new System.Drawing.Size(101, 13);
            this.lbInverter.TabIndex = 51;
            this.lbInverter.TabStop = true;
            this.lbInverter.Text = "Inverter Seleção";
            this.lbInverter.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lbInverter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LbInverter_LinkClicked);
            // 
            // btnDirXmlNfse
            // 
            this.btnDirXmlNfse.ForeColor = System.Drawing.Color.Black;
            this.btnDirXmlNfse.Location = new System.Drawing.Point(493, 374);
            this.btnDirXmlNfse.Name = "btnDirXmlNfse";
            this.btnDirXmlNfse.Size = new System.Drawing.Size(25, 20);
            this.btnDirXmlNfse.TabIndex = 60;
            this.btnDirXmlNfse.Text = "...";
            this.btnDirXmlNfse.UseVisualStyleBackColor = true;
            this.btnDirXmlNfse.Click += new System.EventHandler(this.BtnDirXmlNfse_Click);
            // 
            // chkFotosProdCli
            // 
            this.chkFotosProdCli.AutoSize = true;
            this.chkFotosProdCli.ForeColor = System.Drawing.Color.White;
            this.chkFotosProdCli.Location = new System.Drawing.Point(17, 50);
            this.chkFotosProdCli.Name = "chkFotosProdCli";
            this.chkFotosProdCli.Size = new System.Drawing.Size(94, 17);
            this.chkFotosProdCli.TabIndex = 71;
            this.chkFotosProdCli.Text = "Diretório Fotos";
            this.chkFotosProdCli.UseVisualStyleBackColor = true;
            // 
            // chkSenhasGerTec
            // 
            this.chkSenhasGerTec.AutoSize = true;
            this.chkSenhasGerTec.ForeColor = System.Drawing.Color.White;
            this.chkSenhasGerTec.Location = new System.Drawing.Point(17, 31);
            this.chkSenhasGerTec.Name = "chkSenhasGerTec";
            this.chkSenhasGerTec.Size = new System.Drawing.Size(80, 17);
            this.chkSenhasGerTec.TabIndex = 70;
            this.chkSenhasGerTec.Text = "Senhas = 1";
            this.chkSenhasGerTec.UseVisualStyleBackColor = true;
            // 
            // lblMsg
            // 
            this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.ForeColor = System.Drawing.Color.White;
            this.lblMsg.Location = new System.Drawing.Point(8, 640);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(534, 23);
            this.lblMsg.TabIndex = 44;
            this.lblMsg.Text = "Mensagens";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormResetBases
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(549, 669);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.pnlAcoes);
            this.Controls.Add(this.pnlSelecaoBases);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormResetBases";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Service Reset";
            this.Load += new System.EventHandler(this.FormResetBases_Load);
            this.pnlOutrasBases.ResumeLayout(false);
            this.pnlOutrasBases.PerformLayout();
            this.pnlBasesDBControl.ResumeLayout(false);
            this.pnlBasesDBControl.PerformLayout();
            this.pnlSelecaoBases.ResumeLayout(false);
            this.pnlSelecaoBases.PerformLayout();
            this.pnlAcoes.ResumeLayout(false);
            this.pnlAcoes.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBases;
        private System.Windows.Forms.Button btnNovaConexao;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnConectar;
        private System.Windows.Forms.TextBox txtSenha;
        private System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.TextBox txtBancoDados;
        private System.Windows.Forms.TextBox txtIpServidor;
        private System.Windows.Forms.Label lblSenhaServidor;
        private System.Windows.Forms.Label lblUsuario;
        private System.Windows.Forms.Label lblBancoDados;
        private System.Windows.Forms.Label lblIpServidor;
        private System.Windows.Forms.Label lblConexaoOutraBase;
        private System.Windows.Forms.Panel pnlOutrasBases;
        private System.Windows.Forms.Panel pnlBasesDBControl;
        private System.Windows.Forms.RadioButton rdbBasesDbControl;
        private System.Windows.Forms.RadioButton rdbOutrasBases;
        private System.Windows.Forms.Panel pnlSelecaoBases;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFiltroBases;
        private System.Windows.Forms.Panel pnlAcoes;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnExecutar;
        private System.Windows.Forms.CheckBox chkEmailSac;
        private System.Windows.Forms.CheckBox chkIntegracoes;
        private System.Windows.Forms.CheckBox chkEnviosAutomaticos;
        private System.Windows.Forms.CheckBox chkBoletoInside;
        private System.Windows.Forms.CheckBox chkTelefones;
        private System.Windows.Forms.TextBox txtCliEmailCobranca;
        private System.Windows.Forms.CheckBox chkCliEmailCobranca;
        private System.Windows.Forms.TextBox txtCliEmailNF;
        private System.Windows.Forms.CheckBox chkCliEmailNF;
        private System.Windows.Forms.TextBox txtCliEmail;
        private System.Windows.Forms.CheckBox chkCliEmail;
        private System.Windows.Forms.CheckBox chkDiretoriosAditivos;
        private System.Windows.Forms.CheckBox chkEnviosMailServer;
        private System.Windows.Forms.CheckBox chkCompromissos;
        private System.Windows.Forms.TextBox txtDirArquivos;
        private System.Windows.Forms.Button btnDirArquivos;
        private System.Windows.Forms.CheckBox chkDirArquivos;
        private System.Windows.Forms.TextBox txtDirRemBancaria;
        private System.Windows.Forms.TextBox txtDirRetBancario;
        private System.Windows.Forms.Button btnDirRemBancaria;
        private System.Windows.Forms.TextBox txtDirRetBancarioSeg;
        private System.Windows.Forms.CheckBox chkDirRemBancaria;
        private System.Windows.Forms.TextBox txtDirModContrato;
        private System.Windows.Forms.Button btnDirRetBancario;
        private System.Windows.Forms.Button btnDirModContrato;
        private System.Windows.Forms.CheckBox chkDirModContratos;
        private System.Windows.Forms.CheckBox chkDirRetBancario;
        private System.Windows.Forms.Button btnDirRetBancarioSeg;
        private System.Windows.Forms.CheckBox chkDirRetBancarioSeg;
        private System.Windows.Forms.CheckBox chkMensagens;
        private System.Windows.Forms.TextBox txtDirGerContrato;
        private System.Windows.Forms.CheckBox chkDirXmlNfse;
        private System.Windows.Forms.Button btnDirGerContrato;
        private System.Windows.Forms.CheckBox chkLiberaAcessos;
        private System.Windows.Forms.CheckBox chkDirGerContrato;
        private System.Windows.Forms.CheckBox chkSpcSerasa;
        private System.Windows.Forms.CheckBox chkInativarChatAvisos;
        private System.Windows.Forms.CheckBox chkConexaoSigma;
        private System.Windows.Forms.TextBox txtDirXmlNfse;
        private System.Windows.Forms.LinkLabel lbInverter;
        private System.Windows.Forms.Button btnDirXmlNfse;
        private System.Windows.Forms.CheckBox chkFotosProdCli;
        private System.Windows.Forms.CheckBox chkSenhasGerTec;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkAceiteDigital;
        private System.Windows.Forms.CheckBox chkBloqueiosAutomaticos;
        private System.Windows.Forms.CheckBox chkComunicaOraculo;
        private System.Windows.Forms.TextBox txtEmailTestemunha;
        private System.Windows.Forms.CheckBox chkEmailTestemunha;
    }
}
