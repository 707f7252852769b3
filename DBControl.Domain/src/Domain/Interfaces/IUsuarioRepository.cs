/*
 * Asynchronous contract for Usuario persistence: lookup by login, numeric id or the
 * external-service id string, listing, saving, removal, password changes, and writing and pruning
 * of access logs per user.
 */
using DBControl.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DBControl.Domain.Interfaces
{
    public interface IUsuarioRepository
    {
        Task<Usuario> Buscar(string login);
        Task<Usuario> Buscar(int id);
        Task<Usuario> BuscarPorIdMovidesk(string idMovidesk);
        Task<IEnumerable<Usuario>> BuscarTodos();
        Task Gravar(Usuario usuario);
        Task Remover(int id);
        Task AlterarSenha(int id, string hashSenha);
        Task ResetarSenha(int id);
        Task GravarLogAcesso(int idUsuario, string descricao, string versao, string computador);
        /// <summary>
        /// When the caller passes no limit, limiteLogs is 10.
        /// </summary>
        Task EliminaLogsVencidos(int idUsuario, int limiteLogs = 10);
    }
}
