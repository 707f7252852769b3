/*
 * Runs fixed SQL queries over one SQL Server connection to list and count database bases, read day
 * settings, and check whether a database exists. The constructor opens the connection through
 * ConnectionFactory, and every query method creates its command on it. Each method runs the
 * command synchronously with ExecuteReader, loads the rows into a DataTable and maps them to Base,
 * BaseGenerica, int or bool values. Every method hands back an already completed Task built with
 * Task.FromResult. Dispose closes the shared connection, so the repository must not be used after
 * it.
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
    public class BaseRepository : IBaseRepository, IDisposable
    {
        /// <summary>
        /// Shared by every query method through CreateCommand; it is opened once here and released
        /// only by Dispose.
        /// </summary>
        private readonly SqlConnection _conexao;
        private readonly string _stringConexao;

        public BaseRepository(string stringConexao)
        {
            _stringConexao = stringConexao;
            // .Result blocks the constructor until the factory's task completes, and any failure
            // surfaces wrapped in an AggregateException.
            _conexao = new ConnectionFactory().CriarConexao(stringConexao).Result;
        }

        public void Dispose() => _conexao.Dispose();

        /// <summary>
        /// Returns the descriptions of DadoEntidade rows with entity id 7 and Campo2 '1', ordered
        /// by name and each wrapped in a Base; no matching rows gives an empty sequence.
        /// </summary>
        public Task<IEnumerable<Base>> BuscarBasesGenericas()
        {
            var query = $@"
                Select descricao as Nome 
                From DadoEntidade 
                Where 
	                Entidade_id = 7 
	                And Campo2 = '1'
                Order By descricao
                ";

            using (SqlCommand command = _conexao.CreateCommand())
            {
                using (DataTable dt = new DataTable())
                {
                    command.CommandText = query;

                    // DataTable.Load reads the reader to its end, so all rows are in memory before
                    // mapping and before the command is disposed.
                    dt.Load(command.ExecuteReader());

                    var listaBases = new List<Base>();

                    foreach (DataRow dr in dt.Rows)
                    {
                        listaBases.Add(new Base(dr["Nome"].ToString()));
                    }

                    return Task.FromResult(listaBases.AsEnumerable());
                }
            }
        }

        /// <summary>
        /// Lists the distinct bases of the user's processes whose status is not 'F', leaving out
        /// any base listed under entity 7 with Campo2 '0'.
        /// </summary>
        public Task<IEnumerable<Base>> BuscarBasesUsuario(int idUsuario)
        {
            // idUsuario is interpolated straight into the text, and Group By Base collapses
            // repeated bases so each base appears once.
            var query = $@"
                Select Base Nome
                From ProcessoChamado 
                Where 
	                Status Not In ('F') 
	                And Usuario_id = {idUsuario} 
                    And Base Not In (Select descricao as Base From DadoEntidade where entidade_id = 7 And Campo2 = '0') 
                Group By Base 
                ";

            using (SqlCommand command = _conexao.CreateCommand())
            {
                using (DataTable dt = new DataTable())
                {
                    command.CommandText = query;

                    dt.Load(command.ExecuteReader());

                    var listaBases = new List<Base>();

                    foreach (DataRow dr in dt.Rows)
                    {
                        listaBases.Add(new Base(dr["Nome"].ToString()));
                    }

                    return Task.FromResult(listaBases.AsEnumerable());
                }
            }
        }

        /// <summary>
        /// Reads the day count from one fixed DadoEntidade row; if that row is missing the method
        /// returns 1.
        /// </summary>
        public Task<int> BuscarDiasAvalicao()
        {
            var query = $@"
                Select
		            Campo1 Dias
	            From 
		            DadoEntidade
	            Where 
		            Entidade_id = 11
		            And DadoEntidade_Id = 2254082
                ";

            using (SqlCommand command = _conexao.CreateCommand())
            {
                using (DataTable dt = new DataTable())
                {
                    command.CommandText = query;

                    dt.Load(command.ExecuteReader());

                    if (dt.Rows.Count <= 0)
                        return Task.FromResult(1);

                    // int.Parse throws FormatException when Campo1 is not integer text, and a
                    // DBNull value becomes an empty string, which also throws.
                    return Task.FromResult(int.Parse(dt.Rows[0]["Dias"].ToString()));
                }
            }
        }

        /// <summary>
        /// Same shape as BuscarDiasAvalicao for a different fixed row of entity 12, with the same
        /// fallback of 1 and the same parse failure on non-numeric text.
        /// </summary>
        public Task<int> BuscarDiasExclusaoBasesGenericas()
        {
            var query = $@"
                Select Campo1 Dias
		        From DadoEntidade 
		        Where 
			        Entidade_id = 12 
			        And DadoEntidade_id = 2266076
                ";

            using (SqlCommand command = _conexao.CreateCommand())
            {
                using (DataTable dt = new DataTable())
                {
                    command.CommandText = query;

                    dt.Load(command.ExecuteReader());

                    if (dt.Rows.Count <= 0)
                        return Task.FromResult(1);

                    return Task.FromResult(int.Parse(dt.Rows[0]["Dias"].ToString()));
                }
            }
        }

        /// <summary>
        /// Counts three groups of entity-7 bases that also have a Bases row whose ExcluiAutomatico
        /// is null or 1: bases with Campo2 1 older than dias days, those same bases with no open
        /// process, and bases with Campo2 not 1 and no open process, whatever their age.
        /// </summary>
        public Task<int[]> BuscarInfoBasesGenericas(int dias)
        {
            // Campo1 is treated as dd/MM/yyyy text: the substrings at positions 7, 4 and 1 are
            // rejoined as yyyy-MM-dd before DATEDIFF. With dias = 30, a date 31 days back counts,
            // but a date exactly 30 days back does not.
            var query = $@"
                Select
	                (
	                Select Count(1) Qndt
	                From DadoEntidade 
	                Where 
		                Entidade_Id = 7 
		                And Campo2 = 1 
		                And DATEDIFF(
			                DAY, 
			                CONCAT(
				                SUBSTRING(campo1, 7, 4), '-', 
				                SUBSTRING(campo1, 4, 2), '-', 
				                SUBSTRING(campo1, 1, 2)
			                ), 
			                GetDATE()
		                ) > {dias} 
		                And (Select Count(1) From Bases b Where b.Base = Descricao and Isnull(ExcluiAutomatico, 1) = 1) > 0
	                ) BasesInativar,
	                (
	                Select Count(1) Qndt
	                From DadoEntidade 
	                Where 
		                Entidade_Id = 7 
		                And Campo2 = 1  
		                And (Select Count(1) From ProcessoChamado pc Where pc.Status != 'F' And pc.Base = Descricao) = 0 
		                And DATEDIFF(
			                DAY, 
			                CONCAT(
				                SUBSTRING(campo1, 7, 4), '-', 
				                SUBSTRING(campo1, 4, 2), '-', 
				                SUBSTRING(campo1, 1, 2)
			                ), 
			                GetDATE()
		                ) > {dias}  
		                And (Select Count(1) From Bases b Where b.Base = Descricao and Isnull(ExcluiAutomatico, 1) = 1) > 0
	                ) BasesAtivasExcluir,
	                (
	                Select Count(1) 
	                From DadoEntidade 
	                Where 
		                Entidade_Id = 7
		                And Campo2 != 1  
		                And (Select Count(1) From ProcessoChamado pc Where pc.Status != 'F' And pc.Base = Descricao) = 0 
		                And (Select Count(1) From Bases b Where b.Base = Descricao and Isnull(ExcluiAutomatico, 1) = 1) > 0
	                ) BasesInativasExcluir
                ";

            // Starts as three zeros, which is what the caller gets when no row comes back.
            var listaQuantidades = new int[3];

            using (SqlCommand command = _conexao.CreateCommand())
            {
                using (DataTable dt = new DataTable())
                {
                    command.CommandText = query;

                    dt.Load(command.ExecuteReader());

                    if (dt.Rows.Count <= 0)
                        return Task.FromResult(listaQuantidades);

                    // The array order is fixed: index 0 is BasesInativar, index 1 is
                    // BasesAtivasExcluir and index 2 is BasesInativasExcluir.
                    listaQuantidades[0] = int.Parse(dt.Rows[0]["BasesInativar"].ToString());
                    listaQuantidades[1] = int.Parse(dt.Rows[0]["BasesAtivasExcluir"].ToString());
                    listaQuantidades[2] = int.Parse(dt.Rows[0]["BasesInativasExcluir"].ToString());

                    return Task.FromResult(listaQuantidades);
                }
            }
        }

        /// <summary>
        /// Checks sys.databases for a database with this exact name and passes the name as a
        /// parameter rather than splicing it into the text.
        /// </summary>
        public Task<bool> ExisteBase(string @base)
        {
            var query = $@"
                Select Count (1) as Qtde
		        From sys.databases 
		        Where 
			        name = @base 
                ";

            using (SqlCommand command = _conexao.CreateCommand())
            {
                using (DataTable dt = new DataTable())
                {
                    command.CommandText = query;
                    // A null name is sent as DBNull, and name = NULL matches no row, so the count
                    // is 0 and the method returns false.
                    command.Parameters.AddWithValue("@base", (object)@base ?? DBNull.Value);

                    dt.Load(command.ExecuteReader());

                    if (dt.Rows.Count <= 0)
                        return Task.FromResult(false);

                    return Task.FromResult(dt.Rows[0]["Qtde"].DefaultInt(0) > 0);
                }
            }
        }

        /// <summary>
        /// filtrosConsulta is appended as-is after the entity-7 condition, so it must be empty or
        /// begin with a connector such as And.
        /// </summary>
        public Task<List<BaseGenerica>> GetBasesGenericas(string filtrosConsulta)
        {
            // sys.master_files.size counts 8 KB pages, so for example 1280 pages × 8 = 10240 KB, /
            // 1024 = 10 MB. Only data files (type 0) are summed, and Coalesce turns a base with no
            // database into 0. The inner Join with Usuarios drops rows whose Codigo matches no
            // user.
            var sqlQuery = $@"
                Select
                    de.DadoEntidade_id As Id,
                    de.Descricao,
                    de.Campo1 As UltimaRestauracao,
                    usu.Nome As UsuarioRestauracao,
                    Coalesce((Select
                        Sum((mf.size*8)/1024)
                     From
                        sys.master_files As mf
                     Join
                        sys.databases As db On db.database_id = mf.database_id
                     Where
                        mf.type = 0 /*0 = Rows, 1 = Log*/
                     And db.name COLLATE DATABASE_DEFAULT = de.Descricao), 0) As TamanhoBancoMb,
                    de.Campo2 As Status,
                    (Select Count(1) From ProcessoChamado Where Status != 'F' And Base = de.Descricao) As Processos
                From 
                    DadoEntidade As de
                Join
                    Usuarios As usu
                On
                    de.Codigo = usu.Id
                Where 
                    de.Entidade_id = 7
                {filtrosConsulta}
                Order By
                    de.Descricao,
                    UltimaRestauracao";

            using (SqlCommand command = _conexao.CreateCommand())
            {
                using (DataTable dt = new DataTable())
                {
                    command.CommandText = sqlQuery;

                    dt.Load(command.ExecuteReader());

                    var bases = new List<BaseGenerica>();

                    foreach (DataRow dr in dt.Rows)
                    {
                        // Convert.ToDateTime throws when UltimaRestauracao is null or is text it
                        // cannot parse, and Status is true only when Campo2 is exactly "1".
                        var baseGenerica = new BaseGenerica
                        {
                            Codigo = Convert.ToInt32(dr["Id"]),
                            Nome = dr["Descricao"].ToString(),
                            UltimaRestauracao = Convert.ToDateTime(dr["UltimaRestauracao"]),
                            UsuarioRestauracao = dr["UsuarioRestauracao"].ToString(),
                            TamanhoMb = Convert.ToDouble(dr["TamanhoBancoMb"]),
                            Status = dr["Status"].ToString() == "1",
                            Processos = Convert.ToInt32(dr["Processos"])
                        };

                        bases.Add(baseGenerica);
                    }

                    return Task.FromResult(bases);
                }
            }
        }
    }
}
