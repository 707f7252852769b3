/*
 * Client kinds matched to the numeric personType in the ticket JSON; the values are 1, 2 and 4,
 * with no 3.
 */
using Newtonsoft.Json;

namespace DBControl.Infra.Enums
{
    public enum ClienteTipoEnum
    {
        Pessoa = 1,
        Empresa = 2,
        Departamento = 4
    }
}
