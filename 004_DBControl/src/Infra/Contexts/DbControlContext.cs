using DBControl.Infra.Commons;
using DBControl.Infra.Repositories;
using System.Data.SqlClient;

namespace DBControl.Infra.Contexts
{
    public class DbControlContext
    {
        private readonly SqlConnection _conexao;
        private string _stringConexao;
        public UsuarioRepository Usuario { get; set; }
        public ProcessosRepository Processos { get; set; }

        public BaseRepository Base { get; set; }

        /// <summary>
        /// Opens its own connection and each repository opens another, so one context holds four
        /// open connections.
        /// </summary>
        public DbControlContext(string stringConexao)
        {
            _stringConexao = stringConexao;
            _conexao = new ConnectionFactory().CriarConexao(stringConexao).Result;
            Usuario = new UsuarioRepository(stringConexao);
            Processos = new ProcessosRepository(stringConexao);
            Base = new BaseRepository(stringConexao);
        }

        /// <summary>
        /// Base is not recreated, so it keeps the previous connection string; the earlier
        /// repositories' connections are not closed.
        /// </summary>
        public void RecriarContexto(string stringConexao)
        {
            Usuario = new UsuarioRepository(stringConexao);
            Processos = new ProcessosRepository(stringConexao);
            _stringConexao = stringConexao;
        }
    }
}
