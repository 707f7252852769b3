-- Stand-in for SQL Server written for this project: a small sample client ("Service Desktop")
-- database with the tables and columns that FormAnaliseBase reads and FormResetBases updates.
-- Its data file has the logical name Aries_Data, by which the program recognises such databases.

IF DB_ID('Service') IS NULL
    CREATE DATABASE Service ON PRIMARY (NAME = N'Aries_Data', FILENAME = N'$(DataDir)/Service.mdf')
    LOG ON (NAME = N'Aries_Log', FILENAME = N'$(DataDir)/Service_log.ldf');
GO
USE Service;
GO

CREATE TABLE dbo.Unidades (
    CodUnidade int PRIMARY KEY, Unidade nvarchar(100) NOT NULL,
    CentroResultadosClienteVendido int, CentroResultadosClienteLocado int, CentroResultadosClienteRastreamento int,
    SemChat bit, OSMobileEmailAlteraçãoCentral nvarchar(150), DocumentIDFirebase nvarchar(150),
    ReativaSigmaAutomatico bit, BloqueiaAutomaticamente bit,
    AditivoV nvarchar(255), AditivoS nvarchar(255), AditivoR nvarchar(255), AditivoE nvarchar(255),
    AditivoA nvarchar(255), AditivoT nvarchar(255), AditivoX nvarchar(255),
    SolucxApiKey nvarchar(100), SolucxToken nvarchar(100), TipoIntegraçãoGR int, SystemsatAtiva bit,
    FulltrackProdução bit, SystemsatLogin nvarchar(50), SystemsatSenha nvarchar(50), SystemsatEmpresa nvarchar(50),
    EndereçoExternoIntegra nvarchar(255), EndereçoInternoIntegra nvarchar(255),
    SulaméricaUsuário nvarchar(50), SulaméricaSenha nvarchar(50), SacEmailAcompanhamento nvarchar(150), UsaAceite bit
);
INSERT INTO dbo.Unidades VALUES
    (1, N'Matriz', 47, 47, 10601, 0, N'central@exemplo.local', N'firebase-matriz', 1, 1, N'\\srv\aditivos\v', N'\\srv\aditivos\s', N'\\srv\aditivos\r',
     N'\\srv\aditivos\e', N'\\srv\aditivos\a', N'\\srv\aditivos\t', N'\\srv\aditivos\x', N'solucx-key', N'solucx-token', 1, 1, 1, N'login', N'senha', N'empresa',
     N'http://externo.local', N'http://interno.local', N'sulamerica', N'senha', N'sac@exemplo.local', 1);
INSERT INTO dbo.Unidades (CodUnidade, Unidade, CentroResultadosClienteVendido, CentroResultadosClienteRastreamento, SemChat, UsaAceite)
    VALUES (2, N'Filial Centro', 48, 999, 0, 0);

CREATE TABLE dbo.SubContas (CodInterno int PRIMARY KEY, Descrição nvarchar(100));
INSERT INTO dbo.SubContas (CodInterno, Descrição) VALUES
    (47, N'Receita de Vendas'), (48, N'Receita de Locação'), (10601, N'Receita de Monitoramento'), (200, N'Receita de Serviços');

CREATE TABLE dbo.FormasPagto (CodFormaPagto int PRIMARY KEY, FormaPagto nvarchar(60) NOT NULL, Bloqueto nvarchar(10), Inativa bit);
INSERT INTO dbo.FormasPagto (CodFormaPagto, FormaPagto, Bloqueto, Inativa) VALUES
    (1, N'Boleto Bradesco', N'237', 0), (2, N'Boleto Itaú', N'341', 0), (3, N'Dinheiro', N'', 0), (4, N'Cheque', N'900', 0), (5, N'Boleto antigo', N'001', 1);

CREATE TABLE dbo.Empresas (
    CodEmpresa int PRIMARY KEY, Unidade int NOT NULL, RazãoSocial nvarchar(150) NOT NULL, FormaPagamentoPadrão int,
    CRT int, Simples bit, SimplesFederal bit, TributaICMS bit,
    CentroResultadosFaturamentoOSM int, CentroResultadosFaturamentoOSV int, CentroResultadosFaturamentoOSP int,
    CentroResultadosFaturamentoOSA int, CentroResultadosFaturamentoOSR int, CentroResultadosFaturamentoOSI int,
    CentroResultadosFaturamentoOSMServ int, CentroResultadosFaturamentoOSVServ int, CentroResultadosFaturamentoOSPServ int,
    CentroResultadosFaturamentoOSAServ int, CentroResultadosFaturamentoOSRServ int, CentroResultadosFaturamentoOSIServ int,
    SerasaProducao bit, SerasaUsuário nvarchar(50), SerasaSenha nvarchar(50),
    SPCProducao bit, SPCUsuário nvarchar(50), SPCSenha nvarchar(50),
    EmailNovoClienteRemetente nvarchar(150), EmailNovoClienteAnexos nvarchar(255), EmailNovoClienteCorpo nvarchar(max),
    EmailNotCancelamento nvarchar(150), EnviaSMSFechamentoOS bit, EnviaSMSAgendamentoOS bit,
    BrasPagIdLoja nvarchar(50), BrasPagProducao bit, Email nvarchar(150)
);
INSERT INTO dbo.Empresas VALUES
    (1, 1, N'Empresa Exemplo Ltda', 1, 3, 0, 0, 0, 47, 47, 47, 47, 47, 47, 10601, 10601, 10601, 10601, 10601, 10601,
     1, N'serasa', N'senha', 1, N'spc', N'senha', N'novos@exemplo.local', N'contrato.pdf', N'Bem-vindo!', N'cancelamento@exemplo.local', 1, 1,
     N'loja-123', 1, N'contato@exemplo.local');
INSERT INTO dbo.Empresas (CodEmpresa, Unidade, RazãoSocial, FormaPagamentoPadrão, CRT, Simples, SimplesFederal, TributaICMS,
    CentroResultadosFaturamentoOSM, CentroResultadosFaturamentoOSP, CentroResultadosFaturamentoOSR, CentroResultadosFaturamentoOSI,
    CentroResultadosFaturamentoOSMServ, CentroResultadosFaturamentoOSVServ, CentroResultadosFaturamentoOSAServ, CentroResultadosFaturamentoOSRServ,
    CentroResultadosFaturamentoOSIServ, Email) VALUES (2, 2, N'Exemplo Serviços Ltda', 3, 1, 1, 1, 1, 48, 48, 48, 48, 200, 200, 200, 200, 200, N'servicos@exemplo.local');

CREATE TABLE dbo.DadosEntidades (
    CodDadoEntidade int IDENTITY PRIMARY KEY, CodEntidade int NOT NULL,
    Codigo nvarchar(100), Descreve nvarchar(255), Unidade int
);
INSERT INTO dbo.DadosEntidades (CodEntidade, Codigo, Descreve, Unidade) VALUES
    (15, N'1', N'1', 0), (56, N'1', N'1', 0), (15, N'2', N'2', 0), (56, N'2', N'3', 0),
    (58, N'1', N'47', 0), (58, N'2', N'48', 0), (224, N'1', N'10601', 0), (224, N'2', N'200', 0),
    (78, N'1', N'', 0), (98, N'0', N'1', 0), (99, N'1', N'1', 0), (98, N'0', N'2', 0), (99, N'0', N'2', 0),
    (238, N'', N'1', 1), (238, N'', N'0', 2), (252, N'1', N'smtp.exemplo.local', 0),
    (20, N'G', N'Senha gerencial', 0), (21, N'Q', N'Senha de qualidade', 0), (22, N'R', N'Senha de relatórios', 0), (67, N'T', N'Senha técnica', 0),
    (106, N'1', N'T', 0), (213, N'0', N'assinatura@exemplo.local', 0), (268, N'0', N'1', 0), (271, N'0', N'1', 0), (272, N'1', N'', 0),
    (280, N'1', N'1', 0), (287, N'0', N'1', 0), (298, N'1', N'', 0), (180, N'0', N'sms-token', 0), (329, N'0', N'whatsapp-token', 0),
    (258, N'0', N'1', 0), (104, N'account_id', N'123456', 0), (104, N'code', N'abc', 0),
    (107, N'0', N'\\srv\modelos', 0), (76, N'0', N'\\srv\contratos', 0), (87, N'0', N'\\srv\arquivos', 0), (172, N'0', N'\\srv\fotos', 0);

CREATE TABLE dbo.RemessasGeradas (CodRemessa int IDENTITY PRIMARY KEY, Empresa int NOT NULL, Banco int NOT NULL, FormaPagamento int NOT NULL, DataGeração datetime);
INSERT INTO dbo.RemessasGeradas (Empresa, Banco, FormaPagamento, DataGeração) VALUES
    (1, 237, 1, DATEADD(DAY, -20, GETDATE())), (1, 237, 1, DATEADD(DAY, -5, GETDATE())), (2, 341, 2, DATEADD(DAY, -3, GETDATE()));

CREATE TABLE dbo.BancosEmpresa (
    Empresa int NOT NULL, CodBanco int NOT NULL, FormaPagamento int NOT NULL, Credencial nvarchar(100), Chave nvarchar(100),
    Pasta nvarchar(255), PastaRetorno nvarchar(255), PastaSegurança nvarchar(255)
);
INSERT INTO dbo.BancosEmpresa VALUES
    (1, 237, 1, N'cred-237', N'chave-237', N'\\srv\remessas', N'\\srv\retornos', N'\\srv\seguranca'),
    (2, 341, 2, N'cred-341', N'chave-341', N'\\srv\remessas', N'\\srv\retornos', N'\\srv\seguranca');

CREATE TABLE dbo.Clientes (
    CodCliente int PRIMARY KEY, Nome nvarchar(150) NOT NULL, Tipo char(1) NOT NULL, Inativo bit, Unidade int, Empresa int,
    ValorNF decimal(18,2), FaturaLote bit, Foto nvarchar(255), Email nvarchar(150), EmailNotaDigital nvarchar(150),
    EmailCobrança nvarchar(150), Fone1 nvarchar(20), Fone2 nvarchar(20), Celular nvarchar(20), Fax nvarchar(20),
    TelefoneCobrança nvarchar(20)
);
INSERT INTO dbo.Clientes VALUES
    (1, N'Vendedor Ativo', 'V', 0, 1, NULL, 0, 0, NULL, N'vendedor@exemplo.local', NULL, NULL, N'(11) 3333-1000', NULL, N'(11) 99999-1000', NULL, NULL),
    (2, N'Vendedor Sem Orçamento', 'V', 0, 1, NULL, 0, 0, NULL, N'vendedor2@exemplo.local', NULL, NULL, N'(11) 3333-1001', NULL, NULL, NULL, NULL),
    (3, N'Técnico Campo', 'Z', 0, 2, NULL, 0, 0, NULL, N'tecnico@exemplo.local', NULL, NULL, N'(11) 3333-1002', NULL, NULL, NULL, NULL),
    (10, N'Cliente Monitorado S/A', 'C', 0, 1, 1, 350.00, 1, N'\\srv\fotos\10.jpg', N'financeiro@cliente10.local', N'nfe@cliente10.local',
     N'cobranca@cliente10.local', N'(11) 4000-0010', N'(11) 4000-0011', N'(11) 98888-0010', N'(11) 4000-0012', N'(11) 4000-0013'),
    (11, N'Cliente Rastreado Ltda', 'C', 0, 1, 1, 120.50, 1, NULL, N'contato@cliente11.local', NULL, NULL, N'(11) 4000-0020', NULL, NULL, NULL, NULL),
    (12, N'Cliente Avulso ME', 'C', 0, 2, 2, 89.90, 0, NULL, N'avulso@cliente12.local', NULL, NULL, N'(21) 4000-0030', NULL, NULL, NULL, NULL);

CREATE TABLE dbo.Orçamentos (CodOrçamento int IDENTITY PRIMARY KEY, Vendedor int, Cliente int, Emissão datetime, Valor decimal(18,2));
INSERT INTO dbo.Orçamentos (Vendedor, Cliente, Emissão, Valor) VALUES
    (1, 10, DATEADD(DAY, -5, GETDATE()), 1500.00), (2, 11, DATEADD(DAY, -60, GETDATE()), 800.00);

CREATE TABLE dbo.OSs (CodOS int IDENTITY PRIMARY KEY, Técnico int, Cliente int, DataAbertura datetime, Descrição nvarchar(255));
INSERT INTO dbo.OSs (Técnico, Cliente, DataAbertura, Descrição) VALUES
    (3, 10, DATEADD(DAY, -45, GETDATE()), N'Manutenção preventiva');

CREATE TABLE dbo.NotasFiscaisSaída (CodNota int IDENTITY PRIMARY KEY, Cliente int, Status char(1), DataEmissão datetime, Valor decimal(18,2));
INSERT INTO dbo.NotasFiscaisSaída (Cliente, Status, DataEmissão, Valor) VALUES
    (10, 'A', DATEADD(DAY, -10, GETDATE()), 350.00), (12, 'C', DATEADD(DAY, -2, GETDATE()), 89.90);

CREATE TABLE dbo.Senhas (
    Usuário nvarchar(30) PRIMARY KEY, Nome nvarchar(100),
    AvisaDesbloqueioCliente bit, AvisaErroEmail bit, AvisaEstoqueMínimo bit, AvisaNotas bit, AvisaOrçamentoLiberado bit,
    AvisaOrçamentoLiberar bit, AvisaOSExcedida bit, AvisaOSFaturar bit, AvisaOSPortal bit, AvisaPedido bit,
    AvisaReclamaçãoPortal bit, AvisaSegurança bit, AvisaServiçosEntregar bit, AvisaVeículos bit, TestaPreventiva bit,
    TestaContratos bit, AvisoAguardandoChave bit,
    EmailUsuário nvarchar(150), EmailSenha nvarchar(100), EmailCópias nvarchar(255), Email nvarchar(150),
    EmailCadastro nvarchar(150), ReceberEmailAberturaSAC bit
);
INSERT INTO dbo.Senhas VALUES
    (N'ADMIN', N'Administrador', 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, N'admin@exemplo.local', N'senha', N'copia@exemplo.local', N'admin@exemplo.local', N'cadastro@exemplo.local', 1);
INSERT INTO dbo.Senhas (Usuário, Nome, AvisaNotas, Email) VALUES (N'MARIA', N'Maria Atendimento', 1, N'maria@exemplo.local'), (N'JOAO', N'João Financeiro', 0, N'joao@exemplo.local');

CREATE TABLE dbo.FormuláriosRestritos (Usuário nvarchar(30) NOT NULL, Formulário nvarchar(60) NOT NULL);
INSERT INTO dbo.FormuláriosRestritos VALUES (N'JOAO', N'AlteraUsuários'), (N'Admin', N'Relatórios'), (N'MARIA', N'Relatórios');

CREATE TABLE dbo.FaturamentosRealizados (CodFaturamento int IDENTITY PRIMARY KEY, Empresa int NOT NULL, GR bit, Postos bit, Data datetime);
INSERT INTO dbo.FaturamentosRealizados (Empresa, GR, Postos, Data) VALUES
    (1, 0, 0, DATEADD(DAY, -40, GETDATE())), (1, 1, 0, DATEADD(DAY, -10, GETDATE())), (1, 0, 1, DATEADD(DAY, -8, GETDATE()));

CREATE TABLE dbo.GRVeículos (CodVeículo int IDENTITY PRIMARY KEY, Cliente int NOT NULL, Placa nvarchar(10), Ativo bit);
INSERT INTO dbo.GRVeículos (Cliente, Placa, Ativo) VALUES (11, N'ABC1D23', 1), (11, N'XYZ9F87', 0);

CREATE TABLE dbo.ClientesPostos (CodPosto int IDENTITY PRIMARY KEY, CodCliente int NOT NULL, Nome nvarchar(100),
    FaturaLote bit, Email nvarchar(150), EmailNotaDigital nvarchar(150));
INSERT INTO dbo.ClientesPostos (CodCliente, Nome, FaturaLote, Email, EmailNotaDigital) VALUES
    (10, N'Posto Centro', 1, N'posto@cliente10.local', N'nfe-posto@cliente10.local'), (11, N'Posto Norte', 0, NULL, NULL);

CREATE TABLE dbo.ConexãoSigma (CodConexão int IDENTITY PRIMARY KEY, Unidade int, TipoConexão int, ConexãoPadrão bit, Servidor nvarchar(100));
INSERT INTO dbo.ConexãoSigma (Unidade, TipoConexão, ConexãoPadrão, Servidor) VALUES (1, 2, 1, N'sigma.exemplo.local'), (2, NULL, 1, N'iris.exemplo.local');

CREATE TABLE dbo.GRIntegrações (CodIntegração int IDENTITY PRIMARY KEY, Unidade int, TipoIntegração int);
INSERT INTO dbo.GRIntegrações (Unidade, TipoIntegração) VALUES (1, 1), (2, 6);

CREATE TABLE dbo.CampanhasVenda (CodCampanha int PRIMARY KEY, Descrição nvarchar(100), DataFim datetime);
INSERT INTO dbo.CampanhasVenda VALUES (1, N'Campanha do ano', DATEADD(DAY, 30, GETDATE())), (2, N'Campanha encerrada', DATEADD(DAY, -30, GETDATE()));

CREATE TABLE dbo.CampanhasVendaVendedores (CodCampanha int NOT NULL, CodCliente int NOT NULL);
INSERT INTO dbo.CampanhasVendaVendedores VALUES (1, 1), (2, 2);

CREATE TABLE dbo.ContasCaixa (CodCaixa int PRIMARY KEY, Descrição nvarchar(60), Unidade int, Aplicação bit);
INSERT INTO dbo.ContasCaixa VALUES (1, N'Caixa Matriz', 1, 0), (2, N'Aplicação', 1, 1), (3, N'Caixa Geral', 0, 0);

CREATE TABLE dbo.MovimentoCaixa (CodMovimento int IDENTITY PRIMARY KEY, Entrada decimal(18,2), Saída decimal(18,2),
    Caixa int, Empresa int, Eliminado bit, CentroResultados int, Data datetime);
INSERT INTO dbo.MovimentoCaixa (Entrada, Saída, Caixa, Empresa, Eliminado, CentroResultados, Data) VALUES
    (100.00, 60.00, 1, 1, 0, 0, DATEADD(DAY, -3, GETDATE())), (0, 40.00, 3, 1, 0, 0, DATEADD(DAY, -2, GETDATE())),
    (500.00, 0, 2, 1, 0, 0, GETDATE()), (100.00, 0, 1, 2, 0, NULL, GETDATE());

-- Tables only written by the reset of a base (FormResetBases).
CREATE TABLE dbo.TiposEstoque (CodTipo int PRIMARY KEY, SenhaCarac nvarchar(20));
INSERT INTO dbo.TiposEstoque VALUES (1, N'G'), (2, N'T');
CREATE TABLE dbo.Produtos (CodProduto int PRIMARY KEY, Descrição nvarchar(100), Foto nvarchar(255));
INSERT INTO dbo.Produtos VALUES (1, N'Rastreador GPS', N'\\srv\fotos\produto1.jpg'), (2, N'Central de alarme', N'');
CREATE TABLE dbo.MailServerContas (Email nvarchar(150), Servidor nvarchar(100));
INSERT INTO dbo.MailServerContas VALUES (N'envio@exemplo.local', N'smtp.exemplo.local');
CREATE TABLE dbo.ConfiguracoesPortal (ConPor_Email nvarchar(150), ConPor_Senha nvarchar(100), ConPor_Usuario nvarchar(100), ConPor_Servidor nvarchar(100));
INSERT INTO dbo.ConfiguracoesPortal VALUES (N'portal@exemplo.local', N'senha', N'portal', N'smtp.exemplo.local');
CREATE TABLE dbo.Texto (Identifica nvarchar(100), Texto nvarchar(max));
INSERT INTO dbo.Texto VALUES (N'AssinaturaEmail', N'Atenciosamente, Empresa Exemplo'), (N'RodapeOS', N'Obrigado pela preferência.');
CREATE TABLE dbo.MensagensRecebidas (Usuário nvarchar(30), Mensagem nvarchar(500), Lido bit);
INSERT INTO dbo.MensagensRecebidas VALUES (N'ADMIN', N'Bem-vindo ao sistema', 0), (N'MARIA', N'Reunião às 10h', 0);
CREATE TABLE dbo.Agenda (Usuário nvarchar(30), Data datetime, Status char(1));
INSERT INTO dbo.Agenda VALUES (N'Admin', DATEADD(DAY, 1, GETDATE()), 'A');
CREATE TABLE dbo.EmailsControle (Destinatario nvarchar(150), Status char(1));
INSERT INTO dbo.EmailsControle VALUES (N'cliente@exemplo.local', 'P'), (N'cliente2@exemplo.local', 'X');
CREATE TABLE dbo.SMSPerfil (Ativo bit, EmailCCo nvarchar(150));
INSERT INTO dbo.SMSPerfil VALUES (1, N'copia-sms@exemplo.local');
CREATE TABLE dbo.Prospects (Nome nvarchar(150), Email nvarchar(150), Fone1 nvarchar(20), Fax nvarchar(20));
INSERT INTO dbo.Prospects VALUES (N'Prospect Um', N'um@prospect.local', N'(11) 5000-0001', N'');
CREATE TABLE dbo.ProspectsContatos (Nome nvarchar(100), Email nvarchar(150), Fone1 nvarchar(20), Fone2 nvarchar(20), Celular nvarchar(20), Fax nvarchar(20));
INSERT INTO dbo.ProspectsContatos VALUES (N'Contato Um', N'contato@prospect.local', N'(11) 5000-0002', NULL, N'(11) 97777-0002', NULL);
CREATE TABLE dbo.AceiteDigitalTestemunha (Nome nvarchar(100), Email nvarchar(150));
INSERT INTO dbo.AceiteDigitalTestemunha VALUES (N'Testemunha', N'testemunha@exemplo.local');
CREATE TABLE dbo.RemetenteAceiteEletronico (Servidor nvarchar(100), Email nvarchar(150), Nome nvarchar(100), Usuario nvarchar(100), Senha nvarchar(100));
INSERT INTO dbo.RemetenteAceiteEletronico VALUES (N'smtp.exemplo.local', N'aceite@exemplo.local', N'Aceite', N'aceite', N'senha');
CREATE TABLE dbo.ParametrosNFSe (Unidade int, PastaXMLs nvarchar(255));
INSERT INTO dbo.ParametrosNFSe VALUES (1, N'\\srv\nfse');
GO
