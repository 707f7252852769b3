using ControlaBases.Classes;
using ControlaBases.Controllers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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

        private static Controller _administrador;

        /// <summary>
        /// The administrator's session is opened once and shared: each session holds its own
        /// connections, and the pool of the SqlClient has a limit.
        /// </summary>
        public static Controller Abrir()
        {
            return _administrador = _administrador ?? Abrir(EmailAdmin, SenhaAdmin);
        }

        /// <summary>A file of the backup folder that the restores read (DadoEntidade 2, 'Caminho').</summary>
        public static string Backup(string arquivo) =>
            Path.Combine(AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Caminho'"), arquivo);

        /// <summary>Restores the sample database's backup (Service.bak) as banco, on the master connection.</summary>
        public static void RestaurarService(string banco) =>
            AlimentaObjetos.GetBuscaDinamicaBases("restore database [" + banco + "] from disk = '" + Backup("Service.bak") + "'");

        public static Controller Abrir(string email, string senha)
        {
            var janela = new Form();
            var conteudo = new Panel();
            janela.Controls.Add(conteudo);
            var controller = new Controller(janela, conteudo);
            controller.AlteraUsuarioLogado(new FormLogin(controller).Autenticar(email, senha).Result);
            // The access log is pruned in the background on the users' connection; the next
            // command on that connection waits for it, as a person would.
            System.Threading.Thread.Sleep(500);
            return controller;
        }
    }

    /// <summary>
    /// Answers the program's message boxes (Alert) while a job runs: each one opened is
    /// answered Yes (OK) and its caption kept in Legendas.
    /// </summary>
    sealed class Mensagens : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 100 };
        public readonly List<string> Legendas = new List<string>();

        public Mensagens()
        {
            _timer.Tick += (s, e) =>
            {
                foreach (var caixa in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Legendas.Add(caixa.Text);
                    caixa.DialogResult = DialogResult.Yes;
                }
            };
            _timer.Start();
        }

        public void Dispose() => _timer.Dispose();
    }

    static class Privado
    {
        public static T Campo<T>(object objeto, string nome) =>
            (T)objeto.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objeto);

        /// <summary>Runs acao on the first form of type T once it is open and loaded (for modal dialogs).</summary>
        public static Timer Quando<T>(Func<T, bool> pronto, Action<T> acao) where T : Form
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null || !pronto(form)) return;
                timer.Stop();
                acao(form);
            };
            timer.Start();
            return timer;
        }

        public static void Chamar(object objeto, string metodo) =>
            objeto.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objeto, new object[] { objeto, EventArgs.Empty });
    }
}
