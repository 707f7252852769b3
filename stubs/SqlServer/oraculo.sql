-- Stand-in for SQL Server written for this project: sample "Oraculo" ERP database (the part the
-- program uses: Colaboradores and AnaliseRequisitos.MaterialSuporte). Run at start when missing.

IF DB_ID('Oraculo') IS NULL CREATE DATABASE Oraculo;
GO
USE Oraculo;
GO

CREATE TABLE dbo.Colaboradores (
    CodColaborador int NOT NULL CONSTRAINT PK_Colaboradores PRIMARY KEY,
    Nome           nvarchar(100) NOT NULL,
    Email          nvarchar(150) NULL,
    Ativo          bit NOT NULL CONSTRAINT DF_Colaboradores_Ativo DEFAULT (1)
);

INSERT INTO dbo.Colaboradores (CodColaborador, Nome, Email, Ativo) VALUES
    (1, N'Administrador', N'admin@dbcontrol.local', 1),
    (2, N'Ana Souza', N'ana.souza@exemplo.local', 1),
    (3, N'Bruno Lima', N'bruno.lima@exemplo.local', 1),
    (4, N'Carla Mendes', N'carla.mendes@exemplo.local', 0);

CREATE TABLE dbo.AnaliseRequisitos (
    CodAnaliseRequisito int IDENTITY(1,1) NOT NULL CONSTRAINT PK_AnaliseRequisitos PRIMARY KEY,
    Chamado         int NULL,
    Titulo          nvarchar(200) NULL,
    MaterialSuporte nvarchar(max) NULL,
    Colaborador     int NULL,
    DataCadastro    datetime NULL CONSTRAINT DF_AnaliseRequisitos_Data DEFAULT (GETDATE())
);

INSERT INTO dbo.AnaliseRequisitos (Chamado, Titulo, MaterialSuporte, Colaborador) VALUES
    (1001, N'Erro ao gerar faturamento em lote', N'Servidor: 127.0.0.1' + CHAR(10) + N'Base: Service', 2),
    (1002, N'Ajuste no relatório de OSs', N'Servidor: 127.0.0.1' + CHAR(10) + N'Base: Service' + CHAR(10) + N'Ver também a base Service.', 3),
    (1003, N'Nova integração de rastreamento', NULL, 2);
GO
