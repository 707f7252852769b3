namespace DBControl.Infra.Enums
{
    /// <summary>
    /// Tipo de Ocorrencias, publica e interna
    /// </summary>
    public enum TicketTipoEnum
    {
        /// <summary>
        /// A ticket is either internal-only or visible to the public.
        /// </summary>
        Interno = 1,
        Publico = 2
    }

}
