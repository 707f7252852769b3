/*
 * Three client kinds stored with explicit integer values 1, 2 and 4.
 */
namespace DBControl.Domain.Enums
{
    public enum ClienteTipoEnum
    {
        Pessoa = 1,
        Empresa = 2,
        Departamento = 4
    }
}
