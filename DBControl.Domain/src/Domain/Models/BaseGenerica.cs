/*
 * Describes one generic base with its size, last restore and status, and turns the size and status
 * into display text.
 */
using System;

namespace DBControl.Domain.Models
{
    public class BaseGenerica
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
        public DateTime UltimaRestauracao { get; set; }
        public string UsuarioRestauracao { get; set; }
        public double TamanhoMb { get; set; }
        public bool Status { get; set; }
        public int Processos { get; set; }

        public string GetStatusToString()
        {
            if (!this.Status)
            {
                return "Desativada";
            }

            return "Ativa";
        }

        public double GetTamanhoEmGb()
        {
            // Divides in floating point with no rounding, so a TamanhoMb of 2560 gives 2.5.
            return this.TamanhoMb / 1024;
        }

        public string GetTamanhoEmGbToString()
        {
            // The format groups thousands and keeps two decimals, so 1536000 MB becomes 1,500.00
            // GB; the separators follow the current culture.
            return this.GetTamanhoEmGb().ToString("###,###,##0.00") + " GB";
        }
    }
}
