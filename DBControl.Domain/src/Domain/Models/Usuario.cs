/*
 * Plain user record shared by the repositories and both FluentValidation validators; Senha is a
 * plain string here, and four bool flags sit alongside the identity fields.
 */
namespace DBControl.Domain.Models
{
    public class Usuario
    {
        public int Id { get; set; }
        public int CodOraculo { get; set; }
        public string Nome { get; set; }
        public string NomePC { get; set; }
        public string Email { get; set; }
        public string Senha { get; set; }
        public string Versao { get; set; }
        public string IdMovidesk { get; set; }
        public bool Administrador { get; set; }
        public bool Desenvolvedor { get; set; }
        public bool Lider { get; set; }
        public bool AutorizaRestauracao { get; set; }
    }
}
