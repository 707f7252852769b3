/*
 * Maps a ticket from the ticket service's JSON. Parent and child tickets reuse this type
 * recursively and clients map to ClienteMovidesk; a null DataFechamento means resolvedIn was
 * missing or null.
 */
using Newtonsoft.Json;
using System;

namespace DBControl.Domain.Models
{
    public class TicketMovidesk
    {
        public string Id;
        [JsonProperty("subject")]
        public string Assunto;
        public string Status;
        public string Justification;
        [JsonProperty("parentTickets")]
        public TicketMovidesk[] TicketsVinculados;
        [JsonProperty("childrenTickets")]
        public TicketMovidesk[] ChildrenTickets;
        [JsonProperty("clients")]
        public ClienteMovidesk[] Clientes;
        [JsonProperty("resolvedIn")]
        public DateTime? DataFechamento;
    }
}
