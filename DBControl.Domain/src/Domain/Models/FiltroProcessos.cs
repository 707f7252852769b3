using System;

namespace DBControl.Domain.Models
{
    /// <summary>
    /// Optional criteria for listing processes: a blank Usuario or Base, an unknown Status and a
    /// null DataFinal add no condition; a null DataInicio starts the list today.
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
