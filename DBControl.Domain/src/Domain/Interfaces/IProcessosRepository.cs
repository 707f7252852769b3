/*
 * Asynchronous contract that returns the Processo records matching the criteria carried by a
 * FiltroProcessos.
 */
using DBControl.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DBControl.Domain.Interfaces
{
    public interface IProcessosRepository
    {
        Task<IEnumerable<Processo>> BuscarProcessosUsuario(FiltroProcessos filtro);
    }
}
