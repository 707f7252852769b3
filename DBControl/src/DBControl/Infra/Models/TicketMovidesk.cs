/*
 * Holds a ticket read from JSON, with its linked parent tickets and its clients as arrays of the
 * types below.
 */
using DBControl.Infra.Models;
using Newtonsoft.Json;

namespace DBControl.Infra.Models
{
    public class TicketMovidesk
    {
        public string Id, Status, Category;

        /// <summary>
        /// Stays null when the JSON has no parentTickets key.
        /// </summary>
        [JsonProperty("parentTickets")]
        public TicketVinculadosMoviDesk[] TicketVinculados;


        [JsonProperty("clients")]
        public ClienteMovidesk[] Clientes;
    }
    public class TicketVinculadosMoviDesk
    {
        public string Id;

        [JsonProperty("subject")]
        public string Assunto;

        [JsonProperty("isDeleted")]
        public string Eliminado;
    }
}
