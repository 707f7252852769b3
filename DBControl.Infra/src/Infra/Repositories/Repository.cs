/*
 * Empty abstract base class; its protected constructor allows only derived types to create
 * instances.
 */
namespace DBControl.Infra.Repositories
{
    public abstract class Repository
    {
        protected Repository()
        {
        }
    }
}
