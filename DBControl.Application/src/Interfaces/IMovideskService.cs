/*
 * Declares the ticket lookups the application needs: a user's open tickets, tickets awaiting
 * evaluation since a date, and one ticket's status text.
 */
using DBControl.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DBControl.Application.Interfaces
{
    public interface IMovideskService
    {
        Task<IEnumerable<TicketMovidesk>> BuscarTicketsUsuario(string idUserMovidesk);
        Task<IEnumerable<TicketMovidesk>> BuscarTicketsAvalicaoPendente(DateTime aPartirDe, string idUserMovidesk);
        Task<string> BuscarStatusTicket(int idTicket);
    }
}
