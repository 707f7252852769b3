/*
 * Holds a base name; ToString returns Nome, so a null Nome makes ToString throw.
 */
namespace DBControl.Domain.Models
{
    public class Base
    {
        public string Nome { get; set; }

        public Base(string nome)
        {
            this.Nome = nome;
        }

        public override string ToString()
        {
            return this.Nome.ToString();
        }
    }
}
