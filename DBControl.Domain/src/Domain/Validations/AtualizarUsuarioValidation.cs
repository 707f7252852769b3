/*
 * FluentValidation rules for updating a user: Id must not be 0, Nome and Email must be filled,
 * Email must be well formed, and IdMovidesk must be neither empty nor "0".
 */
using DBControl.Domain.Models;
using FluentValidation;

namespace DBControl.Domain.Validations
{
    public class AtualizarUsuarioValidation : AbstractValidator<Usuario>
    {
        public AtualizarUsuarioValidation()
        {
            // Only zero is rejected; a negative Id passes this rule.
            RuleFor(usuario => usuario.Id)
                .NotEqual(0)
                .WithMessage("▪ O ID do usuário no Movidesk é obrigatório");

            RuleFor(usuario => usuario.Nome)
                .NotEmpty()
                .WithMessage("▪ O nome do usuário é obrigatório");

            // Each WithMessage attaches to the check just before it, so the empty case and the
            // malformed case report different messages.
            RuleFor(usuario => usuario.Email)
                .NotEmpty()
                .WithMessage("▪ O e-mail é obrigatório")
                .EmailAddress()
                .WithMessage("▪ Informe um e-mail válido");

            // IdMovidesk is a string, so "0" is compared as text and "00" passes.
            RuleFor(usuario => usuario.IdMovidesk)
                .NotEmpty()
                .WithMessage("▪ O ID do usuário no Movidesk é obrigatório")
                .NotEqual("0")
                .WithMessage("▪ Número do IdMovidesk inválido");
        }
    }
}
