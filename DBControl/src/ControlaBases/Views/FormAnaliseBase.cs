/*
 * Checks the configuration of a second SQL Server database and lists one row per finding. On load
 * it reads the server, user and password from the main database, connects to the base named in
 * bancoSelecionado, and fills the Unidade and Listar filters; picking a unit reloads the company
 * list. Analisar builds one large Union All query in MontaConsulta, appends a Where built from the
 * three filter fields, runs it on the shared other-base connection, and copies the rows into the
 * ListView and into tbResultados, which Exportar writes to CSV. The connection panel swaps places
 * with the filter panel, and a successful Conectar switches the target base and reloads the
 * filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;


namespace ControlaBases.Views
{
    public partial class FormAnaliseBase : Form
    {
        /// <summary>
        /// Base window title; Load and Conectar append the quoted database name to it.
        /// </summary>
        private string nomeTela = "Análise da Base de Dados";
        /// <summary>
        /// Name of the database being analysed. Only Conectar assigns it in this class, and Load
        /// reads it first, so it must be set before the form loads. Every query reaches it only
        /// through NomeBancoProtegido.
        /// </summary>
        public string bancoSelecionado;
        /// <summary>
        /// Unit filter, taken from cboFiltroUnidade; 0 means all units. A change also reloads the
        /// company combo so it lists only that unit's companies.
        /// </summary>
        private int codUnidadeSelecionada;
        /// <summary>
        /// Company filter, taken from cboFiltroEmpresa; 0 means all companies. When it is set and
        /// the unit is 0, AlimentaListaResultados looks up the company's unit.
        /// </summary>
        private int codEmpresaSelecionada;
        /// <summary>
        /// Listar filter: 1 keeps rows flagged to analyse, 0 keeps the others, and any other value
        /// (the combo uses 2) keeps both.
        /// </summary>
        private int codTipoSelecionado;
        /// <summary>
        /// Raw result of the last analysis. Exportar writes this table, not the ListView, so the
        /// CSV holds unpadded codes and the SQL-made 'SIM'/'NÃO' text.
        /// </summary>
        DataTable tbResultados = new DataTable();

        public FormAnaliseBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Entry for the three filter combos. Text and Value are properties, not fields, because
        /// DisplayMember and ValueMember binding only reads properties.
        /// </summary>
        private struct ComboItem
        {
            public string Text { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// Sets up the columns, connects with stored credentials, then fills the filters. Filling
        /// the unit combo fires its SelectedIndexChanged, which fills the company combo in turn, so
        /// only two fill calls appear here.
        /// </summary>
        private void FormAnaliseBase_Load(object sender, EventArgs e)
        {
            listaResultados.Clear();
            // Width 0 keeps the Id column in the item but hidden; the row number is still the
            // item's main text.
            listaResultados.Columns.Add("Id", 0, HorizontalAlignment.Left);
            listaResultados.Columns.Add("Empresa", 60, HorizontalAlignment.Center);
            listaResultados.Columns.Add("Unidade", 60, HorizontalAlignment.Center);
            listaResultados.Columns.Add("Validar", 60, HorizontalAlignment.Center);
            listaResultados.Columns.Add("Descrição", 550, HorizontalAlignment.Left);

            // The three credential lookups read DadoEntidade rows with Entidade_id 2 from the main
            // database, told apart by Descricao, and trim the stored values.
            txtServidor.Text = ControlaBases.Classes.AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Ip'").Trim();
            txtBanco.Text = bancoSelecionado;
            txtUsuario.Text = ControlaBases.Classes.AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Usuario'").Trim();
            txtSenha.Text = ControlaBases.Classes.AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Senha'").Trim();
            // The result is not checked; on failure ConectaBanco has already shown the error, and
            // the filter fills below then fail on their own queries and show their own messages.
            ConectaBanco(txtServidor.Text, txtBanco.Text, txtUsuario.Text, txtSenha.Text);

            this.Text = nomeTela + " '" + bancoSelecionado + "'";
            codUnidadeSelecionada = 0;
            codEmpresaSelecionada = 0;
            // The status label only shows while a query runs; StatusConsultando toggles it.
            lblStatus.Visible = false;
            AlimentaCboFiltroUnidade();
            AlimentaCboFiltroListar();
        }

        /// <summary>
        /// Reconnects before every analysis with whatever the connection fields hold, then runs the
        /// query between the two status calls. The connection result is ignored, so a failed
        /// connect still goes on and the query itself reports its error.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            ConectaBanco(txtServidor.Text, txtBanco.Text, txtUsuario.Text, txtSenha.Text);
            StatusConsultando(true);
            AlimentaListaResultados();
            StatusConsultando(false);
        }

        /// <summary>
        /// The analysis runs on the UI thread, so without the Refresh calls the disabled buttons
        /// and the 'Consultando' label would not be painted until the work had ended.
        /// </summary>
        private void StatusConsultando(bool consultando)
        {
            button1.Enabled = !consultando;
            button2.Enabled = !consultando;
            lblStatus.Visible = consultando;

            button1.Refresh();
            button2.Refresh();
            lblStatus.Refresh();
        }

        /// <summary>
        /// Wraps the database name as a bracketed SQL identifier and doubles any closing bracket,
        /// so 'Base]X' becomes '[Base]]X]'. A null or empty name gives an empty string.
        /// </summary>
        private string NomeBancoProtegido()
        {
            if (string.IsNullOrEmpty(bancoSelecionado))
                return "";
            return "[" + bancoSelecionado.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Builds the full analysis as a derived table: an outer Select numbers and labels the
        /// rows, and the inner part is a Union All of independent checks. Each check yields
        /// Empresa, Unidade, a Validar bit (1 means the item should be looked at) and a Descricao.
        /// Empresa or Unidade is 0 where a check is not tied to one, so those rows pass any company
        /// or unit filter. The returned text ends without a Where, which the caller appends.
        /// </summary>
        private string MontaConsulta()
        {
            // This local shadows the field and holds the bracketed name used in every table
            // prefix.
            string bancoSelecionado = NomeBancoProtegido();

            // Row_Number is computed after the caller's Where, so Ids run 1..n over the filtered
            // rows in Empresa, Unidade order. The outer Select turns the bit into 'SIM'/'NÃO', but
            // the caller's Where still filters the inner bit column, because SQL Server evaluates
            // Where before the Select aliases exist.
            string consulta = @"
                Select
                    Row_Number() Over (Order by Empresa, Unidade) As Id,
                    Empresa,
                    Unidade,
                    Case When Validar = 0 Then 'NÃO' Else 'SIM' End As Validar,
                    Descricao
                From (
            ";

            // Applied to every Descricao so the Union All branches share one collation; without
            // it, branches that mix literals with text columns from the analysed database could
            // clash on collation.
            string collateDB = "Collate DATABASE_DEFAULT";

            // One row per DadosEntidades entry with CodEntidade 78. Codigo is trimmed and compared
            // with 0 as a number: zero gives Validar 0, anything else 1.
            consulta += $@"
                Select
                	0 As Empresa,
                	0 As Unidade,
                	Convert(Bit, Case When RTrim(LTrim(Codigo)) = 0 Then 0 Else 1 End) As Validar,
                	'Gerar Faturamentos sem Contas a Receber' {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.DadosEntidades
                Where
                	CodEntidade = 78
            ";
            // Same idea for CodEntidade 238, but it reads Descreve and keeps that row's Unidade.
            consulta += $@"
                Union All

                Select
                	0 As Empresa,
                	Unidade,
                	Convert(Bit, Case When RTrim(LTrim(Descreve)) = 0 Then 0 Else 1 End) As Validar,
                	'Cadastro/Compensação Avulsa de Cheques Recebidos' {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.DadosEntidades
                Where
                	CodEntidade = 238
            ";
            // One row per company. The left join keeps companies whose default payment form is
            // missing; those, and forms with a blank or null Bloqueto, get Validar 1, and a form
            // with a Bloqueto gets 0.
            consulta += $@"
                Union All

                Select
                	E.CodEmpresa As Empresa,
                	E.Unidade,
                	Convert(Bit, Case When RTrim(LTrim(IsNull(F.Bloqueto,''))) <> '' Then 0 Else 1 End) As Validar,
                	'Forma de Pagamento Padrão do Faturamento em Lote' {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.Empresas As E
                	Left Join {bancoSelecionado}.dbo.FormasPagto As F On (F.CodFormaPagto = E.FormaPagamentoPadrão)
            ";
            // One row per bank account of a company whose payment form is active and has a
            // Bloqueto other than '', '900' or '901'. The correlated count matches company, bank
            // and form, so 3 matching rows read 'Foram Geradas 3 Remessas na Empresa ' followed by
            // the form name. Always Validar 1.
            consulta += $@"
                Union All

                Select
                	B.Empresa,
                	E.Unidade,
                	1 As Validar,
                	('Foram Geradas '
                        + Convert(NVarchar(Max), (Select Count(1) From {bancoSelecionado}.dbo.RemessasGeradas
                        Where Empresa = B.Empresa And Banco = B.CodBanco And FormaPagamento = B.FormaPagamento))
                    + ' Remessas na Empresa ' + F.FormaPagto) {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.BancosEmpresa As B
                	Inner Join (Select CodEmpresa, Unidade From {bancoSelecionado}.dbo.Empresas) As E On (E.CodEmpresa = B.Empresa)
                	Inner Join (Select CodFormaPagto, FormaPagto From {bancoSelecionado}.dbo.FormasPagto 
                    Where IsNull(Inativa,0) = 0 And Bloqueto Not In ('','900','901')) As F On (B.FormaPagamento = F.CodFormaPagto)
            ";
            // Per unit, counts active clients of Tipo 'V' with no Orçamentos issued fewer than 30
            // days ago. Group by gives no row for a unit where none qualify, so there is never a
            // 'Existem 0' line.
            consulta += $@"
                Union All

                Select
                	0 As Empresa,
                	Unidade,
                	1 As Validar,
                	('Existem ' + Convert(NVarchar(Max),Count(1)) + ' Vendedores Ativos, sem Orçamentos abertos nos últimos 30 dias' ) {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.Clientes As C
                Where
                	C.Tipo = 'V'
                	And IsNull(C.Inativo,0) = 0
                	And (Select Count(1) From {bancoSelecionado}.dbo.Orçamentos Where Vendedor = C.CodCliente And DateDiff(Day, Emissão, GetDate()) < 30) = 0
                Group by
                	Unidade
            ";
            // Same count for Tipo 'Z', checked against OSs opened within the last 30 days.
            consulta += $@"
                Union All

                Select
                	0 As Empresa,
                    Unidade,
                    1 As Validar,	
                	('Existem ' + Convert(NVarchar(Max),Count(1)) + ' Técnicos Ativos, sem Orçamentos abertos nos últimos 30 dias' ) {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.Clientes As C
                Where
                	C.Tipo = 'Z'
                	And IsNull(C.Inativo,0) = 0
                	And (Select Count(1) From {bancoSelecionado}.dbo.OSs Where Técnico = C.CodCliente And DateDiff(Day, DataAbertura, GetDate()) < 30) = 0
                Group by
                	Unidade
            ";
            // Per company and unit, counts active-company clients with a nonzero ValorNF,
            // FaturaLote off, and no status 'A' invoice issued in the last 30 days.
            consulta += $@"
                Union All

                Select
                	Empresa,
                	Unidade,
                	1 As Validar,
                	('Existem ' + Convert(NVarchar(Max),Count(1)) + ' Clientes Ativos, sem Faturamento em Lote gerado nos últimos 30 dias' ) {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.Clientes As C
                Where
                	IsNull(Empresa,0) <> 0
                	And IsNull(C.ValorNF,0) <> 0
                	And IsNull(C.FaturaLote,0) = 0
                	And (Select Count(1) From {bancoSelecionado}.dbo.NotasFiscaisSaída Where Cliente = C.CodCliente And Status = 'A' And DateDiff(Day, DataEmissão, GetDate()) < 30) = 0
                Group by
                	Empresa, Unidade
            ";
            // Reverse of the entity 78 check: here a nonzero Codigo for CodEntidade 252 means
            // configured, giving Validar 0 and no 'NÃO' in the text.
            consulta += $@"
                Union All

                Select
                	0 As Empresa,
                	0 As Unidade,
                	Convert(Bit, Case When RTrim(LTrim(Codigo)) <> 0 Then 0 Else 1 End) As Validar,
                	('O Gerenciador de E-mails ' + Case When RTrim(LTrim(Codigo)) <> 0 Then '' Else 'NÃO ' End + 'está configurado') {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.DadosEntidades
                Where
                	CodEntidade = 252
            ";
            // One row per unit. The left join on SubContas finds the configured result center; a
            // null column, or one pointing to no subaccount, leaves S.CodInterno null, giving
            // Validar 1 and 'NÃO' in the text.
            consulta += $@"
                Union All

                Select
                	0 As Empresa,
                	U.CodUnidade As Unidade,
                	Convert(Bit, Case When IsNull(S.CodInterno,0) <> 0 Then 0 Else 1 End) As Validar,
                	('O Centro de Resultados Padrão dos Clientes de Venda ' + Case When IsNull(S.CodInterno,0) <> 0 Then '' Else 'NÃO ' End + 'está configurado') {collateDB} As Descricao 
                From
                	{bancoSelecionado}.dbo.Unidades AS U
                	Left Join {bancoSelecionado}.dbo.SubContas As S On (S.CodInterno = U.CentroResultadosClienteVendido)
            ";
            // Same check as above, on the rental-client column.
            consulta += $@"
                Union All

                Select
                	0 As Empresa,
                	U.CodUnidade As Unidade,
                	Convert(Bit, Case When IsNull(S.CodInterno,0) <> 0 Then 0 Else 1 End) As Validar,
                    ('O Centro de Resultados Padrão dos Clientes de Locação ' + Case When IsNull(S.CodInterno,0) <> 0 Then '' Else 'NÃO ' End + 'está configurado') {collateDB} As Descricao 
                From
                	{bancoSelecionado}.dbo.Unidades AS U
                	Left Join {bancoSelecionado}.dbo.SubContas As S On (S.CodInterno = U.CentroResultadosClienteLocado)
            ";
            // Same check again, on the tracking-client column.
            consulta += $@"
                Union All

                Select
                	0 As Empresa,
                	U.CodUnidade As Unidade,
                	Convert(Bit, Case When IsNull(S.CodInterno,0) <> 0 Then 0 Else 1 End) As Validar,
                	('O Centro de Resultados Padrão dos Clientes de Rastreamento ' + Case When IsNull(S.CodInterno,0) <> 0 Then '' Else 'NÃO ' End + 'está configurado') {collateDB} As Descricao 
                From
                	{bancoSelecionado}.dbo.Unidades AS U
                	Left Join {bancoSelecionado}.dbo.SubContas As S On (S.CodInterno = U.CentroResultadosClienteRastreamento)
            ";
            // Per company, the result center is taken from a CodEntidade 58 row whose trimmed
            // Codigo, as an integer, is the company code and whose Descreve is the subaccount.
            // Text in those fields that is not a number makes Convert raise an error, which fails
            // the whole query.
            consulta += $@"
                Union All

                Select
                	E.CodEmpresa As Empresa,
                	E.Unidade,
                	Convert(Bit, Case When IsNull(S.CodInterno,0) <> 0 Then 0 Else 1 End) As Validar,
                	('O Centro de Resultados Padrão Retaguarda ' + Case When IsNull(S.CodInterno,0) <> 0 Then '' Else 'NÃO ' End + 'está configurado') {collateDB} As Descricao 
                From
                	{bancoSelecionado}.dbo.Empresas As E
                	Left Join {bancoSelecionado}.dbo.DadosEntidades As D On (Convert(Int, RTrim(LTrim(D.Codigo))) = E.CodEmpresa And D.CodEntidade = 58)
                	Left Join {bancoSelecionado}.dbo.SubContas As S On (Convert(Int, RTrim(LTrim(D.Descreve))) = S.CodInterno)
            ";
            // Count with no Group by always returns exactly one row, so this line appears even
            // when the count is 0. It counts users in Senhas that have no FormuláriosRestritos
            // entry for 'AlteraUsuários'.
            consulta += $@"
                Union All

                Select
                	0 As Empresa,
                	0 As Unidade,
                	1 As Validar,
                	('Há ' + Convert(NVarchar(Max), Count(1)) + ' Usuários com Permissão para Alterar Usuários') {collateDB} As Descricao 
                From
                	{bancoSelecionado}.dbo.Senhas As S
                Where
                	(Select Count(1) From {bancoSelecionado}.dbo.FormuláriosRestritos Where Usuário = S.Usuário And Formulário = 'AlteraUsuários') = 0
            ";
            // Listed only for companies with at least one lot-billed client that has no active
            // GRVeículos. The message counts that company's FaturamentosRealizados with GR and
            // Postos both off or null.
            consulta += $@"
                Union All

                Select
                    E.CodEmpresa As Empresa,
                    E.Unidade,
                    1 As Validar,
                	('Foram realizados '
                	+ Convert(NVarchar(Max), (Select Count(1) From {bancoSelecionado}.dbo.FaturamentosRealizados Where Empresa = E.CodEmpresa And IsNull(GR,0) = 0 And IsNull(Postos,0) = 0))
                	+ ' Faturamentos em Lote do Monitoramento') {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.Empresas As E
                Where
                	(Select Count(1) From {bancoSelecionado}.dbo.Clientes As C Where Empresa = E.CodEmpresa And FaturaLote = 1 And (Select Count(1) From {bancoSelecionado}.dbo.GRVeículos Where Cliente = C.CodCliente and IsNull(Ativo,0)=1) = 0) > 0
            ";
            // Counterpart of the previous check: companies with a lot-billed client that has
            // active vehicles, counting runs with GR 1.
            consulta += $@"
                Union All

                Select
                	E.CodEmpresa As Empresa,
                	E.Unidade,
                	1 As Validar,
                	('Foram realizados '
                	+ Convert(NVarchar(Max), (Select Count(1) From {bancoSelecionado}.dbo.FaturamentosRealizados Where Empresa = E.CodEmpresa And IsNull(GR,0) = 1))
                	+ ' Faturamentos em Lote do Rastreamento') {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.Empresas As E
                Where
                	(Select Count(1) From {bancoSelecionado}.dbo.Clientes As C Where Empresa = E.CodEmpresa And FaturaLote = 1 And (Select Count(1) From {bancoSelecionado}.dbo.GRVeículos Where Cliente = C.CodCliente and IsNull(Ativo,0)=1) > 0) > 0
            ";
            // Companies with a lot-billed client that has lot-billed ClientesPostos, counting runs
            // with Postos 1.
            consulta += $@"
                Union All

                Select
                	E.CodEmpresa As Empresa,
                	E.Unidade,
                	1 As Validar,
                	('Foram realizados '
                	+ Convert(NVarchar(Max), (Select Count(1) From {bancoSelecionado}.dbo.FaturamentosRealizados Where Empresa = E.CodEmpresa And IsNull(Postos,0) = 1))
                	+ ' Faturamentos em Lote de Postos') {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.Empresas As E
                Where
                	(Select Count(1) From {bancoSelecionado}.dbo.Clientes As C Where Empresa = E.CodEmpresa And FaturaLote = 1 And (Select Count(1) From {bancoSelecionado}.dbo.ClientesPostos Where CodCliente = C.CodCliente and IsNull(FaturaLote,0)=1) > 0) > 0
            ";
            // One row per default ConexãoSigma entry. A null TipoConexão is read as -1 and gets
            // its own name, and values the Case does not list read 'Indefinido'.
            consulta += $@"
                Union All

                Select
                	0 As Empresa,
                	Unidade,
                	1 As Validar,
                	('Está configurada a Integração com o '
                	+ Case IsNull(TipoConexão,-1) When -1 Then 'Íris' When 0 Then 'Sigma Desktop' When 1 Then 'Moni' When 2 Then 'Sigma Cloud' Else 'Indefinido' End) {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.ConexãoSigma
                Where
                	IsNull(ConexãoPadrão,0) = 1
            ";
            // Every GRIntegrações row is listed, with no filter. Here -1 has no branch, so a null
            // TipoIntegração also ends up 'Indefinido'.
            consulta += $@"
                Union All

                Select
                	0 As Empresa,
                	Unidade,
                	1 As Validar,
                	('Está configurada a Integração com '
                	+ Case IsNull(TipoIntegração,-1) When 0 Then 'Global Search SystemSat' When 1 Then 'Fulltrack' When 2 Then 'Getrak' When 3 Then 'STC'
                	When 4 Then 'SSX SystemSat' When 5 Then 'Sem Integração' When 6 Then 'Vanguarda' When 7 Then 'Sirius' Else 'Indefinido' End) {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.GRIntegrações
            ";
            // Per unit, counts active Tipo 'V' clients not linked to any campaign whose DataFim is
            // today or later. Convert(Date, GetDate()) drops the time, so a campaign ending today
            // still counts.
            consulta += $@"
                Union All

                Select
                	0 As Empresa,
                	C.Unidade,
                	1 As Validar,
                	('Há ' + Convert(NVarchar(Max),Count(1)) + ' Vendedores Ativos, sem Campanha de Comissões vinculada') {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.Clientes As C
                Where
                	C.Tipo = 'V'
                	And IsNull(C.Inativo,0) = 0
                	And (Select Count(1) From {bancoSelecionado}.dbo.CampanhasVenda As CV Inner Join {bancoSelecionado}.dbo.CampanhasVendaVendedores As CVV On (CV.CodCampanha = CVV.CodCampanha)
                		Where CV.DataFim >= Convert(Date, GetDate()) And CVV.CodCliente = C.CodCliente) = 0
                Group by
                	C.Unidade
            ";
            // Flags a company when the net Entrada minus Saída of its live cash movements is not
            // zero. Only movements without a result center, on non-application cash accounts of
            // the company's unit or of unit 0, are summed. With no movements Sum is null, null <>
            // 0 is not true, and the company is not listed.
            consulta += $@"
                Union All

                Select
                	E.CodEmpresa As Empresa,
                	E.Unidade,
                	1 As Validar,
                	'Existem erros de conciliação das Contas de Caixa' {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.Empresas As E
                Where
                	(Select Sum(MC.Entrada-MC.Saída) From {bancoSelecionado}.dbo.MovimentoCaixa As MC Inner Join {bancoSelecionado}.dbo.ContasCaixa As CC On (MC.Caixa = CC.CodCaixa)
                		Where (CC.Unidade = E.Unidade Or CC.Unidade = 0) And MC.Empresa = E.CodEmpresa And Isnull(MC.Eliminado,0) = 0 And Isnull(MC.CentroResultados,0) = 0 And Isnull(CC.Aplicação,0) = 0) <> 0
            ";
            // The inner query builds a code chain per company from twelve result-center columns.
            // Each slot takes the company's own subaccount if it exists, else the fallback from
            // DadosEntidades (entity 58 for the first six, 224 for the last six) if that resolves
            // to a subaccount, else 0. The outer Case looks for a 0 slot first, then, for units
            // below 300, compares the chain with a fixed expected chain.
            consulta += $@"
                Union All

                Select
                	Empresa,
                	Unidade,
                	Convert(Bit, Case
                		When Teste Like '%-0-%' Then 1
                		When Unidade < 300 And Teste <> '-47-47-47-47-47-47-10601-10601-10601-10601-10601-10601-' Then 1
                		Else 0
                	End) As Validar,
                	Case
                		When Teste Like '%-0-%' Then 'Os Centros de Resultados Padrões para OSs NÃO estão configurados'
                		When Unidade < 300 And Teste <> '-47-47-47-47-47-47-10601-10601-10601-10601-10601-10601-' Then 'Os Centros de Resultados Padrões para OSs estão incorretos para a Rede Exemplar'
                		Else 'Os Centros de Resultados Padrões para OSs estão configurados'
                	End {collateDB} As Descricao
                From (
                Select
                	E.CodEmpresa As Empresa,
                	E.Unidade,
                	('-'+Convert(Nvarchar(Max), Case When IsNull(OSM.CodInterno,0) = 0 Then IsNull(OSM2.CodInterno,0) Else IsNull(OSM.CodInterno,0) End)
                	+'-'+Convert(Nvarchar(Max), Case When IsNull(OSV.CodInterno,0) = 0 Then IsNull(OSV2.CodInterno,0) Else IsNull(OSV.CodInterno,0) End)
                	+'-'+Convert(Nvarchar(Max), Case When IsNull(OSP.CodInterno,0) = 0 Then IsNull(OSP2.CodInterno,0) Else IsNull(OSP.CodInterno,0) End)
                	+'-'+Convert(Nvarchar(Max), Case When IsNull(OSA.CodInterno,0) = 0 Then IsNull(OSA2.CodInterno,0) Else IsNull(OSA.CodInterno,0) End)
                	+'-'+Convert(Nvarchar(Max), Case When IsNull(OSR.CodInterno,0) = 0 Then IsNull(OSR2.CodInterno,0) Else IsNull(OSR.CodInterno,0) End)
                	+'-'+Convert(Nvarchar(Max), Case When IsNull(OSI.CodInterno,0) = 0 Then IsNull(OSI2.CodInterno,0) Else IsNull(OSI.CodInterno,0)  End)
                	+'-'+Convert(Nvarchar(Max), Case When IsNull(OSMS.CodInterno,0) = 0 Then IsNull(OSMS2.CodInterno,0) Else IsNull(OSMS.CodInterno,0) End)
                	+'-'+Convert(Nvarchar(Max), Case When IsNull(OSVS.CodInterno,0) = 0 Then IsNull(OSVS2.CodInterno,0) Else IsNull(OSVS.CodInterno,0) End)
                	+'-'+Convert(Nvarchar(Max), Case When IsNull(OSPS.CodInterno,0) = 0 Then IsNull(OSPS2.CodInterno,0) Else IsNull(OSPS.CodInterno,0) End)
                	+'-'+Convert(Nvarchar(Max), Case When IsNull(OSAS.CodInterno,0) = 0 Then IsNull(OSAS2.CodInterno,0) Else IsNull(OSAS.CodInterno,0) End)
                	+'-'+Convert(Nvarchar(Max), Case When IsNull(OSRS.CodInterno,0) = 0 Then IsNull(OSRS2.CodInterno,0) Else IsNull(OSRS.CodInterno,0) End)
                	+'-'+Convert(Nvarchar(Max), Case When IsNull(OSIS.CodInterno,0) = 0 Then IsNull(OSIS2.CodInterno,0) Else IsNull(OSIS.CodInterno,0) End)+'-') As Teste
                from
                	{bancoSelecionado}.dbo.Empresas As E
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSM On (OSM.CodInterno = E.CentroResultadosFaturamentoOSM)
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSV On (OSV.CodInterno = E.CentroResultadosFaturamentoOSV)
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSP On (OSP.CodInterno = E.CentroResultadosFaturamentoOSP)
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSA On (OSA.CodInterno = E.CentroResultadosFaturamentoOSA)
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSR On (OSR.CodInterno = E.CentroResultadosFaturamentoOSR)
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSI On (OSI.CodInterno = E.CentroResultadosFaturamentoOSI)
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSMS On (OSMS.CodInterno = E.CentroResultadosFaturamentoOSMServ)
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSVS On (OSVS.CodInterno = E.CentroResultadosFaturamentoOSVServ)
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSPS On (OSPS.CodInterno = E.CentroResultadosFaturamentoOSPServ)
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSAS On (OSAS.CodInterno = E.CentroResultadosFaturamentoOSAServ)
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSRS On (OSRS.CodInterno = E.CentroResultadosFaturamentoOSRServ)
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSIS On (OSIS.CodInterno = E.CentroResultadosFaturamentoOSIServ)
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSM2 On (OSM2.CodInterno = IsNull((Select Top 1 Convert(Int, RTrim(LTrim(Descreve))) From {bancoSelecionado}.dbo.DadosEntidades Where CodEntidade = 58 And Convert(Int, RTrim(LTrim(Codigo))) = E.CodEmpresa),0))
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSV2 On (OSV2.CodInterno = IsNull((Select Top 1 Convert(Int, RTrim(LTrim(Descreve))) From {bancoSelecionado}.dbo.DadosEntidades Where CodEntidade = 58 And Convert(Int, RTrim(LTrim(Codigo))) = E.CodEmpresa),0))
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSP2 On (OSP2.CodInterno = IsNull((Select Top 1 Convert(Int, RTrim(LTrim(Descreve))) From {bancoSelecionado}.dbo.DadosEntidades Where CodEntidade = 58 And Convert(Int, RTrim(LTrim(Codigo))) = E.CodEmpresa),0))
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSA2 On (OSA2.CodInterno = IsNull((Select Top 1 Convert(Int, RTrim(LTrim(Descreve))) From {bancoSelecionado}.dbo.DadosEntidades Where CodEntidade = 58 And Convert(Int, RTrim(LTrim(Codigo))) = E.CodEmpresa),0))
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSR2 On (OSR2.CodInterno = IsNull((Select Top 1 Convert(Int, RTrim(LTrim(Descreve))) From {bancoSelecionado}.dbo.DadosEntidades Where CodEntidade = 58 And Convert(Int, RTrim(LTrim(Codigo))) = E.CodEmpresa),0))
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSI2 On (OSI2.CodInterno = IsNull((Select Top 1 Convert(Int, RTrim(LTrim(Descreve))) From {bancoSelecionado}.dbo.DadosEntidades Where CodEntidade = 58 And Convert(Int, RTrim(LTrim(Codigo))) = E.CodEmpresa),0))
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSMS2 On (OSMS2.CodInterno = IsNull((Select Top 1 Convert(Int, RTrim(LTrim(Descreve))) From {bancoSelecionado}.dbo.DadosEntidades Where CodEntidade = 224 And Convert(Int, RTrim(LTrim(Codigo))) = E.CodEmpresa),0))
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSVS2 On (OSVS2.CodInterno = IsNull((Select Top 1 Convert(Int, RTrim(LTrim(Descreve))) From {bancoSelecionado}.dbo.DadosEntidades Where CodEntidade = 224 And Convert(Int, RTrim(LTrim(Codigo))) = E.CodEmpresa),0))
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSPS2 On (OSPS2.CodInterno = IsNull((Select Top 1 Convert(Int, RTrim(LTrim(Descreve))) From {bancoSelecionado}.dbo.DadosEntidades Where CodEntidade = 224 And Convert(Int, RTrim(LTrim(Codigo))) = E.CodEmpresa),0))
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSAS2 On (OSAS2.CodInterno = IsNull((Select Top 1 Convert(Int, RTrim(LTrim(Descreve))) From {bancoSelecionado}.dbo.DadosEntidades Where CodEntidade = 224 And Convert(Int, RTrim(LTrim(Codigo))) = E.CodEmpresa),0))
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSRS2 On (OSRS2.CodInterno = IsNull((Select Top 1 Convert(Int, RTrim(LTrim(Descreve))) From {bancoSelecionado}.dbo.DadosEntidades Where CodEntidade = 224 And Convert(Int, RTrim(LTrim(Codigo))) = E.CodEmpresa),0))
                	Left Join (Select CodInterno From {bancoSelecionado}.dbo.SubContas) As OSIS2 On (OSIS2.CodInterno = IsNull((Select Top 1 Convert(Int, RTrim(LTrim(Descreve))) From {bancoSelecionado}.dbo.DadosEntidades Where CodEntidade = 224 And Convert(Int, RTrim(LTrim(Codigo))) = E.CodEmpresa),0))
                ) As Consulta
            ";
            // One row per company. The first matching When wins, and the Validar and Descricao
            // Cases use the same conditions in the same order, so flag and text always agree.
            // Validar is 0 only for Simples and SimplesFederal on with CRT 1 and TributaICMS not
            // on, or both off with CRT 3. For example Simples 1, SimplesFederal 1, TributaICMS 0,
            // CRT 1 skips the first two branches and gives 0 with 'configurada como Simples
            // Nacional/Federal.'
            consulta += $@"
                Union All

                Select
                	CodEmpresa As Empresa,
                	Unidade,
                	Convert(Bit, Case
                		When IsNull(CRT,0) = 0
                			Then 1
                        When IsNull(Simples,0) = 1 And IsNull(SimplesFederal,0) = 1 And IsNull(TributaICMS,0) = 1
                			Then 1
                		When IsNull(Simples,0) = 1 And IsNull(SimplesFederal,0) = 1 And IsNull(CRT,0) = 1
                			Then 0
                		When IsNull(Simples,0) = 0 And IsNull(SimplesFederal,0) = 0 And IsNull(CRT,0) = 3
                			Then 0
                		When IsNull(Simples,0) = 1 And IsNull(SimplesFederal,0) = 1 And IsNull(CRT,0) <> 1
                			Then 1                		
                		When IsNull(Simples,0) = 0 And IsNull(SimplesFederal,0) = 1 And IsNull(TributaICMS,0) = 1 And IsNull(CRT,0) <> 2
                			Then 1
                		Else 1
                	End) As Validar,
                	Case
                		When IsNull(CRT,0) = 0
                			Then 'Empresa NÃO configurada para emissão de Notas de Produtos.'
                        When IsNull(Simples,0) = 1 And IsNull(SimplesFederal,0) = 1 And IsNull(TributaICMS,0) = 1                
                            Then 'Empresa configurada como Simples Nacional/Federal, e para Tributar ICMS Normal no Simples.'                
                		When IsNull(Simples,0) = 1 And IsNull(SimplesFederal,0) = 1 And IsNull(CRT,0) = 1
                			Then 'Empresa configurada como Simples Nacional/Federal.'
                		When IsNull(Simples,0) = 0 And IsNull(SimplesFederal,0) = 0 And IsNull(CRT,0) = 3
                			Then 'Empresa configurada como Regime Normal.'
                		When IsNull(Simples,0) = 1 And IsNull(SimplesFederal,0) = 1 And IsNull(CRT,0) <> 1
                			Then 'Empresa configurada como Simples Nacional/Federal, mas com CRT é diferente de 1.'                        
                        When IsNull(Simples,0) = 0 And IsNull(SimplesFederal,0) = 1 And IsNull(TributaICMS,0) = 1 And IsNull(CRT,0) <> 2                
                            Then 'Empresa configurada como Simples Nacional/Federal, e para Tributar ICMS Normal no Simples, mas com CRT diferente de 2.'
                        Else 'Verifique as configurações para emissão de Notas de Produtos.'                
                    End {collateDB} As Descricao
                From
                    {bancoSelecionado}.dbo.Empresas
            ";
            // Pairs entity 15 rows with entity 56 rows where the first's Descreve and the second's
            // Codigo are the same integer. The Where needs both CodEntidade values, which drops
            // rows the full join left with one side null, so only companies with both settings
            // appear. Equal trimmed series codes give Validar 0.
            consulta += $@"
                Union All

                Select
                	E.CodEmpresa As Empresa,
                	E.Unidade,
                	Convert(Bit, Case When RTrim(LTrim(Ent15.Codigo)) = RTrim(LTrim(Ent56.Descreve)) Then 0 Else 1 End) As Validar,
                	Case
                		When RTrim(LTrim(Ent15.Codigo)) = RTrim(LTrim(Ent56.Descreve))
                			Then 'Série de Serviços configuradas iguais para Faturamento em Lote e Faturamento de OSs.'
                		Else 'Série de Serviços configuradas diferentes para Faturamento em Lote e Faturamento de OSs.'
                	End {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.DadosEntidades As Ent15
                	Full Join {bancoSelecionado}.dbo.DadosEntidades As Ent56 On (Convert(Int, RTrim(LTrim(Ent15.Descreve))) = Convert(Int, RTrim(LTrim(Ent56.Codigo))))
                	Inner Join {bancoSelecionado}.dbo.Empresas As E On (E.CodEmpresa = Convert(Int, RTrim(LTrim(Ent15.Descreve))) Or E.CodEmpresa = Convert(Int, RTrim(LTrim(Ent56.Codigo))))
                Where
                	Ent15.CodEntidade = 15
                	And Ent56.CodEntidade = 56
            ";
            // Pairs entity 98 and 99 rows on the same Descreve and reports which of the two is
            // switched on. Validar is 0 only when both Codigo values are 0. As above, the Where
            // keeps only pairs where both rows exist.
            consulta += $@"
                Union All

                Select
                	E.CodEmpresa As Empresa,
                	E.Unidade,
                	Convert(Bit, Case When RTrim(LTrim(Ent98.Codigo)) = 0 And RTrim(LTrim(Ent99.Codigo)) = 0 Then 0 Else 1 End) As Validar,
                	Case
                		When RTrim(LTrim(Ent98.Codigo)) <> 0 And RTrim(LTrim(Ent99.Codigo)) <> 0
                			Then 'Configurado para emitir Nota Conjugada para Serviços, no Faturamento em Lote e Faturamento de OSs.'
                		When RTrim(LTrim(Ent98.Codigo)) <> 0
                			Then 'Configurado para emitir Nota Conjugada para Serviços, no Faturamento em Lote.'
                		When RTrim(LTrim(Ent99.Codigo)) <> 0
                			Then 'Configurado para emitir Nota Conjugada para Serviços, no Faturamento de OSs.'
                		Else 'Não configurado para emissão de Nota Conjugada para Produtos/Serviços.'
                	End {collateDB} As Descricao
                From
                	{bancoSelecionado}.dbo.DadosEntidades As Ent98
                	Full Join {bancoSelecionado}.dbo.DadosEntidades As Ent99 On (Convert(Int, RTrim(LTrim(Ent98.Descreve))) = Convert(Int, RTrim(LTrim(Ent99.Descreve))))
                	Inner Join {bancoSelecionado}.dbo.Empresas As E On (E.CodEmpresa = Convert(Int, RTrim(LTrim(Ent98.Descreve))) Or E.CodEmpresa = Convert(Int, RTrim(LTrim(Ent99.Descreve))))
                Where
                	Ent98.CodEntidade = 98
                	And Ent99.CodEntidade = 99
            ";

            // Closes the derived table; AlimentaListaResultados appends its Where after this
            // alias.
            return consulta + " ) As Resultados";
        }

        /// <summary>
        /// Builds the Where from the three filter fields, runs the query on the other-base
        /// connection, and fills both the ListView and tbResultados. Any failure, including in the
        /// unit lookup, ends in the catch, which shows the message; the list stays empty.
        /// </summary>
        public void AlimentaListaResultados()
        {
            var where = " Where ";
            string consulta = MontaConsulta();

            try
            {
                listaResultados.Items.Clear();
                // Clears the old table before the query runs, so if the query then fails, Exportar
                // finds no rows and asks for a new analysis.
                tbResultados.Rows.Clear();

                // Listar 1 or 0 filters on that bit; the combo's 2 (or the field's initial 0) is
                // handled by the branches: 0 keeps only unflagged rows, and 2 falls into the
                // 'both' clause.
                if (codTipoSelecionado != 0 && codTipoSelecionado != 1)
                {
                    where += "(Validar = 1 Or Validar = 0)";
                }
                else
                {
                    where += string.Format("Validar = {0}", codTipoSelecionado);
                }

                // The quoted codes are compared with an integer column, so SQL Server converts
                // them: company 5 gives "Empresa in ('0000', '0005')", matching rows for 0 and 5,
                // which keeps the general checks next to that company's rows.
                if (codEmpresaSelecionada > 0)
                {
                    where += " And Empresa in ('0000', '" + codEmpresaSelecionada.ToString().PadLeft(4, '0') + "')";
                }

                // A company alone also narrows by unit: with unit 0 and company 5, the company's
                // own unit is read from Empresas. int.Parse throws if that lookup does not return
                // digits, which reaches the catch.
                int codUnidadeConsulta = codUnidadeSelecionada;
                if (codUnidadeConsulta == 0 && codEmpresaSelecionada > 0)
                {
                    codUnidadeConsulta = int.Parse(
                            ControlaBases.Classes.AlimentaObjetos.GetBuscaCampoBases(
                                string.Format("Select Top 1 Unidade From {0}.dbo.Empresas Where CodEmpresa = {1}", NomeBancoProtegido(), codEmpresaSelecionada)
                            )
                        );
                }

                // Example: company 5 in unit 12 with Listar 'Ambos' yields " Where (Validar = 1 Or
                // Validar = 0) And Empresa in ('0000', '0005') And Unidade in ('0000', '0012')".
                if (codUnidadeConsulta > 0)
                {
                    where += " And Unidade in ('0000', '" + codUnidadeConsulta.ToString().PadLeft(4, '0') + "')";
                }

                // Replaces the table object; Exportar later reads this new instance.
                tbResultados = ControlaBases.Classes.AlimentaObjetos.GetBuscaDinamicaOutraBase(consulta + where);

                if (tbResultados.Rows.Count > 0)
                {
                    // The progress form's bar maximum is the row count, so the bar fills exactly
                    // once over the loop.
                    FormProgresso formProgresso = new FormProgresso();
                    formProgresso.Show();
                    formProgresso.pbProgresso.Maximum = tbResultados.Rows.Count;
                    formProgresso.lbStatus.Text = "Analisando Base de Dados";
                    formProgresso.Refresh();

                    foreach (DataRow row in tbResultados.Rows)
                    {
                        // The SQL already turned the bit into 'SIM'/'NÃO', so the flag is rebuilt
                        // by comparing the text.
                        bool validar = row["Validar"].ToString() == "SIM" ? true : false;

                        ListViewItem lvi = listaResultados.Items.Add(row["Id"].ToString());
                        // Codes are padded here for display only; the exported table keeps the raw
                        // values.
                        lvi.SubItems.Add(row["Empresa"].ToString().PadLeft(4, '0'));
                        lvi.SubItems.Add(row["Unidade"].ToString().PadLeft(4, '0'));
                        lvi.SubItems.Add(validar ? "SIM" : "NÃO");
                        lvi.SubItems.Add(row["Descricao"].ToString());

                        // Rows flagged to analyse get a pale yellow background, and the rest light
                        // blue.
                        lvi.BackColor =
                            validar
                            ? Color.FromArgb(255, 250, 205)
                            : Color.FromArgb(173, 216, 230);

                        formProgresso.pbProgresso.Value++;
                        // The percentage is the step over the row count, rounded by
                        // Convert.ToInt32: step 3 of 8 is 37.5, which rounds to the even 38.
                        int progresso = Convert.ToInt32(Convert.ToDouble(formProgresso.pbProgresso.Value) / Convert.ToDouble(formProgresso.pbProgresso.Maximum) * 100);
                        // The percent text is drawn straight onto the bar and is not kept; the
                        // next repaint of the bar wipes it, and the following step draws the new
                        // value.
                        using (Graphics grafico = formProgresso.pbProgresso.CreateGraphics())
                        using (Font fonte = new Font("Microsoft Sans Serif", (float)9, FontStyle.Regular))
                            grafico.DrawString(progresso.ToString() + "%", fonte, Brushes.Black,
                                new PointF(formProgresso.pbProgresso.Width / 2 - 10, formProgresso.pbProgresso.Height / 2 - 7));
                        // Lets the progress form and the list repaint during the loop, since the
                        // loop holds the UI thread.
                        Application.DoEvents();
                    }
                    // Reached only when the loop ends; an exception inside it goes to the catch
                    // with the progress form still open.
                    formProgresso.Close();
                }
                else
                {
                    // An empty result is reported as information, not as an error.
                    ControlaBases.Classes.Alert.Informacao("A consulta não retornou dados!");
                }
            }
            catch (Exception ex)
            {
                ControlaBases.Classes.Alert.Erro("Erro ao analisar a base de dados!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Fills the unit filter with an 'all units' entry (value "0") and then each unit from the
        /// analysed base, shown as a padded code and name. Setting DataSource and SelectedValue
        /// fires CboFiltroUnidade_SelectedIndexChanged, which reloads the company combo.
        /// </summary>
        private void AlimentaCboFiltroUnidade(int selectedValue = 0)
        {
            try
            {
                var itens = new List<ComboItem>();
                bool temSelected = false;

                ComboItem combo;
                combo = new ComboItem() { Value = "0", Text = "0000 - Todas as Unidades" };
                itens.Add(combo);

                // Units come ordered by code, after the fixed 'all' entry.
                var consulta = "Select CodUnidade, Unidade From " + NomeBancoProtegido() + ".dbo.Unidades Order by CodUnidade";
                DataTable dt = ControlaBases.Classes.AlimentaObjetos.GetBuscaDinamicaOutraBase(consulta);
                foreach (DataRow row in dt.Rows)
                {
                    combo = new ComboItem()
                    {
                        Value = row["CodUnidade"].ToString(),
                        Text = row["CodUnidade"].ToString().PadLeft(4, '0') + " - " + row["Unidade"].ToString()
                    };
                    itens.Add(combo);
                }

                // DisplayMember and ValueMember are set before DataSource so the first selection
                // event already sees the string Value.
                cboFiltroUnidade.DisplayMember = "Text";
                cboFiltroUnidade.ValueMember = "Value";
                cboFiltroUnidade.DataSource = itens;
                // temSelected is never set to true here, so this always selects "0".
                cboFiltroUnidade.SelectedValue = temSelected ? selectedValue.ToString() : "0";
            }
            catch (Exception ex)
            {
                ControlaBases.Classes.Alert.Erro("Erro ao tentar preencher ComboBox Unidade!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Fills the company filter with an 'all companies' entry and then the companies of the
        /// unit in codUnidadeSelecionada, or every company when that is 0. Binding fires
        /// CboFiltroEmpresa_SelectedIndexChanged, which resets codEmpresaSelecionada to the chosen
        /// value.
        /// </summary>
        private void AlimentaCboFiltroEmpresa(int selectedValue = 0)
        {
            try
            {
                var itens = new List<ComboItem>();
                bool temSelected = false;

                ComboItem comboItem;
                comboItem = new ComboItem() { Value = "0", Text = "0000 - Todas as Empresas" };
                itens.Add(comboItem);

                // The unit filter comes from the field, not from the parameter.
                var whereUnidade = codUnidadeSelecionada != 0 ? string.Format(" Where Unidade = {0}", codUnidadeSelecionada) : "";
                var consulta = "Select CodEmpresa, RazãoSocial From " + NomeBancoProtegido() + ".dbo.Empresas " + whereUnidade + " Order by CodEmpresa";
                DataTable dt = ControlaBases.Classes.AlimentaObjetos.GetBuscaDinamicaOutraBase(consulta);
                foreach (DataRow row in dt.Rows)
                {
                    comboItem = new ComboItem()
                    {
                        Value = row["CodEmpresa"].ToString(),
                        Text = row["CodEmpresa"].ToString().PadLeft(4, '0') + " - " + row["RazãoSocial"].ToString()
                    };
                    itens.Add(comboItem);
                }

                cboFiltroEmpresa.DisplayMember = "Text";
                cboFiltroEmpresa.ValueMember = "Value";
                cboFiltroEmpresa.DataSource = itens;
                // temSelected is never set to true here, so the selection is always the 'all'
                // entry "0".
                cboFiltroEmpresa.SelectedValue = temSelected ? selectedValue.ToString() : "0";
            }
            catch (Exception ex)
            {
                ControlaBases.Classes.Alert.Erro("Erro ao tentar preencher ComboBox Empresa!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Fills the Listar combo with three fixed choices whose values match the cases
        /// AlimentaListaResultados tests: 1 flagged only, 0 unflagged only, 2 both.
        /// </summary>
        private void AlimentaCboFiltroListar(int selectedValue = 0)
        {
            try
            {
                var itens = new List<ComboItem>();
                bool temSelected = false;
                ComboItem comboItem;

                comboItem = new ComboItem() { Value = "1", Text = "Apenas à Analisar" };
                itens.Add(comboItem);

                comboItem = new ComboItem() { Value = "0", Text = "Apenas à NÃO Analisar" };
                itens.Add(comboItem);

                comboItem = new ComboItem() { Value = "2", Text = "Ambos" };
                itens.Add(comboItem);

                cboFiltroListar.DisplayMember = "Text";
                cboFiltroListar.ValueMember = "Value";
                cboFiltroListar.DataSource = itens;
                // Selecting "2" makes 'Ambos' the starting choice, and the event stores 2 in
                // codTipoSelecionado.
                cboFiltroListar.SelectedValue = temSelected ? selectedValue.ToString() : "2";
            }
            catch (Exception ex)
            {
                ControlaBases.Classes.Alert.Erro("Erro ao tentar preencher ComboBox Listar!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Stores the chosen unit and reloads the company list for it, which in turn sets the
        /// company back to 'all'. SelectedValue is the ComboItem string Value, so TryParse only
        /// fails if that value isn't a number.
        /// </summary>
        private void CboFiltroUnidade_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (int.TryParse(cboFiltroUnidade.SelectedValue.ToString(), out int codSelected))
            {
                codUnidadeSelecionada = codSelected;
                AlimentaCboFiltroEmpresa(codUnidadeSelecionada);
            }
            else
            {
                ControlaBases.Classes.Alert.Atencao("Value do ComboBox é inválido!\r\nContate o desenvolvedor.");
            }
        }

        /// <summary>
        /// Stores the chosen company code; 0 means no company filter.
        /// </summary>
        private void CboFiltroEmpresa_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (int.TryParse(cboFiltroEmpresa.SelectedValue.ToString(), out int codSelected))
            {
                codEmpresaSelecionada = codSelected;
            }
            else
            {
                ControlaBases.Classes.Alert.Atencao("Value do ComboBox é inválido!\r\nContate o desenvolvedor.");
            }
        }

        /// <summary>
        /// Stores the Listar choice used by the next analysis.
        /// </summary>
        private void CboFiltroListar_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (int.TryParse(cboFiltroListar.SelectedValue.ToString(), out int codSelected))
            {
                codTipoSelecionado = codSelected;
            }
            else
            {
                ControlaBases.Classes.Alert.Atencao("Value do ComboBox é inválido!\r\nContate o desenvolvedor.");
            }
        }

        /// <summary>
        /// Writes the last analysis to a semicolon-separated file. Every column name and value is
        /// wrapped in double quotes, the header comes from the table's column names, and the file
        /// is written as big-endian UTF-16. Without rows it only asks for an analysis first.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            if (tbResultados.Rows.Count > 0)
            {
                SaveFileDialog salvarArquivo = new SaveFileDialog();
                salvarArquivo.Filter = "Arquivo CSV (*.csv)|*.csv";
                salvarArquivo.RestoreDirectory = true;
                string arquivo = "";

                if (salvarArquivo.ShowDialog() == DialogResult.OK)
                {
                    arquivo = salvarArquivo.FileName;
                    // A cancelled dialog skips the export; this check also skips an empty file
                    // name.
                    if (!arquivo.Equals(""))
                    {
                        try
                        {
                            var lines = new List<string>();
                            string[] columnNames = tbResultados.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray();
                            var header = string.Join(";", columnNames.Select(name => $"\"{name}\""));
                            lines.Add(header);
                            // ItemArray follows column order, so each line lines up with the
                            // header: Id, Empresa, Unidade, Validar, Descricao.
                            var valueLines = tbResultados.AsEnumerable().Select(row => string.Join(";", row.ItemArray.Select(val => $"\"{val}\"")));
                            lines.AddRange(valueLines);
                            File.WriteAllLines(arquivo, lines, System.Text.Encoding.BigEndianUnicode);

                            ControlaBases.Classes.Alert.Informacao("Arquivo exportado com sucesso!");
                        }
                        catch (Exception ex)
                        {
                            ControlaBases.Classes.Alert.Erro("Erro ao exportar o arquivo!\r\n" + ex.Message);
                        }
                    }
                }
            }
            else
            {
                ControlaBases.Classes.Alert.Informacao("Faça uma análise para que seja possível exportar!");
            }
        }

        /// <summary>
        /// Shows or hides the connection fields by swapping the two panel positions.
        /// </summary>
        private void BtnConexao_Click(object sender, EventArgs e)
        {
            InverterPaineis();           
        }

        /// <summary>
        /// The connection panel starts below the form's client area, so swapping positions brings
        /// it into view at the top and moves the filters out of sight; a second call restores them.
        /// </summary>
        public void InverterPaineis()
        {
            var posFiltro = GpbFiltros.Location;
            var posConexao = GpbConexao.Location;

            GpbFiltros.Location = posConexao;
            GpbConexao.Location = posFiltro;
        }

        /// <summary>
        /// Requires a server and a database name; user and password may be empty. On a good
        /// connection the new name becomes bancoSelecionado, the filters are refilled from it, the
        /// title is updated and the filter panel returns.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            if (txtServidor.Text == "")
            {
                ControlaBases.Classes.Alert.Atencao("Informe o IP/Endereço do Servidor!");
                txtServidor.Focus();
                return;
            }
            if (txtBanco.Text == "")
            {
                ControlaBases.Classes.Alert.Atencao("Informe o nome do Banco de Dados!");
                txtBanco.Focus();
                return;
            }

            if (ConectaBanco(txtServidor.Text, txtBanco.Text, txtUsuario.Text, txtSenha.Text))
            {
                bancoSelecionado = txtBanco.Text;
                // Refilling the unit combo next fires its selection event, which refills the
                // company combo again for unit 0.
                AlimentaCboFiltroEmpresa();
                AlimentaCboFiltroUnidade(0);
                this.Text = nomeTela + " '" + bancoSelecionado + "'";
                InverterPaineis();
            }
            else
            {
                ControlaBases.Classes.Alert.Atencao("Informe um Banco de Dados do Service Desktop!");
                txtBanco.Focus();
            }
        }

        /// <summary>
        /// Closes the shared other-base connection and opens a new one with the given values. Any
        /// exception is shown with the server field text and turns into false; true means no
        /// exception was raised.
        /// </summary>
        private bool ConectaBanco(string servidor, string banco, string usuario, string senha)
        {
            try
            {
                ControlaBases.Classes.Persist.connOutraBase.Close();
                ControlaBases.Classes.Persist.GetConexaoOutraBase(servidor, banco, usuario, senha);

                return true;
            }
            catch (Exception ex)
            {
                ControlaBases.Classes.Alert.Erro("Erro ao abrir conexão com o Servidor: " + txtServidor.Text.Trim() + "!\r\n" + ex.Message);
                return false;
            }
        }
    }
}
