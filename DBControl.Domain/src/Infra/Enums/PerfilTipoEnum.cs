/*
 * Profile kinds read from profileType; Ambos is 3, the sum of Agente and Cliente.
 */
using Newtonsoft.Json;

namespace DBControl.Infra.Enums
{
    public enum PerfilTipoEnum
    {
        Agente = 1,
        Cliente = 2,
        Ambos = 3
    }
}
