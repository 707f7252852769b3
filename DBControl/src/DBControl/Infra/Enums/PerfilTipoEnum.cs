using System;

namespace DBControl.Infra.Enums
{
    /// <summary>
    /// Enum para usar na entidade perfil
    /// </summary>
    public enum PerfilTipoEnum
    {
        /// <summary>
        /// Perfil Agente - Carga Sistema
        /// </summary>
        Agente = 1,

        /// <summary>
        /// Perfil Cliente - Carga Sistema
        /// </summary>
        Cliente = 2,

        /// <summary>
        /// Perfil Ambos - Carga Sistema
        /// </summary>
        Ambos = 3 //Agente + Cliente
    }
}
