/*
 * Asynchronous, read-only contract over bases: a bool check by name, two parameterless int
 * lookups, an int array for a day count, and Base lists, either generic or for one user id.
 */
using DBControl.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DBControl.Domain.Interfaces
{
    public interface IBaseRepository
    {
        Task<bool> ExisteBase(string @base);
        Task<int> BuscarDiasAvalicao();
        Task<int> BuscarDiasExclusaoBasesGenericas();
        Task<int[]> BuscarInfoBasesGenericas(int dias);
        Task<IEnumerable<Base>> BuscarBasesGenericas();
        Task<IEnumerable<Base>> BuscarBasesUsuario(int idUsuario);
    }
}
