/*
 * Two ticket kinds numbered from 1, so a default value of 0 matches no named member.
 */
namespace DBControl.Infra.Enums
{
    public enum TicketTipoEnum
    {
        Interno = 1,
        Publico = 2
    }
}
