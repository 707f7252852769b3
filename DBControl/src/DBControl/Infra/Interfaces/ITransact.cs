using System.Collections.Generic;
using System.Threading.Tasks;

namespace DBControl.Infra.Interfaces
{
    /// <summary>
    /// Interface de Transact de Controle de Bancos
    /// </summary>
    public interface ITransact<T>
    {
        /// <summary>
        /// Buscar Uma linha
        /// </summary>
        /// <param name="table"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        Task<T> Get(string table, string where);

        /// <summary>
        /// Buscar as informações de uma Tabela
        /// </summary>
        /// <param name="table"></param>
        /// <param name="where"></param>
        /// <param name="columns"></param>
        /// <returns></returns>

        Task<IEnumerable<T>> Get(string table, string where, string[] columns);

        /// <summary>
        /// Atualizar a tabela
        /// </summary>
        /// <param name="table"></param>
        /// <param name="columns"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        Task<bool> Update(string table,string[] columns, string where);

        /// <summary>
        /// Executar uma query
        /// </summary>
        /// <param name="table"></param> 
        Task<int> Execute(string table);
    }
}
