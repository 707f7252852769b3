-- DBControl: schema and initial rows of the control database "dbcontrol".
-- Plain T-SQL for SQL Server 2016 or newer. With sqlcmd:
--   sqlcmd -S <server> -U sa -P <password> -v BackupDir="<folder with the .bak files>" -i dbcontrol.sql
-- The SQL Server stand-in (stubs/SqlServer) runs this script when dbcontrol is missing and puts
-- its own backup folder in place of $(BackupDir).

IF DB_ID('dbcontrol') IS NULL CREATE DATABASE dbcontrol;
GO
USE dbcontrol;
GO

-- Generic entity/value table: settings, legacy users, generic bases, restore queue ...
-- (Entidade_id 1 users, 2 restore server, 3 other collaborators, 4 Oraculo connection,
--  6 version, 7 generic bases, 8 restore authorizations, 9 restores running, 10-13 single settings)
CREATE TABLE dbo.DadoEntidade (
    DadoEntidade_id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_DadoEntidade PRIMARY KEY,
    Entidade_id     int NOT NULL,
    Descricao       nvarchar(255) NULL,
    Codigo          int NULL,
    Campo1          nvarchar(500) NULL,
    Campo2          nvarchar(500) NULL,
    Campo3          nvarchar(255) NULL,
    Campo4          nvarchar(255) NULL,
    Campo5          nvarchar(255) NULL,
    Campo6          nvarchar(255) NULL
);

-- A support process (ticket) and the database restored for it. Status: A aberto,
-- D em desenvolvimento, F fechado.
CREATE TABLE dbo.ProcessoChamado (
    ProcessoChamado_id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_ProcessoChamado PRIMARY KEY,
    NomeEmpresa     nvarchar(200) NULL,
    Chamado         int NULL,
    Base            nvarchar(128) NULL,
    Base_id         int NULL,
    DataInicio      datetime NULL CONSTRAINT DF_ProcessoChamado_DataInicio DEFAULT (GETDATE()),
    DataConclusao   datetime NULL,
    Analise         int NULL,
    Usuario_id      int NULL,
    Status          char(1) NOT NULL CONSTRAINT DF_ProcessoChamado_Status DEFAULT ('A'),
    Movidesk        bit NOT NULL CONSTRAINT DF_ProcessoChamado_Movidesk DEFAULT (1)
);

-- Databases restored on the server.
CREATE TABLE dbo.Bases (
    Base_id           int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Bases PRIMARY KEY,
    Base              nvarchar(128) NOT NULL,
    DataRestauracao   datetime NULL,
    DataBackup        datetime NULL,
    LogicalName       nvarchar(128) NULL,
    Usuario_id        int NULL,
    Generica          bit NOT NULL CONSTRAINT DF_Bases_Generica DEFAULT (0),
    ExcluiAutomatico  bit NULL,
    Ativa             bit NOT NULL CONSTRAINT DF_Bases_Ativa DEFAULT (1),
    UsuarioOraculo_id int NULL
);

-- Units (Unidades) found in a restored database.
CREATE TABLE dbo.BasesUnidades (
    BaseUnidade_id  int IDENTITY(1,1) NOT NULL CONSTRAINT PK_BasesUnidades PRIMARY KEY,
    Base_id         int NOT NULL,
    Unidade         int NULL,
    NomeUnidade     nvarchar(100) NULL
);

-- Restores done for a process (read for the last restore date of a base).
CREATE TABLE dbo.BaseMovimento (
    BaseMovimento_id   int IDENTITY(1,1) NOT NULL CONSTRAINT PK_BaseMovimento PRIMARY KEY,
    ProcessoChamado_id int NULL,
    Base               nvarchar(128) NULL,
    DataRestauracao    datetime NULL,
    Usuario_id         int NULL
);

-- Sent to ('E') and returned from ('R') development. The code inserts the five columns after the
-- identity positionally: Insert Into BaseDesenvolvimento Values (GetDate(), '<restore>', 'E', <process>, <user>)
CREATE TABLE dbo.BaseDesenvolvimento (
    BaseDesenvolvimento_id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_BaseDesenvolvimento PRIMARY KEY,
    DataMovimento      datetime NOT NULL,
    DataRestauracao    datetime NULL,
    Tipo               char(1) NOT NULL,
    ProcessoChamado_id int NOT NULL,
    Usuario_id         int NOT NULL
);

-- Ratings of analysis requests (ARs) from Movidesk.
CREATE TABLE dbo.AvaliacaoARs (
    AvaliacaoAR_id  int IDENTITY(1,1) NOT NULL CONSTRAINT PK_AvaliacaoARs PRIMARY KEY,
    CodAR           int NOT NULL,
    Avaliado_Id     int NULL,
    Solucionado     bit NOT NULL CONSTRAINT DF_AvaliacaoARs_Solucionado DEFAULT (0),
    Nota            int NULL,
    Observacoes     nvarchar(max) NULL,
    DataAvaliacao   datetime NOT NULL CONSTRAINT DF_AvaliacaoARs_Data DEFAULT (GETDATE())
);

-- Program users. senha holds the DES-encrypted password (Controller.GravarUsuario).
CREATE TABLE dbo.usuarios (
    id                   int IDENTITY(1,1) NOT NULL CONSTRAINT PK_usuarios PRIMARY KEY,
    cod_oraculo          int NULL,
    nome                 nvarchar(100) NOT NULL,
    email                nvarchar(150) NULL,
    senha                nvarchar(200) NULL,
    id_movidesk          nvarchar(50) NULL,
    administrador        bit NOT NULL CONSTRAINT DF_usuarios_administrador DEFAULT (0),
    desenvolvedor        bit NOT NULL CONSTRAINT DF_usuarios_desenvolvedor DEFAULT (0),
    lider                bit NOT NULL CONSTRAINT DF_usuarios_lider DEFAULT (0),
    autoriza_restauracao bit NOT NULL CONSTRAINT DF_usuarios_autoriza DEFAULT (0)
);

-- Log of program starts (the last ten per user are kept).
CREATE TABLE dbo.acessos (
    id          int IDENTITY(1,1) NOT NULL CONSTRAINT PK_acessos PRIMARY KEY,
    usuarios_id int NOT NULL,
    versao      nvarchar(50) NULL,
    computador  nvarchar(100) NULL,
    data        datetime NOT NULL CONSTRAINT DF_acessos_data DEFAULT (GETDATE())
);

-- Processes moved from one base to another.
CREATE TABLE dbo.ProcessosBaseTransferida (
    ProcessoBaseTransferida_id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_ProcessosBaseTransferida PRIMARY KEY,
    DataTransferencia datetime NOT NULL,
    BaseOrigem        varchar(128) NULL,
    BaseDestino       varchar(128) NULL,
    Usuario_id        int NULL
);
GO

-- ---------------------------------------------------------------- initial rows

-- The administrator. Login: admin@dbcontrol.local, password "admin"
-- (DES with the key of Controller.GravarUsuario, as the program stores it).
SET IDENTITY_INSERT dbo.usuarios ON;
INSERT INTO dbo.usuarios (id, cod_oraculo, nome, email, senha, id_movidesk, administrador, desenvolvedor, lider, autoriza_restauracao)
VALUES (1, 1, N'Administrador', N'admin@dbcontrol.local', N'7wNUhF649Ag=', N'1001', 1, 1, 1, 1);
SET IDENTITY_INSERT dbo.usuarios OFF;

-- Entidade 1: the same user in the legacy list (DadoEntidade_id = usuarios.id; Campo6 = Movidesk id).
SET IDENTITY_INSERT dbo.DadoEntidade ON;
INSERT INTO dbo.DadoEntidade (DadoEntidade_id, Entidade_id, Descricao, Codigo, Campo1, Campo6)
VALUES (1, 1, N'Administrador', 1, N'0', N'1001');
SET IDENTITY_INSERT dbo.DadoEntidade OFF;

-- Entidade 2: the server where databases are restored (master connection; Senha in plain text).
-- Caminho: the folder the backup (.bak) files are taken from, also used for the restored files.
INSERT INTO dbo.DadoEntidade (Entidade_id, Descricao, Campo1) VALUES
    (2, N'Ip', N'127.0.0.1'),
    (2, N'Usuario', N'sa'),
    (2, N'Senha', N'DbControl#Local1'),
    (2, N'Caminho', N'$(BackupDir)'),
    (2, N'Quantidade Manter Log Banco', N'100'),
    (2, N'Remove Log Banco', N'0');

-- Entidade 4: the Oraculo database. Senha is DES-encrypted with the key of Persist.ConnOraculo
-- (plain text: DbControl#Local1).
INSERT INTO dbo.DadoEntidade (Entidade_id, Descricao, Campo1) VALUES
    (4, N'Servidor', N'127.0.0.1'),
    (4, N'Banco', N'Oraculo'),
    (4, N'Usuario', N'sa'),
    (4, N'Senha', N'FoX258tciznscMBvbVXCGfi7sCJU4OkZ');

-- Entidade 6: application version.
INSERT INTO dbo.DadoEntidade (Entidade_id, Descricao, Campo1) VALUES (6, N'Versao', N'1');

-- Entidade 7: the sample client database "Service" registered as a generic base
-- (Campo1 = last restore dd/mm/yyyy, Campo2 = '1' active, Codigo = usuarios.id).
INSERT INTO dbo.DadoEntidade (Entidade_id, Descricao, Codigo, Campo1, Campo2)
VALUES (7, N'Service', 1, CONVERT(nvarchar(10), GETDATE(), 103), N'1');

INSERT INTO dbo.Bases (Base, DataRestauracao, DataBackup, LogicalName, Usuario_id, Generica, ExcluiAutomatico, Ativa)
VALUES (N'Service', GETDATE(), DATEADD(DAY, -1, GETDATE()), N'Aries_Data', 1, 1, 0, 1);

INSERT INTO dbo.BasesUnidades (Base_id, Unidade, NomeUnidade) VALUES (1, 1, N'Matriz'), (1, 2, N'Filial Centro');

-- One open process of the administrator on that base, for Movidesk ticket 5002.
INSERT INTO dbo.ProcessoChamado (NomeEmpresa, Chamado, Base, Base_id, DataInicio, Analise, Usuario_id, Status, Movidesk)
VALUES (N'Padaria Pão Quente', 5002, N'Service', 1, GETDATE(), NULL, 1, 'A', 1);

INSERT INTO dbo.BaseMovimento (ProcessoChamado_id, Base, DataRestauracao, Usuario_id)
VALUES (1, N'Service', GETDATE(), 1);

-- Single-row settings read by fixed DadoEntidade_id.
SET IDENTITY_INSERT dbo.DadoEntidade ON;
INSERT INTO dbo.DadoEntidade (DadoEntidade_id, Entidade_id, Descricao, Campo1, Campo2, Campo5) VALUES
    (2126909, 10, N'Versão mínima obrigatória', NULL, NULL, N'0.0.0.0'),
    (2254082, 11, N'Dias para avaliar ARs', N'30', NULL, NULL),
    (2266076, 12, N'Dias para excluir bases genéricas sem processos', N'30', NULL, NULL),
    (2294450, 13, N'Integração com o Movidesk', N'1', N'LOCALHOST', NULL);
SET IDENTITY_INSERT dbo.DadoEntidade OFF;
GO
