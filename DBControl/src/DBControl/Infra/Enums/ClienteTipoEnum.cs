namespace DBControl.Infra.Enums
{
    /// <summary>
    /// Tipo do Cliente para saber sua natureza e uso
    /// </summary>
    public enum ClienteTipoEnum
    {
        Pessoa = 1,
        Empresa = 2,
        /// <summary>
        /// The values are powers of two, as with flags, and 3 is skipped.
        /// </summary>
        Departamento = 4
    }

}
