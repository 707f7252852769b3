/*
 * FluentValidation rules for registering a user: the same Nome, Email and IdMovidesk checks as the
 * update rules, with no Id check and with Senha required.
 */
using DBControl.Domain.Models;
using FluentValidation;

namespace DBControl.Domain.Validations
{
    public class CadastrarUsuarioValidation : AbstractValidator<Usuario>
    {
        public CadastrarUsuarioValidation()
        {
            RuleFor(usuario => usuario.Nome)
                .NotEmpty()
                .WithMessage("▪ O nome do usuário é obrigatório");

            RuleFor(usuario => usuario.Email)
                .NotEmpty()
                .WithMessage("▪ O e-mail é obrigatório")
                .EmailAddress()
                .WithMessage("▪ Informe um e-mail válido");

             // The "0" check is a text comparison, so " 0" or "00" passes it.
             RuleFor(usuario => usuario.IdMovidesk)
                .NotEmpty()
                .WithMessage("▪ O ID do usuário no Movidesk é obrigatório")
                .NotEqual("0")
                .WithMessage("▪ Número do IdMovidesk inválido");

            // NotEmpty rejects a null, empty or whitespace-only Senha; no length or strength rule
            // applies.
            RuleFor(usuario => usuario.Senha)
                .NotEmpty()
                .WithMessage("▪ A senha é obrigatória");
        }
    }
}
