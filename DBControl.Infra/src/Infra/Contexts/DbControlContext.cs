/*
 * Groups the user, process and base repositories over one connection string. Each repository opens
 * its own connection, and the context opens a fourth one of its own. RecriarContexto disposes and
 * rebuilds only the three repositories, so _conexao stays on the original string. Dispose releases
 * all four connections.
 */
using DBControl.Infra.Commons;
using DBControl.Infra.Repositories;
using System;
using System.Data.SqlClient;

namespace DBControl.Infra.Contexts
{
    public class DbControlContext : IDisposable
    {
        private readonly SqlConnection _conexao;
        private string _stringConexao;
        public UsuarioRepository Usuario { get; set; }
        public ProcessosRepository Processos { get; set; }

        public BaseRepository Base { get; set; }

        public DbControlContext(string stringConexao)
        {
            _stringConexao = stringConexao;
            // Result is read from an already completed task, so it does not block. A failed Open
            // throws out of the constructor before any repository is created.
            _conexao = new ConnectionFactory().CriarConexao(stringConexao).Result;
            Usuario = new UsuarioRepository(stringConexao);
            Processos = new ProcessosRepository(stringConexao);
            Base = new BaseRepository(stringConexao);
        }

        /// <summary>
        /// Closes the repositories' connections and opens them again on the new connection string.
        /// </summary>
        public void RecriarContexto(string stringConexao)
        {
            // The old repositories are disposed first so their connections close before the
            // replacements open theirs.
            Usuario.Dispose();
            Processos.Dispose();
            Base.Dispose();
            Usuario = new UsuarioRepository(stringConexao);
            Processos = new ProcessosRepository(stringConexao);
            Base = new BaseRepository(stringConexao);
            _stringConexao = stringConexao;
        }

        public void Dispose()
        {
            // The context's own connection is disposed together with every repository's
            // connection, so none of them can be used afterwards.
            _conexao.Dispose();
            Usuario.Dispose();
            Processos.Dispose();
            Base.Dispose();
        }
    }
}
