/*
 * Declares four Exception subclasses that differ only in their type, so callers can catch each
 * case separately. Each constructor passes the message to the base and sets Source to origem,
 * replacing the value Exception would otherwise report.
 */
using System;

namespace ControlaBases.Classes
{
    public class UsuarioLoginNuloException : Exception
    {
        public UsuarioLoginNuloException(string mensagem, string origem) : base(mensagem)
        {
            Source = origem;
        }
    }
    public class UsuarioSenhaNuloException : Exception
    {
        public UsuarioSenhaNuloException(string mensagem, string origem) : base(mensagem)
        {
            Source = origem;
        }
    }
    public class UsuarioInexistenteException : Exception
    {
        public UsuarioInexistenteException(string mensagem, string origem) : base(mensagem)
        {
            Source = origem;
        }
    }

    public class UsuarioSenhaInvalidoException : Exception
    {
        public UsuarioSenhaInvalidoException(string mensagem, string origem) : base(mensagem)
        {
            Source = origem;
        }
    }
}
