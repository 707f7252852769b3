/*
 * Reads and writes user and access-log rows in SQL Server through one connection opened in the
 * constructor and held until Dispose. Every method runs synchronously and returns an already
 * completed task. All lookups share one SELECT template whose @Where marker is swapped for a
 * filter before running. Rows are mapped by CriarObjetoUsuario, and a lookup that finds nothing
 * returns an empty Usuario instead of null. Gravar picks insert or update from the user's Id.
 * GravarLogAcesso adds an access row and then trims older rows through EliminaLogsVencidos. Most
 * methods rethrow failures as a plain Exception that carries only the original message.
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
    public class UsuarioRepository : Repository, IUsuarioRepository, IDisposable
    {
        /// <summary>
        /// One connection serves every command. Each reader is fully drained by DataTable.Load
        /// before the method returns, so commands never overlap on it.
        /// </summary>
        private readonly SqlConnection _conexao;
        private readonly string _stringConexao;

        public UsuarioRepository(string stringConexao)
        {
            _stringConexao = stringConexao;
            // Opening happens here, so a bad connection string or login throws from the
            // constructor.
            _conexao = new ConnectionFactory().CriarConexao(stringConexao).Result;
        }

        /// <summary>
        /// After this, any method on the instance fails because its only connection is closed.
        /// </summary>
        public void Dispose() => _conexao.Dispose();

        public Task<Usuario> Buscar(string email)
        {
            try
            {
                // "@Where" is a text marker in the template, not an SQL parameter. Here it becomes
                // a filter that uses the real @Email parameter bound below.
                var sql = CriarQueryBuscaUsuario().Replace("@Where", "Where u.Email = @Email");

                using (SqlCommand cmd = _conexao.CreateCommand())
                {
                    using (var dt = new DataTable())
                    {
                        cmd.CommandText = sql;
                        // A null email is sent as an empty string, so it matches only users whose
                        // stored email is empty.
                        cmd.Parameters.AddWithValue("@Email", email ?? string.Empty);
                        dt.Load(cmd.ExecuteReader());
                        // If several users share the email, the template's ORDER BY u.nome makes
                        // the alphabetically first name win.
                        if (dt.Rows.Count <= 0)
                            return Task.FromResult(new Usuario());

                        return Task.FromResult(CriarObjetoUsuario(dt.Rows[0]));
                    }
                }

            }
            catch (Exception ex)
            {
                // Only the message text survives; the original exception is not attached as
                // InnerException, so its type and stack are lost.
                throw new Exception("Erro ao tentar BuscarUsuario: " + email + "\n\n" + ex.Message);
            }

        }

        public Task<Usuario> Buscar(int id)
        {
            try
            {
                // The int is written straight into the SQL text. For example, id 5 gives "Where
                // u.id = 5 ".
                var sql = CriarQueryBuscaUsuario().Replace("@Where", $"Where u.id = {id} ");

                using (SqlCommand cmd = _conexao.CreateCommand())
                {
                    using (var dt = new DataTable())
                    {
                        cmd.CommandText = sql;
                        dt.Load(cmd.ExecuteReader());
                        if (dt.Rows.Count <= 0)
                            return Task.FromResult(new Usuario());

                        return Task.FromResult(CriarObjetoUsuario(dt.Rows[0]));
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception($"Erro ao tentar BuscarUsuario: {id}\n\n{ex.Message}");
            }
        }

        public Task<IEnumerable<Usuario>> BuscarTodos()
        {
            // Removing the marker leaves no filter, so every user is returned, ordered by name.
            // There is no try/catch here, so database errors reach the caller unwrapped.
            var sql = CriarQueryBuscaUsuario().Replace("@Where", "");

            using (SqlCommand cmd = _conexao.CreateCommand())
            {
                using (var dt = new DataTable())
                {
                    cmd.CommandText = sql;
                    dt.Load(cmd.ExecuteReader());
                    var usuarioList = new List<Usuario>();
                    foreach (DataRow rowData in dt.Rows)
                    {
                        usuarioList.Add(CriarObjetoUsuario(rowData));
                    }

                    return Task.FromResult(usuarioList.AsEnumerable());
                }
            }

        }

        public Task Gravar(Usuario usuario)
        {
            try
            {
                // Only the four string fields go in as parameters; numbers and flags are written
                // into the SQL text by CriarQueryGravacao. Null strings are stored as empty
                // strings.
                var sql = CriarQueryGravacao(usuario);

                using (SqlCommand cmd = _conexao.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Parameters.AddWithValue("@Nome", usuario.Nome ?? string.Empty);
                    cmd.Parameters.AddWithValue("@Email", usuario.Email ?? string.Empty);
                    cmd.Parameters.AddWithValue("@Senha", usuario.Senha ?? string.Empty);
                    cmd.Parameters.AddWithValue("@IdMovidesk", usuario.IdMovidesk ?? string.Empty);
                    cmd.ExecuteNonQuery();
                    return Task.CompletedTask;
                }

            }
            catch (Exception ex)
            {
                // The null-conditional operators keep message building from throwing a second time
                // when usuario is null. The Id > 0 test matches the insert/update choice in
                // CriarQueryGravacao.
                throw new Exception($"Erro ao tentar {(usuario?.Id > 0 ? "Editar" : "Gravar")} o usuario {usuario?.Nome?.ToUpper()}" + "\n\n" + ex.Message);
            }
        }

        public Task GravarLogAcesso(int id, string descricao, string versao, string computador)
        {
            try
            {
                // The timestamp comes from the database server clock through GETDATE, not from the
                // client machine.
                var sql = $@"
                    Insert Into
                        acessos(usuarios_id, versao, computador, data)
                    Values (
                        {id},
                        @Versao,
                        @Computador,
                        GETDATE()
                    )";

                using (SqlCommand cmd = _conexao.CreateCommand())
                {
                    cmd.Connection = _conexao;
                    cmd.CommandText = sql;
                    cmd.Parameters.AddWithValue("@Versao", versao ?? string.Empty);
                    cmd.Parameters.AddWithValue("@Computador", computador ?? string.Empty);
                    cmd.ExecuteNonQuery();
                }

                // This runs after the insert, so the new row counts toward the limit. It is
                // synchronous, so trimming finishes before this method returns.
                EliminaLogsVencidos(id); //manter apenas os logs dos ultimos 10 acessos.

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                throw new Exception($"Erro ao tentar GravarLogVersao:\n\n{ex.Message}");
            }
        }

        public Task AlterarSenha(int id, string hashSenha)
        {
            try
            {

                // The hash is stored as given in campo2 of the DadoEntidade row matching both the
                // id and Entidade_id 1. The usuarios table is not touched here.
                var sql = $@"
                Update
                    DadoEntidade 
                Set 
                    campo2 = @HashSenha
                Where 
                    Entidade_id = 1 
                    And DadoEntidade_id = {id}
                ";

                using (SqlCommand cmd = _conexao.CreateCommand())
                {
                    cmd.Connection = _conexao;
                    cmd.CommandText = sql;
                    cmd.Parameters.AddWithValue("@HashSenha", hashSenha ?? string.Empty);
                    cmd.ExecuteNonQuery();

                    return Task.CompletedTask;
                }

            }
            catch (Exception ex)
            {

                throw new Exception($"Erro ao tentar AlterarSenha:\n\n{ex.Message}");
            }
        }

        public Task ResetarSenha(int id)
        {
            try
            {

                // Overwrites senha with the fixed literal in the statement. An id that matches no
                // row updates nothing and raises no error.
                var sql = $@"
                    Update
                        usuarios 
                    Set 
                        senha = '<DEFAULT_PASSWORD_HASH>'
                    Where 
                        id = {id}
                    ";

                using (SqlCommand cmd = _conexao.CreateCommand())
                {
                    cmd.Connection = _conexao;
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();

                    return Task.CompletedTask;
                }

            }
            catch (Exception ex)
            {

                // Source is set so a handler can tell which operation failed without parsing the
                // message.
                throw new Exception($"Erro ao tentar ResetarSenha:\n\n{ex.Message}") { Source = "ResetarSenha" };
            }
        }

        public Task Remover(int id)
        {
            try
            {
                // Access rows are deleted before the user row in the same batch, so no acessos row
                // is left holding the removed user's id.
                var sql = $@"
                    Delete acessos Where usuarios_id = {id};
                    Delete usuarios Where id = {id};
                    ";

                using (SqlCommand cmd = _conexao.CreateCommand())
                {
                    cmd.Connection = _conexao;
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();

                    return Task.CompletedTask;
                }

            }
            catch (Exception ex)
            {

                throw new Exception($"Erro ao tentar Remover usuário Id {id}\n\n{ex.Message}");
            }
        }

        public Task<Usuario> BuscarPorIdMovidesk(string idMovidesk)
        {
            try
            {
                //Passo o where para para eu poder reaproveitar o Sql para buscar dados especificos
                var sql = CriarQueryBuscaUsuario().Replace("@Where", "Where u.id_movidesk = @IdMovidesk");

                using (SqlCommand cmd = _conexao.CreateCommand())
                {
                    using (var dt = new DataTable())
                    {
                        cmd.CommandText = sql;
                        // A null id is sent as DBNull. Because "= NULL" matches nothing in SQL,
                        // the result is the empty Usuario; Buscar(string) instead turns null into
                        // an empty string.
                        cmd.Parameters.AddWithValue("@IdMovidesk", (object)idMovidesk ?? DBNull.Value);
                        dt.Load(cmd.ExecuteReader());
                        if (dt.Rows.Count <= 0)
                            return Task.FromResult(new Usuario());

                        return Task.FromResult(CriarObjetoUsuario(dt.Rows[0]));
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao tentar BuscarIdMovidesk: " + idMovidesk + "\n\n" + ex.Message);
            }
        }

        public Task EliminaLogsVencidos(int idUsuario, int limiteLogs = 10)
        {
            // Worked example: a user with 13 access rows and the default limit of 10 gets @Qntd =
            // 3, so the 3 rows with the oldest data are deleted. At exactly 10 rows, or fewer,
            // nothing is deleted. Rows with equal dates at the cut-off are removed in no fixed
            // order.
            var sql = $@"
                Declare @Qntd int;
                If (
	                Select Count(1) Qntd 
	                From acessos
	                Where
		                usuarios_id = {idUsuario}
                ) > {limiteLogs}
                Begin
	                Select @Qntd = Count(1) - {limiteLogs}
	                From acessos
	                Where
		                usuarios_id = {idUsuario};
                    
                    Delete acessos
	                From
		                acessos
	                Where
		                usuarios_id = {idUsuario}
		                And id In (
			                Select Top (@Qntd) a.id 
			                From acessos a 
			                Where a.usuarios_id = {idUsuario}
			                Order By a.data
		                );
                End
            ";

            // There is no try/catch here, so errors reach GravarLogAcesso, which wraps them.
            using (SqlCommand cmd = _conexao.CreateCommand())
            {
                cmd.Connection = _conexao;
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Column names must match the aliases in CriarQueryBuscaUsuario. A renamed alias makes the
        /// DataRow indexer throw ArgumentException for the missing column.
        /// </summary>
        private Usuario CriarObjetoUsuario(DataRow rowUsuario)
        {
            return new Usuario()
            {
                Id = rowUsuario["Id"].DefaultInt(),
                CodOraculo = rowUsuario["CodOraculo"].DefaultInt(),
                Nome = rowUsuario["Nome"].DefaultString(),
                NomePC = rowUsuario["NomePC"].DefaultString(),
                Email = rowUsuario["Email"].DefaultString(),
                Senha = rowUsuario["Senha"].DefaultString(),
                Versao = rowUsuario["Versao"].DefaultString(),
                IdMovidesk = rowUsuario["IdMovidesk"].DefaultString(),
                Administrador = rowUsuario["Administrador"].DefaultBoolean(),
                Desenvolvedor = rowUsuario["Desenvolvedor"].DefaultBoolean(),
                Lider = rowUsuario["Lider"].DefaultBoolean(),
                AutorizaRestauracao = rowUsuario["AutorizaRestauracao"].DefaultBoolean()
            };
        }

        private string CriarQueryBuscaUsuario()
        {
            // The left join takes the access row with the highest id per user, so NomePC and
            // Versao come from that user's latest access, and users with no access still appear.
            // The @Where marker sits between FROM and ORDER BY, so every replacement lands in the
            // right spot, and it must be replaced before running.
            return @"
                Select
                    u.id Id,
                    u.cod_oraculo CodOraculo,
                    u.nome Nome,
                    a.computador NomePC,
                    u.email Email,
                    u.senha Senha,
                    a.versao Versao,
                    u.id_movidesk IdMovidesk,
                    u.administrador Administrador,
                    u.desenvolvedor Desenvolvedor,
                    u.lider Lider,
                    u.autoriza_restauracao AutorizaRestauracao
                From
                    usuarios u
                    Left Join acessos a On a.id = (Select Top 1 au.id From acessos au Where au.usuarios_id = u.id Order By au.id Desc)
                @Where
                Order by
                    u.nome";
        }

        private string CriarQueryGravacao(Usuario usuario)
        {
            // Id above zero means update the existing row; zero or a negative Id means insert a
            // new one.
            var isEditar = usuario.Id > 0;
            var sql = string.Empty;
            if (isEditar)
                sql = $@"
                    Update
                        usuarios 
                    Set 
                        cod_oraculo = {usuario.CodOraculo},
                        nome = @Nome,
                        email = @Email,
                        senha = @Senha,
                        id_movidesk = @IdMovidesk,
                        administrador = {(usuario.Administrador ? "1" : "0")},
                        desenvolvedor = {(usuario.Desenvolvedor ? "1" : "0")},
                        lider = {(usuario.Lider ? "1" : "0")},
                        autoriza_restauracao = {(usuario.AutorizaRestauracao ? "1" : "0")}
                    Where 
                        id = {usuario.Id};
                ";
            else
                sql = $@"
                    Insert Into usuarios(cod_oraculo, nome, email, senha, id_movidesk, administrador, desenvolvedor, lider, autoriza_restauracao)
		            Values (
                        1,
                        @Nome,
                        @Email,
                        @Senha,
                        @IdMovidesk,
                        {(usuario.Administrador ? '1' : '0')},
                        {(usuario.Desenvolvedor ? '1' : '0')},
                        {(usuario.Lider ? '1' : '0')},
                        {(usuario.AutorizaRestauracao ? '1' : '0')}
                    )
                ";

            return sql;
        }
    }
}
