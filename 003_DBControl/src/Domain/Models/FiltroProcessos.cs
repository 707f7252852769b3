using System;

namespace DBControl.Domain.Models
{
    /// <summary>
    /// Optional criteria for listing processes; null fields presumably mean no filter.
    /// </summary>
    public class FiltroProcessos
    {
        public string Usuario;
        public string Base;
        public DateTime? DataInicio;
        public DateTime? DataFinal;
        public string Status;
    }
}
