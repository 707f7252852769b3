/*
 * Holds one process record with its base, dates, user and statuses, plus two bool flags and a
 * combined ticket label.
 */
using System;

namespace DBControl.Domain.Models
{
    public class Processo
    {
        public int Id { get; set; }
        public string NomeEmpresa { get; set; }
        public int TicketMovidesk { get; set; }
        public Base Base { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataConclusao { get; set; }
        public int Analise { get; set; }
        public int UsuarioId { get; set; }
        public string UsuarioNome { get; set; }
        public string Status { get; set; }
        public string StatusOraculo { get; set; }
        public string DescricaoUsuario { get; set; }

        public bool Checked { get; set; }
        public bool Movidesk { get; set; }

        /// <summary>
        /// Computed on each read: TicketMovidesk 1234 with NomeEmpresa "Loja" gives "1234 - Loja";
        /// a null NomeEmpresa leaves nothing after the dash.
        /// </summary>
        public string Ticket { get { return string.Format("{0} - {1}", this.TicketMovidesk, this.NomeEmpresa); } }
    }
}
