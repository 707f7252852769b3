/*
 * Queries process records (ProcessoChamado) matching a FiltroProcessos over a single SQL Server
 * connection opened in the constructor. BuscarProcessosUsuario asks
 * CriarFiltroBuscarProcessosUsuario for the Where text, which begins with CriarFiltroStatus's
 * status condition and then appends base, date and user conditions. The base and user values
 * travel as @base and @usuario parameters, and the dates are written into the text as yyyy-MM-dd
 * literals. The rows are mapped to Processo objects and returned in an already completed Task.
 */
using DBControl.Domain.Interfaces;
using DBControl.Domain.Models;
using DBControl.Domain.Shared;
using DBControl.Infra.Commons;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace DBControl.Infra.Repositories
{
    public class ProcessosRepository : IProcessosRepository, IDisposable
    {
        private readonly SqlConnection _conexao;
        private readonly string _stringConexao;

        public ProcessosRepository(string stringConexao)
        {
            _stringConexao = stringConexao;
            _conexao = new ConnectionFactory().CriarConexao(stringConexao).Result;
        }

        public void Dispose() => _conexao.Dispose();

        /// <summary>
        /// The filter text and the parameter list are built separately from the same filter, and
        /// each row's user name comes from a subquery on usuarios.
        /// </summary>
        public Task<IEnumerable<Processo>> BuscarProcessosUsuario(FiltroProcessos filtro)
        {
            var filtroClausula = CriarFiltroBuscarProcessosUsuario(filtro);

            var query = $@"
                Select
	                P.ProcessoChamado_id Id, 
	                P.NomeEmpresa, 
	                P.Chamado Ticket, 
	                P.Base, 
	                P.DataInicio,
	                P.DataConclusao, 
	                P.Analise, 
	                P.Usuario_id UsuarioId, 
	                (Select Nome From usuarios U Where U.id = P.Usuario_id) as UsuarioNome, 
	                P.Status, 
	                P.Movidesk
                From
	                ProcessoChamado P
                Where {filtroClausula}
            ";

            using (SqlCommand command = _conexao.CreateCommand())
            {
                using (DataTable dt = new DataTable())
                {
                    command.CommandText = query;

                    // These conditions must stay identical to the ones in
                    // CriarFiltroBuscarProcessosUsuario: a clause naming @base or @usuario without
                    // its parameter makes SQL Server reject the query.
                    if (!string.IsNullOrWhiteSpace(filtro.Base))
                        command.Parameters.AddWithValue("@base", filtro.Base);

                    if (!string.IsNullOrWhiteSpace(filtro.Usuario))
                        command.Parameters.AddWithValue("@usuario", filtro.Usuario);

                    dt.Load(command.ExecuteReader());

                    var listaProcessos = new List<Processo>();

                    foreach (DataRow dr in dt.Rows)
                    {
                        var processo = new Processo
                        {
                            Id = dr["Id"].DefaultInt(),
                            NomeEmpresa = dr["NomeEmpresa"].DefaultString(""),
                            TicketMovidesk = dr["Ticket"].DefaultInt(),
                            Base = new Base(dr["Base"].DefaultString("")),
                            DataInicio = dr["DataInicio"].DefaultDateTime(),
                            DataConclusao = dr["DataConclusao"].DefaultDateTime(),
                            Analise = dr["Analise"].DefaultInt(),
                            UsuarioId = dr["UsuarioId"].DefaultInt(),
                            UsuarioNome = dr["UsuarioNome"].DefaultString(""),
                            Status = dr["Status"].DefaultString(""),
                            Movidesk = dr["Movidesk"].DefaultBoolean(true)
                        };

                        listaProcessos.Add(processo);
                    }

                    return Task.FromResult(listaProcessos.AsEnumerable());
                }
            }
        }

        /// <summary>
        /// Without DataInicio the lower bound is today, so an empty filter returns only processes
        /// started today or later; the upper bound is added only when DataFinal has a value.
        /// </summary>
        private string CriarFiltroBuscarProcessosUsuario(FiltroProcessos filtro)
        {
            var filtroClausula = CriarFiltroStatus(filtro.Status);

            // The leading space keeps the status condition apart from the Where keyword it
            // follows.
            filtroClausula = " " + filtroClausula;

            // Filtrar por Base
            if (!string.IsNullOrWhiteSpace(filtro.Base))
            {
                // The base text matches a substring of either the ticket or the base, and IsNull
                // lets rows with a null Base still compare as an empty string.
                filtroClausula += $" And (Chamado Like '%' + @base + '%'";
                filtroClausula += $" Or IsNull(Base, '') Like '%' + @base + '%')";
            }

            // Filtrar Inicio
            filtroClausula += $" And Convert(Date, DataInicio) >= '{(filtro.DataInicio ?? DateTime.Now).ToString("yyyy-MM-dd")}'";

            // Filtrar Final
            if (filtro.DataFinal.HasValue)
                filtroClausula += $" And Convert(Date, DataInicio) <= '{(filtro.DataFinal ?? DateTime.Now).ToString("yyyy-MM-dd")}'";

            // Filtrar por usuario
            if (!string.IsNullOrWhiteSpace(filtro.Usuario))
                filtroClausula += $" And Usuario_id = (Select ID From Usuarios U where U.Nome = @usuario)";

            // The user subquery must resolve to at most one Id: a shared name makes SQL Server
            // fail, and an unknown name yields no rows.
            return filtroClausula;
        }

        /// <summary>
        /// Maps the display status to a condition on the Status column, for example "Aberto/Em
        /// Desenv." becomes Status in ('A', 'D').
        /// </summary>
        private string CriarFiltroStatus(string status)
        {
            switch (status)
            {
                case "Aberto":
                    return $"Status like 'A'";
                case "Fechado":
                    return $"Status like 'F'";
                case "Em Desenvolvimento":
                    return $"Status like 'D'";
                case "Aberto/Em Desenv.":
                    return $"Status in ('A', 'D')";
                default:
                    // Any other value, null included, gives like '%', which matches every row with
                    // a non-null Status.
                    return $"Status like '%'";
            }
        }
    }
}
