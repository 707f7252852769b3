using ControlaBases.Controllers;
using ControlaBases.Views;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DBControl.Tests
{
    /// <summary>
    /// A session as DbControl opens one: Controller(window, container), the login of FormLogin
    /// and Controller.AlteraUsuarioLogado. The stand-ins must be running (stubs/start).
    /// </summary>
    static class Sessao
    {
        public const string EmailAdmin = "admin@dbcontrol.local";
        public const string SenhaAdmin = "admin";

        public static Controller Abrir(string email = EmailAdmin, string senha = SenhaAdmin)
        {
            var janela = new Form();
            var conteudo = new Panel();
            janela.Controls.Add(conteudo);
            var controller = new Controller(janela, conteudo);
            controller.AlteraUsuarioLogado(new FormLogin(controller).Autenticar(email, senha).Result);
            return controller;
        }
    }
}
