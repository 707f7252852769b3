/*
 * Profile kinds, where Ambos (3) equals Agente (1) plus Cliente (2).
 */
namespace DBControl.Domain.Enums
{
    public enum PerfilTipoEnum
    {
        Agente = 1,
        Cliente = 2,
        Ambos = 3
    }
}
