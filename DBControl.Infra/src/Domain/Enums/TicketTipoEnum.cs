/*
 * Two ticket kinds, Interno and Publico, stored as integers 1 and 2.
 */
namespace DBControl.Domain.Enums
{
    public enum TicketTipoEnum
    {
        Interno = 1,
        Publico = 2
    }
}
