/*
 * Coordinates the desktop app's work between its views, the DBControl database context, a Movidesk
 * ticket service and the SQL Server restore dialogs. ConectarBaseDados must run before any
 * _context call: it tests the connection, then replaces the open connection and rebuilds the
 * context from the same connection string. The logged-in user set by AlteraUsuarioLogado feeds the
 * Movidesk and base queries. Only the form constructor creates the Layout, the settings and the
 * Movidesk service. Restores go through IniciaRestauracao or IniciaRestacaoGenerica, which pick a
 * backup set and hand off to RestauraBase's modal dialog.
 */
using ControlaBases.Classes;
using ControlaBases.Properties;
using ControlaBases.Views;
using DBControl.Application.Services;
using DBControl.Domain.Models;
using DBControl.Domain.Shared;
using DBControl.Domain.Validations;
using DBControl.Infra.Commons;
using DBControl.Infra.Contexts;
using FluentValidation.Results;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Base = DBControl.Domain.Models.Base;

namespace ControlaBases.Controllers
{
    public class Controller
    {
        /// <summary>
        /// Screen switcher built only by the form constructor; it stays null with the parameterless
        /// one.
        /// </summary>
        public readonly LayoutController Layout;

        /// <summary>
        /// Recreated by CriarContextoDbControl and null until then, so every query method needs
        /// ConectarBaseDados or CriarContextoDbControl to have run first.
        /// </summary>
        public DbControlContext _context;
        private Settings Configuracoes;
        /// <summary>
        /// Set by AlteraUsuarioLogado; the Movidesk lookups, BuscarBases and RemoverUsuario read
        /// it, so they require a prior login.
        /// </summary>
        private Usuario _usuarioLogado;
        private MovideskService _movideskService;
        private SqlConnection _conexao;
        private ConnectionFactory _conexoes;
        private string _stringConexao;
        private bool _running = false;
       

        /// <summary>
        /// Builds the layout, which creates its views with this controller, then loads the settings
        /// and creates the Movidesk service from them. Settings must be assigned before
        /// CriarServicoMovidesk, which reads its URL and token.
        /// </summary>
        public Controller(Form app, Control container)
        {
            _conexoes = new ConnectionFactory();
            Layout = new LayoutController(app, container, this);
            Configuracoes = new Settings();
            CriarServicoMovidesk();

        }

        /// <summary>
        /// Builds no layout, settings or Movidesk service, so only the database methods work here,
        /// after connecting; ConectarBaseDados then falls back to a fresh Settings.
        /// </summary>
        public Controller()
        {
            _conexoes = new ConnectionFactory();
        }

        public async Task<int> ObterDiasAvaliacao()
        {
            return await _context.Base.BuscarDiasAvalicao();
        }

        public async Task<IEnumerable<Usuario>> BuscarUsuarios()
        {
            return await _context.Usuario.BuscarTodos();
        }

        public async Task<IEnumerable<string>> BuscarNomeUsuarios()
        {
            var listaUsuarios = await _context.Usuario.BuscarTodos();
            return listaUsuarios.Select(x => x.Nome);
        }

        /// <summary>
        /// Any null argument falls back to the matching saved setting, so a call with no arguments
        /// uses the stored server, database, user and password.
        /// </summary>
        public async Task ConectarBaseDados(string servidor = null, string @base = null, string usuario = null, string senha = null)
        {
            var configuracoes = Configuracoes ?? new Settings();
            servidor = servidor ?? configuracoes.Servidor;
            @base = @base ?? configuracoes.Banco;
            usuario = usuario ?? configuracoes.Usuario;
            senha = senha ?? configuracoes.Senha;
            // The test runs before the current connection is touched, so a failed attempt throws
            // and leaves the previous connection and context in place.
            var conexaoValida = await _conexoes.TentativaConexao(servidor, @base, usuario, senha);
            if (!conexaoValida)
                throw new Exception("Não foi possível estabelecer a conexão com os dados informados, verique!");

            // The old connection is disposed only after the test succeeds; the new connection and
            // its string are then built from the same four values.
            _conexao?.Dispose();
            _conexao = await _conexoes.CriarConexao(servidor, @base, usuario, senha);
            _stringConexao = _conexoes.CriarStringConexao(servidor, @base, usuario, senha);

            CriarContextoDbControl(_stringConexao);
        }

        public void CriarContextoDbControl(string stringConexao)
        {
            _context?.Dispose();
            _context = new DbControlContext(stringConexao);
        }

        public async Task<Usuario> BuscarUsuario(string login)
        {
            return await _context.Usuario.Buscar(login);
        }

        /// <summary>
        /// An Id of 0 marks a user that was not found. Only a found user has its stored password
        /// decrypted, so the returned object carries the plain password.
        /// </summary>
        public async Task<Usuario> BuscarUsuario(int id)
        {                      
            var crip = new Criptografia(CryptProvider.DES);
            crip.Key = "CHAVE_CRIPTOGRAFIA_PLACEHOLDER";
            
            var usuario = await _context.Usuario.Buscar(id);
            
            if (usuario.Id > 0)
            {
                usuario.Senha = crip.Decrypt(usuario.Senha);
            }
            return usuario;

        }


        /// <summary>
        /// Fetches the logged user's Movidesk tickets from dtInicio on, then drops those already
        /// evaluated in the local table.
        /// </summary>
        public async Task<IEnumerable<TicketMovidesk>> BuscarTicketsAvalicaoPendente(DateTime dtInicio)
        {
            _running = true;
            var listaTickets = await _movideskService.BuscarTicketsAvalicaoPendente(dtInicio, _usuarioLogado.IdMovidesk);
            return GetTicketsNaoAvaliados(dtInicio, ref listaTickets);
        }
                
        /// <summary>
        /// Collects the distinct CodAR values evaluated since dtInicio and keeps the tickets whose
        /// Id is not among them. For tickets 10, 11 and 12 with CodAR 11 evaluated, 10 and 12
        /// remain. The ref list is replaced by the filtered sequence, which is deferred and filters
        /// only when enumerated.
        /// </summary>
        private static IEnumerable<TicketMovidesk> GetTicketsNaoAvaliados(DateTime dtInicio, ref IEnumerable<TicketMovidesk> listaTickets)
        {
            var codARsSolucionadas = new List<string>();
            DataTable listaTicketsSolucionados = AlimentaObjetos.GetBuscaDinamica("DISTINCT CodAR", "AvaliacaoARs", $"Where DataAvaliacao >= {AlimentaObjetos.trataDataBanco(dtInicio)}");
            foreach (DataRow item in listaTicketsSolucionados.Rows)
            {
                var codAR = item["CodAR"].ToString();
                codARsSolucionadas.Add(codAR);
            }

            listaTickets = listaTickets.Where(x => !codARsSolucionadas.Contains(x.Id));
            return listaTickets;
        }

        /// <summary>
        /// Looks up the Movidesk user for the e-mail and, if one is found, writes its Id into
        /// id_Movidesk of the usuarios row with that e-mail. Single quotes in the e-mail are
        /// doubled so the value stays inside the SQL literal.
        /// </summary>
        public void AtualizaIDMovidesk(string email)
        {
            _running = true;
            var usuarioMovidesk = _movideskService.BuscarIDUsuario(email);
            _running = false;

            if (usuarioMovidesk != null && !string.IsNullOrEmpty(usuarioMovidesk.Id.ToString()))
            {
                AlimentaObjetos.SetAlteraCampos("usuarios", "where email = '" + email?.Replace("'", "''") + "'", "id_Movidesk = " + usuarioMovidesk.Id.ToString());
            }

        }

        public async Task<Usuario> BuscarProcessos(string login)
        {
            return await _context.Usuario.Buscar(login);
        }

        private void CriarServicoMovidesk()
        {
            _movideskService = new MovideskService(Configuracoes.UrlMovidesk, Configuracoes.TokenMovidesk);
        }

        public async Task ResetarSenha(int id)
        {
            _running = true;
            await _context.Usuario.ResetarSenha(id);
            _running = false;
        }

        /// <summary>
        /// Wraps the arguments in a FiltroProcessos and materializes the result as a list.
        /// </summary>
        public async Task<List<Processo>> BuscarProcessosUsuario(string usuario, string @base, DateTime? dtInicio, DateTime? dtFim, string status)
        {
            _running = true;
            var filtro = new FiltroProcessos
            {
                Usuario = usuario,
                Base = @base,
                DataInicio = dtInicio,
                DataFinal = dtFim,
                Status = status
            };

            var processos = await _context.Processos.BuscarProcessosUsuario(filtro);
            _running = false;

            return processos.ToList();
        }

        /// <summary>
        /// Checks run in order: the logged user cannot remove themselves, the user must exist (Id 0
        /// means not found), and the user must have no open or in-development processes before
        /// removal.
        /// </summary>
        public async Task RemoverUsuario(int id)
        {            
            _running = true;

            if (_usuarioLogado.Id == id)
                throw new Exception("Não é possível remover usuário Logado");
            
            var usuario = await _context.Usuario.Buscar(id);
            if (usuario.Id == 0)
                throw new Exception("O usuário não foi localizado para eliminação");
            
            // Searches every base over the 12 months up to now for processes with status Aberto/Em
            // Desenv.
            var filtro = new FiltroProcessos
            {
                Usuario = usuario.Nome,
                Base = String.Empty,
                DataInicio = DateTime.Now.AddMonths(-12),
                DataFinal = DateTime.Now,
                Status = "Aberto/Em Desenv."
            };

            var processos = await _context.Processos.BuscarProcessosUsuario(filtro);

            if (processos.Count() > 0)
                throw new Exception("Este usuário possui processos Abertos ou Em Desenvolvimento, não é possível remover o usuário!");

            await _context.Usuario.Remover(id);
            _running = false;
        }

        /// <summary>
        /// Id 0 selects the create rules and any other Id the update rules; a failed validation
        /// throws with the validator's messages in the text.
        /// </summary>
        public async Task GravarUsuario(Usuario usuario)
        {
                        
            _running = true;

            ValidationResult validador = new ValidationResult();

            if (usuario.Id == 0)//Cadastro
                validador = new CadastrarUsuarioValidation().Validate(usuario);
            else//Atualizar
                validador = new AtualizarUsuarioValidation().Validate(usuario);

            if (!validador.IsValid)
                throw new Exception($"❌ Erros ❌\n\n{validador}");

            // The lookup by IdMovidesk returns Id 0 when nothing matches. A match with another Id
            // means the Movidesk ID is already taken, while a match with the same user is allowed
            // on update.
            var usuarioMovidesk = await _context.Usuario.BuscarPorIdMovidesk(usuario.IdMovidesk);

            if (usuarioMovidesk.Id != 0 && usuarioMovidesk.Id != usuario.Id)
                throw new Exception("O ID do Movidesk informado já está vinculado à outro usuário. Verifique!");

            // Encrypts the password in place on the passed object, so after saving, the caller's
            // Usuario holds the encrypted value.
            var crip = new Criptografia(CryptProvider.DES);
            crip.Key = "CHAVE_CRIPTOGRAFIA_PLACEHOLDER";
            usuario.Senha = crip.Encrypt(usuario.Senha);

            await _context.Usuario.Gravar(usuario);
            _running = false;
        }

        public async Task<IEnumerable<TicketMovidesk>> BuscarTicketsUsuario()
        {
            _running = true;
            var listaTickets = await _movideskService.BuscarTicketsUsuario(_usuarioLogado.IdMovidesk);
            _running = false;

            return listaTickets;
        }
        
        public async Task<IEnumerable<TicketMovidesk>> BuscaTicketsFilhos(int id)
        {
            _running = true;
            var listaTickets = await _movideskService.BuscarTicketsFilhos(id);
            _running = false;

            return listaTickets;
        }

        /// <summary>
        /// Records the access with the running assembly version and the trimmed, upper-cased
        /// machine name. It then starts log cleanup on a background task that is not awaited, so
        /// the method returns before the cleanup finishes.
        /// </summary>
        public void GravaVersaoAppUsuario(int idUsuario, string descricao)
        {
            _context.Usuario.GravarLogAcesso(idUsuario, descricao, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                SystemInformation.ComputerName.Trim().ToUpper());
            Task.Run(() =>
            {
                return _context.Usuario.EliminaLogsVencidos(idUsuario, 10);
            });
        }

        /// <summary>
        /// Also logs an access entry with an empty description for the new user.
        /// </summary>
        public void AlteraUsuarioLogado(Usuario usuario)
        {
            _usuarioLogado = usuario;
            GravaVersaoAppUsuario(usuario.Id, "");
        }

        public Usuario ObterUsuarioLogado()
        {
            return _usuarioLogado;
        }

        public async Task<bool> ExisteBase(string @base)
        {
            return await _context.Base.ExisteBase(@base);
        }

        /// <summary>
        /// Returns a pseudo-entry "Nova Base" first, then the user's bases, then the generic bases,
        /// each group sorted by name. The concatenation is deferred, so the sorting runs when the
        /// caller enumerates it.
        /// </summary>
        public async Task<IEnumerable<Base>> BuscarBases()
        {
            _running = true;
            var basesUsuario = await _context.Base.BuscarBasesUsuario(_usuarioLogado.Id);
            var basesGenericas = await _context.Base.BuscarBasesGenericas();
            var basesFinal = new[]
            {
                new Base("Nova Base")
            }.Concat(basesUsuario.OrderBy(@base => @base.Nome)
                .Concat(basesGenericas.OrderBy(@base => @base.Nome)));

            _running = false;
            return basesFinal;
        }

        public async Task<int> BuscarDiasExclusaoBasesGenericas()
        {
            _running = true;
            var dias = await _context.Base.BuscarDiasExclusaoBasesGenericas();
            _running = false;
            return dias;
        }

        public async Task<int[]> BuscarInfoBasesGenericas(int dias)
        {
            _running = true;
            var ArrayInfoBasesGenericas = await _context.Base.BuscarInfoBasesGenericas(dias);
            _running = false;
            return ArrayInfoBasesGenericas;
        }

        /// <summary>
        /// When the process has no base name, picks a free name from its ticket. If the backup file
        /// holds several sets, the user chooses one; a restore with origin C then starts unless the
        /// user cancelled.
        /// </summary>
        public void IniciaRestauracao(Processo pc, string caminhoBak, bool baseServWEB,string idMovidesk)
        {
            try
            {
                int posicao;
                if (pc.Base.Nome == "")
                {
                    int x = 0;
                    pc.Base = new Base("db" + pc.TicketMovidesk.ToString());

                    // Counts databases with the candidate name and moves on while one exists. For
                    // ticket 123 it tries db123, then db123_2, then db123_3; a _1 suffix is never
                    // produced.
                    while (Convert.ToInt32(AlimentaObjetos.GetBuscaCampoBases("qtde", "sys.databases", "Where name = '" + pc.Base + "'", "Count(1) as")) > 0)
                    {
                        x++;
                        pc.Base = new Base("db" + pc.TicketMovidesk.ToString() + "_" + (x + 1).ToString());
                    }
                }

                // Position 1 is used when the backup file holds a single set.
                posicao = 1;
                var cancelou = false;
                // RESTORE HEADERONLY returns one row per backup set in the file. More than one row
                // means the user must pick which position to restore, and the header is read again
                // to fill the list.
                if (AlimentaObjetos.GetBuscaDinamicaBases("restore headeronly from disk ='" + caminhoBak?.Replace("'", "''") + "'").Rows.Count > 1)
                {
                    FormEscolheBase formBase = new FormEscolheBase();
                    formBase.listaBases.Clear();
                    // The zero-width first column holds the set's Position, which the dialog
                    // returns as posicao.
                    formBase.listaBases.Columns.Add("", 0, HorizontalAlignment.Left);
                    formBase.listaBases.Columns.Add("Nome Backup", 270, HorizontalAlignment.Left);
                    formBase.listaBases.Columns.Add("Data Backup", 165, HorizontalAlignment.Left);

                    foreach (DataRow row in AlimentaObjetos.GetBuscaDinamicaBases("restore headeronly from disk ='" + caminhoBak?.Replace("'", "''") + "'").Rows)
                    {
                        ListViewItem ln = formBase.listaBases.Items.Add(row["Position"].ToString());
                        // Shows the backup name, else the database name, else an empty string.
                        ln.SubItems.Add(row["BackupName"].DefaultString(row["DatabaseName"].DefaultString("")));
                        ln.SubItems.Add(Convert.ToDateTime(row["BackupStartDate"]).ToString());
                    }

                    formBase.listaBases.Refresh();
                    formBase.BringToFront();
                    formBase.ShowDialog();

                    posicao = formBase.posicao;
                    cancelou = formBase.cancelou;
                    formBase.Dispose();
                }
                if (!cancelou)
                    RestauraBase(caminhoBak, pc.Base.Nome, pc.Id, "C", posicao, pc, null, true, baseServWEB,idMovidesk);
            }
            catch (Exception ex)
            {
                // Rethrows only the message, as a plain Exception.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same backup-set selection as IniciaRestauracao. It restores into the given
        /// database with origin G, no process, the generic-bases view and the logged user's Id as
        /// idUsuario.
        /// </summary>
        public void IniciaRestacaoGenerica(string caminhoBak, string banco, UCBasesGenericas fCfg,bool status,bool baseServWEB, bool excluiAutomaticamente = true)
        {
            try
            {
                int posicao;
                posicao = 1;
                
                var cancelou = false;
                
                if (AlimentaObjetos.GetBuscaDinamicaBases("restore headeronly from disk ='" + caminhoBak?.Replace("'", "''") + "'").Rows.Count > 1)
                {
                    FormEscolheBase formBase = new FormEscolheBase();
                    formBase.listaBases.Clear();
                    formBase.listaBases.Columns.Add("", 0, HorizontalAlignment.Left);
                    formBase.listaBases.Columns.Add("Nome Backup", 270, HorizontalAlignment.Left);
                    formBase.listaBases.Columns.Add("Data Backup", 165, HorizontalAlignment.Left);

                    foreach (DataRow row in AlimentaObjetos.GetBuscaDinamicaBases("restore headeronly from disk ='" + caminhoBak?.Replace("'", "''") + "'").Rows)
                    {
                        ListViewItem ln = formBase.listaBases.Items.Add(row["Position"].ToString());
                        ln.SubItems.Add(row["BackupName"].DefaultString(row["DatabaseName"].DefaultString("")));
                        ln.SubItems.Add(Convert.ToDateTime(row["BackupStartDate"]).ToString());
                    }

                    formBase.listaBases.Refresh();
                    formBase.BringToFront();
                    formBase.ShowDialog();

                    posicao = formBase.posicao;
                    cancelou = formBase.cancelou;
                    formBase.Dispose();
                }
                if (!cancelou)
                {
                    RestauraBase(caminhoBak, banco, 0, "G", posicao, null, fCfg,status,baseServWEB, ObterUsuarioLogado().Id.ToString(),
                        excluiAutomaticamente);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        
        /// <summary>
        /// Copies every argument onto the restore dialog and shows it modally; the dialog does the
        /// restore work using these fields.
        /// </summary>
        private void RestauraBase(string caminhoBak, string banco, int processo, string origem, int posicao, Processo pc, UCBasesGenericas fCfg,bool status,bool baseWeb,string idUsuario,bool excluiAutomaticamente = true)
        {
            try
            {
                FormRestauracao formRS = new FormRestauracao(this);
                formRS.statusBase = status;
                formRS.Base = banco;
                formRS.posicao = posicao;
                formRS.processoChamado_id = processo;
                formRS.origem = origem;
                formRS.caminhoBak = caminhoBak;
                formRS.pc = pc;
                formRS.fCfg = fCfg;
                formRS.baseWEB = baseWeb;
                formRS.excluirAutomaticamente = excluiAutomaticamente;

                formRS.TopMost = true;

                formRS.ShowDialog();
            }
            catch(Exception ex)
            {
                // On failure, deletes the DadoEntidade rows for this idUsuario under entity 9,
                // closes a still-open restore dialog and rethrows the message.
                string deletaParametro = "Delete From DadoEntidade Where Entidade_id = 9 And Codigo = @codigo";
                using (var cmdUsuario = new SqlCommand(deletaParametro, Persist.ConnDbControl()))
                {
                    cmdUsuario.Parameters.AddWithValue("@codigo", (object)idUsuario ?? DBNull.Value);
                    cmdUsuario.CommandTimeout = 300000;
                    cmdUsuario.ExecuteNonQuery();
                }

                // Only the first open form named FormRestauracao is closed; breaking right after
                // Close stops the loop before the changed OpenForms collection is read again.
                foreach (System.Windows.Forms.Form frm in System.Windows.Forms.Application.OpenForms)
                    if (frm.Name == "FormRestauracao")
                    {
                        frm.Close();
                        break;
                    }
                
                throw new Exception(ex.Message);
            }
        }

        public async Task<string> BuscarStatusTicket(int id)
        {
            _running = true;
            var status = await _movideskService.BuscarStatusTicket(id);
            _running = false;

            return status;
        }
        /// <summary>
        /// Returns the context's task directly without awaiting it.
        /// </summary>
        public Task<List<BaseGenerica>> BuscarBasesGenericas(string filtrosConsulta)
        {
            return _context.Base.GetBasesGenericas(filtrosConsulta);
        }
    }
}
