/*
 * Opens SQL Server connections and builds connection strings for them. Both CriarConexao overloads
 * open the connection synchronously and hand it back inside an already completed Task, so the
 * caller owns an open connection and must dispose it. TentativaConexao builds on the four-part
 * overload and closes the connection again before returning.
 */
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace DBControl.Infra.Commons
{
    public class ConnectionFactory
    {
        /// <summary>
        /// Success means the opened connection reports Open, and the connection is closed after. A
        /// failed login throws from Open instead of returning false.
        /// </summary>
        public async Task<bool> TentativaConexao(string servidor, string @base, string usuario, string senha)
        {
            using (var conexao = await CriarConexao(servidor, @base, usuario, senha))
                return conexao.State == ConnectionState.Open;
        }

        public Task<SqlConnection> CriarConexao(string servidor, string @base, string usuario, string senha)
        {
            string stringConexao = CriarStringConexao(servidor, @base, usuario, senha);

            SqlConnection conexao = new SqlConnection(stringConexao);
            // Open runs before any Task exists, so a bad server or login throws straight out of
            // this call rather than through the returned task.
            conexao.Open();

            return Task.FromResult(conexao);
        }

        public Task<SqlConnection> CriarConexao(string stringConexao)
        {
            SqlConnection conexao = new SqlConnection(stringConexao);
            conexao.Open();

            return Task.FromResult(conexao);
        }

        public string CriarStringConexao(string servidor, string @base, string usuario, string senha)
        {
            // The builder escapes values containing separators such as ';'. PersistSecurityInfo
            // true keeps the password readable in the connection's ConnectionString after it
            // opens.
            return new SqlConnectionStringBuilder()
            {
                DataSource = servidor,
                InitialCatalog = @base,
                UserID = usuario,
                Password = senha,
                PersistSecurityInfo = true
            }.ToString();
        }
    }
}
