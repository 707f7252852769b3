/*
 * Wraps queries and one update against a REST ticket service, using OData-style $filter, $select
 * and $expand query strings; the base URL and token come from application settings. Each method
 * builds a fresh RestClient, blocks on ExecuteAsync(...).Result, and uses Json.NET to turn the
 * JSON reply into a list, DataTable, count, flag or text. Ticket ids are checked against the local
 * AvaliacaoARs table through AlimentaObjetos.GetBuscaCampo, to leave out or count ARs not yet
 * evaluated. PodeExcluirProcessoDB builds on TicketEscrevendoOrFechado, whose writing check in
 * turn walks the children from BuscaTicketsFilhos. Caught exceptions are rethrown as plain
 * Exceptions carrying only the message.
 */
using DBControl.Domain.Shared;
using DBControl.Infra.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ControlaBases.Classes
{
    class MovideskTicket
    {
        /// <summary>
        /// Read once, when the class is first used, so a settings change made later in the same run
        /// is not seen by these requests.
        /// </summary>
        private static string _urlApiMovidesk = new Properties.Settings().UrlMovidesk;
        private static string _tokenApiMovidesk = new Properties.Settings().TokenMovidesk;

        //gestão de tickets
        public string id { get; set; }
        public string nomeCliente { get; set; }
        public string assunto { get; set; }
        public string status { get; set; }

        /// <summary>
        /// Asks for the tickets owned by the given person that are not closed by base status and
        /// not in the Fechado, Cancelado or Resolvido statuses. Results are ordered by id, with
        /// client organization names and parent tickets expanded.
        /// </summary>
        private static RestResponse BuscaListaTicketsColaborador(string idMovidesk)
        {
            RestClient clientMovidesk = new RestClient(_urlApiMovidesk);
            RestRequest requestMovidesk = new RestRequest($"tickets?token={_tokenApiMovidesk}" +
                                            $"&$filter=owner/id eq '{idMovidesk}' " +
                                            "And baseStatus Ne 'Closed' " +
                                            "And status Ne 'Fechado' " +
                                            "And status Ne 'Cancelado' " +
                                            "And status Ne 'Resolvido'" +
                                            "&$expand=clients($expand=organization($select=businessName)),parentTickets" +
                                            "&$select=id,status,clients,parentTickets" +
                                            "&$orderby=id", Method.Get);

            // Blocks the calling thread until the reply arrives; every request in this class waits
            // the same way.
            return clientMovidesk.ExecuteAsync(requestMovidesk).Result;
        }

        /// <summary>
        /// Returns an already completed task, since all the work runs synchronously before the task
        /// is built.
        /// </summary>
        public static Task<List<TicketMovidesk>> ListaTickets(string idMovidesk)
        {
            try
            {
                List<TicketMovidesk> listaTickets = new List<TicketMovidesk>();
                RestResponse response = BuscaListaTicketsColaborador(idMovidesk);
                
                // Any reply other than 200 yields an empty list instead of an error.
                if (response.StatusCode != HttpStatusCode.OK) { return Task.FromResult(listaTickets); }

                listaTickets = JsonConvert.DeserializeObject<List<TicketMovidesk>>(response.Content);
                                
                // A ticket with no clients sorts first, with no name.
                return Task.FromResult(listaTickets.OrderBy(t => t.Clientes?.FirstOrDefault()?.Nome).ToList());
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }

        //Busca ARs a Avaliar
        public static System.Data.DataTable ListaARsAvaliar(DateTime aPartirDe, string idMovidesk)
        {
            // Builds a table of ARs that the given person created, that were resolved since
            // aPartirDe in the Análise team, and that have no evaluation yet, sorted by closing
            // time.
            try
            {
                System.Data.DataTable dataTable = new System.Data.DataTable();
                dataTable.Columns.Add("ID");
                dataTable.Columns.Add("AR");
                dataTable.Columns.Add("Ticket");
                dataTable.Columns.Add("Cliente");
                dataTable.Columns.Add("EncerramentoAR", typeof(DateTime));

                RestClient clientMovidesk = new RestClient(_urlApiMovidesk);                
                // Only the day of aPartirDe is sent, formatted yyyy-MM-dd, so its time of day does
                // not narrow the filter.
                RestRequest requestMovidesk = new RestRequest($"tickets?token={_tokenApiMovidesk}" +
                                                             "&$select=id,parentTickets,clients,resolvedIn" +
                                                             $"&$filter=createdBy/id eq '{idMovidesk}' " +
                                                             $"And resolvedIn ge {aPartirDe.ToString("yyyy-MM-dd")} "+
                                                             "And ownerTeam eq 'Análise'" +
                                                             "&$expand=parentTickets" +
                                                             ",clients($expand=organization)", Method.Get);

                RestResponse response = clientMovidesk.ExecuteAsync(requestMovidesk).Result;
                
                // Each element of the reply array is one ticket; a row is built from it and then
                // filtered.
                foreach (JToken token in JArray.Parse(response.Content))                
                {
                    // The row stays detached until the check below. It is added only when
                    // AvaliacaoARs has no row for the AR and both AR and Ticket are non-empty.
                    System.Data.DataRow dataRow = dataTable.NewRow();
                    // ID and AR both hold the ticket's own id.
                    dataRow["ID"] = (string)token.SelectToken("id");
                    dataRow["AR"] = (string)token.SelectToken("id");
                    // Only the first parent is kept. A ticket without parents gets no Ticket value
                    // and is therefore not added.
                    dataRow["Ticket"] = (string)token.SelectToken("parentTickets.[0].id");
                    dataRow["Cliente"] = (string)token.SelectToken("clients.[0].organization.businessName");
                    // When the organization name reads as empty, the client's own businessName is
                    // used instead.
                    dataRow["Cliente"] = dataRow["Cliente"].DefaultString() == "" ? (string)token.SelectToken("clients.[0].businessName") : dataRow["Cliente"];
                    // Shifts the service's time three hours back, so 15:00 becomes 12:00. A ticket
                    // without resolvedIn makes this cast throw.
                    dataRow["EncerramentoAR"] = ((DateTime)token.SelectToken("resolvedIn")).AddHours(-3);

                    //Só insere se não tiver a Avaliacao do AR.                    
                    if (AlimentaObjetos.GetBuscaCampo("Count(1)", "AvaliacaoARs", $"Where CodAR = {dataRow["AR"].DefaultInt()}").DefaultInt() == 0
                        && dataRow["AR"].DefaultString().Length > 0
                        && dataRow["Ticket"].DefaultString().Length > 0)
                    { dataTable.Rows.Add(dataRow);  }                                       
                }                

                // The column holds dates, so the rows sort by closing time.
                dataTable.DefaultView.Sort = "EncerramentoAR";

                // ToTable builds a new table from the view, so the returned rows come in the
                // sorted order.
                return dataTable.DefaultView.ToTable();
            }
            catch (Exception ex){ throw new Exception(ex.Message); }
        }

        //Traz o preenchimento I.A.
        public static System.Data.DataTable AvaliarAR(int codAR)
        {
            // Returns a one-row table filled from a single ticket: parent id, company name, owner
            // id and five custom fields.
            try
            {
                System.Data.DataTable dataTable = new System.Data.DataTable();
                dataTable.Columns.Add("Ticket");
                dataTable.Columns.Add("NomeEmpresa");
                dataTable.Columns.Add("IdAnalista");
                dataTable.Columns.Add("DescricaoAR");
                dataTable.Columns.Add("CriterioAR");
                dataTable.Columns.Add("ParecerAnalise");
                dataTable.Columns.Add("ParecerDesenvolvimento");
                dataTable.Columns.Add("IssueURL");

                RestClient clientMovidesk = new RestClient(_urlApiMovidesk);
                RestRequest requestMovidesk = new RestRequest($"tickets?token={_tokenApiMovidesk}&id={codAR}", Method.Get);

                RestResponse response = clientMovidesk.ExecuteAsync(requestMovidesk).Result;
                // Wrapping the reply in brackets turns the single ticket object into a one-element
                // array, whose First is that ticket.
                JToken token = JArray.Parse("[" + response.Content + "]").First;               

                System.Data.DataRow dataRow = dataTable.NewRow();
                dataRow["Ticket"] = (string)token.SelectToken("parentTickets.[0].id");
                dataRow["NomeEmpresa"] = (string)token.SelectToken("clients.[0].organization.businessName");
                dataRow["NomeEmpresa"] = dataRow["NomeEmpresa"].DefaultString() == "" ? (string)token.SelectToken("clients.[0].businessName") : dataRow["NomeEmpresa"];
                // IdAnalista takes the ticket owner's id.
                dataRow["IdAnalista"] = (string)token.SelectToken("owner.id");

                // Each custom field value is matched by id: 34631 to DescricaoAR, 37412 to
                // CriterioAR, 34638 to ParecerAnalise, 37733 to ParecerDesenvolvimento and 36779
                // to IssueURL. Absent ids leave the column empty, and a repeated id keeps its last
                // value.
                foreach (JToken jToken in token.SelectToken("customFieldValues"))
                {
                    string customFieldId = (string)jToken.SelectToken("customFieldId");

                    if (customFieldId.Equals("34631")) {  dataRow["DescricaoAR"] = (string)jToken.SelectToken("value"); }
                    else if (customFieldId.Equals("37412")) { dataRow["CriterioAR"] = (string)jToken.SelectToken("value"); }
                    else if (customFieldId.Equals("34638")) { dataRow["ParecerAnalise"] = (string)jToken.SelectToken("value"); }
                    else if (customFieldId.Equals("37733")) { dataRow["ParecerDesenvolvimento"] = (string)jToken.SelectToken("value"); }
                    else if (customFieldId.Equals("36779")) { dataRow["IssueURL"] = (string)jToken.SelectToken("value"); }
                }                
                dataTable.Rows.Add(dataRow);//insere linha na tabela

                return dataTable;
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }
       
        /// <summary>
        /// Counts the tickets of one kind for userId between dataDe and dataAte. Both must be
        /// date-only strings, since a time and 'z' are appended to each.
        /// </summary>
        public static int GetQuantidadeAR(string dataDe, string dataAte, string userId, StatusTicketEnum infoAR)
        {
            try
            {
                // Lets the form process pending messages before the blocking request, so the
                // window keeps redrawing.
                Application.DoEvents();

                RestClient clientMovidesk = new RestClient(_urlApiMovidesk);

                RestRequest requestMovidesk = new RestRequest();                                

                switch (infoAR)
                {
                    // Both kinds send the same query: tickets owned by userId, closed from the
                    // start of dataDe to the end of dataAte in UTC, whose status contains
                    // 'Solucionado na análise'. They differ only in the counting below.
                    case StatusTicketEnum.SolucionadoAnalise:
                    case StatusTicketEnum.SolucionadoAvaliadas:
                        requestMovidesk = new RestRequest($"tickets?token={_tokenApiMovidesk}" +
                                                    "&$select=id" +
                                                    $"&$filter=owner/id eq '{userId}' " +
                                                    $"And closedIn ge {dataDe}T00:00:00.00z " +
                                                    $"And closedIn le {dataAte}T23:59:59.99z " +
                                                    "And contains(status, 'Solucionado na análise')", Method.Get);
                    break;
                    case StatusTicketEnum.ReprovadasAnalise:
                        requestMovidesk = new RestRequest($"tickets?token={_tokenApiMovidesk}" +
                                                    "&$select=id" +
                                                    $"&$filter=owner/id eq '{userId}' " +
                                                    $"And closedIn ge {dataDe}T00:00:00.00z " +
                                                    $"And closedIn le {dataAte}T23:59:59.99z " +
                                                     "And contains(status, 'Reprovado na Análise')", Method.Get);

                        break;
                    // Counts tickets with a status history entry into Desenvolvimento, with
                    // justification Em Execução, made by userId within the range, whoever owns the
                    // ticket.
                    case StatusTicketEnum.AprovadasDesenvolvimento:
                        requestMovidesk = new RestRequest($"tickets?token={_tokenApiMovidesk}" +
                                                       "&$select=id" +
                                                       $"&$filter=statusHistories/any(hist: hist/status eq 'Desenvolvimento' And hist/justification eq 'Em Execução' And hist/changedDate ge {dataDe}T00:00:00.00z And hist/changedDate le {dataAte}T23:59:59.99z And hist/changedBy/id eq '{userId}')", Method.Get);

                        break;

                    // Reached only by a value outside the four named ones; no request is sent.
                    default: return 0;
                }

                RestResponse response = clientMovidesk.ExecuteAsync(requestMovidesk).Result;

                // An empty array, or a body carrying the service's error text, counts as zero.
                if (response.Content.Equals("[]") || response.Content.Contains("An error has occurred")) { return 0; }                

                // Counts only the returned tickets that have no row in AvaliacaoARs. For example,
                // 5 tickets of which 2 are already evaluated give 3.
                if (infoAR == StatusTicketEnum.SolucionadoAvaliadas)
                {
                    int qtde = 0;
                    foreach(JToken token in JArray.Parse(response.Content)) 
                    { 
                        if(AlimentaObjetos.GetBuscaCampo("Count(1)", "AvaliacaoARs", $"Where CodAR = {((string)token.SelectToken("id")).DefaultInt()}").DefaultInt() == 0)
                        {
                            qtde += 1;
                            Application.DoEvents();
                        }
                    }

                    return qtde;
                }
                               
                // The other kinds count every element of the reply.
                return JArray.Parse(response.Content).Count();
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// True when the first person matching idPerson has the access profile exactly 'Líder
        /// Suporte'; no match gives false.
        /// </summary>
        public static bool ValidarSeLider(string idPerson)
        {
            try
            {
                RestClient clientMovidesk = new RestClient(_urlApiMovidesk);
                RestRequest requestMovidesk = new RestRequest($"persons?token={_tokenApiMovidesk}" +
                                                               "&$select=accessProfile" +
                                                               $"&$filter=id eq '{idPerson}'",Method.Get);

                RestResponse response = clientMovidesk.ExecuteAsync(requestMovidesk).Result;

                foreach (JToken token in JArray.Parse(response.Content))
                {
                    return token.SelectToken("accessProfile").ToString().Equals("Líder Suporte");                    
                }

                return false;                
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }

        //analisa se o processo organizador tem que ser escluido, se ele estiver fechado o AR ou o AR pai estiver fechado.
        public static bool PodeExcluirProcessoDB(int idTicket, string baseProcesso)
        {
            //caso o ticket estiver Fechado ou Cancelado
            if (TicketEscrevendoOrFechado(idTicket,fechado: true)) { return true; }

            // A ticket that is not closed may be deleted only when baseProcesso is empty. A null
            // baseProcesso throws and is rethrown as a plain Exception.
            try
            {
                //Verifica se a base está vazia, pode excluir
                if(baseProcesso.Length == 0) { return true;}
              
                return false;
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }

        //analisa se o ticket de uma base está fechado ou sendo escrito 
        //2º parametro TRUE - Analisa se o ticket está fechado // FALSE - Analisa se ele está escrevendo AR
        public static bool TicketEscrevendoOrFechado(int idTicket, bool fechado = true)
        {
            // With fechado true, the ticket itself is checked for a Closed or Canceled base
            // status. With false, its children are checked instead.
            try
            {
                string request = "";
                
                if (fechado)
                {
                    request = $"tickets?token={_tokenApiMovidesk}" + 
                              $"&$filter=id eq {idTicket} and (baseStatus eq 'Closed' or baseStatus eq 'Canceled')" + 
                              $"&$select=id";                    
                }
                else
                {
                    // Matches a Stopped ticket whose justification is Escrevendo AR, Em Análise or
                    // Análise, or whose status is Desenvolvimento.
                    request = $"tickets?token={_tokenApiMovidesk}&$filter=id eq {idTicket} and (baseStatus eq 'Stopped') and " +
                              $"(justification eq 'Escrevendo AR' or status eq 'Desenvolvimento' or justification eq 'Em Análise' or justification eq 'Análise')" +
                              $"&$select=id";
                }

                if (fechado)
                {
                    RestClient client = new RestClient(_urlApiMovidesk);
                    RestRequest requestMovidesk = new RestRequest(request, Method.Get);

                    RestResponse response = client.ExecuteAsync(requestMovidesk).Result;

                    // Retries while not OK: waits 60 s after 429, retries at once after 500 up to
                    // three times, stops on any other code.
                    int tentativas = 0;
                    while (response.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        if (response.StatusCode.ToString().Equals("429"))
                        {
                            // Each 429 wait blocks the calling thread, and unlike 500 replies
                            // these retries have no limit.
                            Task.Delay(60000).Wait();
                            response = client.ExecuteAsync(requestMovidesk).Result;

                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.InternalServerError && tentativas++ < 3)
                        {
                            response = client.ExecuteAsync(requestMovidesk).Result;
                        }
                        else
                        {
                            break;
                        }
                    }

                    // Any non-empty body of an OK reply counts as a match; an error counts as not
                    // closed.
                    return response.StatusCode == System.Net.HttpStatusCode.OK && !response.Content.Equals("[]");
                }
                else
                {
                    // Sends the request once per child, with the child's id; no children means false.
                    foreach (MovideskTicket ticketAux in BuscaTicketsFilhos(idTicket))                      
                    {
                        RestClient client = new RestClient(_urlApiMovidesk);
                        // Swaps the parent id for the child's by replacing the text 'id eq
                        // {idTicket} '. For example, parent 100 and child 205 give 'id eq 205 and
                        // (baseStatus eq 'Stopped')...'.
                        RestRequest requestMovidesk = new RestRequest(request.Replace($"id eq {idTicket} ", $"id eq {ticketAux.id} "), Method.Get);

                        RestResponse response = client.ExecuteAsync(requestMovidesk).Result;

                        // The first child whose reply is not an empty array ends the loop with
                        // true.
                        if (!response.Content.Equals("[]")) { return true; }
                    }

                    return false;
                }
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Returns the ticket's justification when it has one, else its status, and an empty string
        /// when no ticket matches idTicket.
        /// </summary>
        public static string GetStatusTicket(string idTicket)
        {
            try
            {
                    RestClient client = new RestClient(_urlApiMovidesk);
                    RestRequest requestMovidesk = new RestRequest($"tickets?token={_tokenApiMovidesk}" +
                                                                  $"&$filter=id eq {idTicket}" +
                                                                  "&$select=status,justification", Method.Get);
                    
                    RestResponse response = client.ExecuteAsync(requestMovidesk).Result;

                foreach(JToken token in JArray.Parse(response.Content))
                {
                    return (string)token.SelectToken("justification") ?? (string)token.SelectToken("status");
                }

                return "";                
            }
            catch (Exception ex) {  throw new Exception(ex.Message);  }
        }

        /// <summary>
        /// Adds materialSuporte to custom field 37415 of the child ticket, then sends back by PATCH
        /// only the custom field values whose rule id is in a fixed set. Returns true only on a 200
        /// reply.
        /// </summary>
        public static bool AtualizaMaterialSuporteTicket(int idTicketFilho, string materialSuporte)
        {
            try
            {
                string observEmBranco = "[Informe aqui a base de dados e outros dados que irão apoiar na análise]";

                // customFieldValues is read with its items expanded, so each value sent back
                // includes its items.
                RestClient client = new RestClient(_urlApiMovidesk); RestRequest requestMovidesk = new RestRequest($"tickets?token={_tokenApiMovidesk}" +
                                                   "&$select=customFieldValues" +
                                                   "&$expand=customFieldValues($expand=items)" +
                                                   $"&$filter=id eq {idTicketFilho}",Method.Get);

                RestResponse response = client.ExecuteAsync(requestMovidesk).Result;
                JArray jArrayRemove = JArray.Parse(response.Content);
                JArray jArrayAtualizado = new JArray();
    
                foreach (JToken token in jArrayRemove.First.SelectToken("customFieldValues"))
                {
                    string customFieldId = (string)token.SelectToken("customFieldId");
                    string customFieldRuleId = (string)token.SelectToken("customFieldRuleId");

                    if(customFieldId.Equals("37415"))
                    {
                        string valorExistente = (string)token.SelectToken("value");

                        // The placeholder text or a null value means the field is still empty, so
                        // it is replaced instead of prefixed.
                        if (valorExistente == null || valorExistente.Equals(observEmBranco))
                        {
                            token.SelectToken("value").Replace(materialSuporte);
                        }
                        else
                        {
                            // New text goes first, separated by a blank line: existing 'A' with
                            // materialSuporte 'B' becomes 'B', a blank line, then 'A'.
                            token.SelectToken("value").Replace(materialSuporte + "\r\n\r\n" + valorExistente);
                        }
                    }

                    // Only values under these six rule ids go into the body. Field 37415 is edited
                    // before this check, so its new text is sent when its rule id is listed and
                    // dropped otherwise.
                    if (customFieldRuleId.Equals("16812") || customFieldRuleId.Equals("18795") || customFieldRuleId.Equals("18798") || customFieldRuleId.Equals("19694") || customFieldRuleId.Equals("20226") || customFieldRuleId.Equals("21716")) { jArrayAtualizado.Add(token); }
                }

                // Takes the customFieldValues property and wraps it in braces, giving a body of
                // the form {"customFieldValues": [...]}.
                string jJson = "{" + new JObject(new JProperty("customFieldValues", jArrayAtualizado)).First + "}";

                client = new RestClient(_urlApiMovidesk); requestMovidesk = new RestRequest($"tickets?token={_tokenApiMovidesk}&id={idTicketFilho}", Method.Patch);
                requestMovidesk.AddHeader("Content-Type", "application/json");
                requestMovidesk.AddBody(jJson, "application/json");
                response = client.ExecuteAsync(requestMovidesk).Result;

                // Any status other than 200 counts as failure.
                return response.StatusCode == HttpStatusCode.OK;                               
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Lists the non-deleted children of a ticket, filling only id and assunto for each; a
        /// ticket without children gives an empty list.
        /// </summary>
        public static List<MovideskTicket> BuscaTicketsFilhos(int idTicket)
        {
            try
            {
                List<MovideskTicket> movideskTicketsFilhos = new List<MovideskTicket>();
                RestClient client = new RestClient(_urlApiMovidesk);
                RestRequest requestMovidesk = new RestRequest($"tickets?token={_tokenApiMovidesk}" +
                                                              $"&$select=childrenTickets" +
                                                              $"&$expand=childrenTickets($filter=(isDeleted eq false))" + 
                                                              $"&$filter=id eq {idTicket}", Method.Get);
                
                RestResponse response = client.ExecuteAsync(requestMovidesk).Result;

                // First is the requested ticket; its childrenTickets array holds only the children
                // kept by the expand filter on isDeleted.
                foreach (JToken ticketFilho in JArray.Parse(response.Content).First.SelectToken("childrenTickets"))
                {
                    MovideskTicket movideskAux = new MovideskTicket();

                    movideskAux.id = (string)ticketFilho.SelectToken("id");
                    movideskAux.assunto = (string)ticketFilho.SelectToken("subject");

                    movideskTicketsFilhos.Add(movideskAux);
                }

                return movideskTicketsFilhos;
            }
            catch ( Exception ex ){ throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Gathers the distinct team names of every person with profileType 1 and returns them
        /// sorted.
        /// </summary>
        public static List<string> BuscaTeams()
        {
            try
            {
                List<string> listaTeams = new List<string>();

                RestClient clientMovidesk = new RestClient(_urlApiMovidesk);
                RestRequest requestMovidesk = new RestRequest($"persons?token={_tokenApiMovidesk}" +
                                                             "&$select=teams" +
                                                             "&$filter=profileType eq 1",Method.Get);

                RestResponse response = clientMovidesk.ExecuteAsync(requestMovidesk).Result;

                
                foreach (JToken colaborador in JArray.Parse(response.Content))
                {
                    foreach(JToken team in colaborador.SelectToken("teams"))
                    {
                        if (!listaTeams.Contains(team.ToString())) 
                        { 
                            listaTeams.Add(team.ToString());
                        }                        
                    }
                }

                // Sorting uses the default string comparison of the current culture.
                listaTeams.Sort();

                return listaTeams;
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Gathers the distinct non-null classifications of persons with profileType 1, sorted.
        /// </summary>
        public static List<string> BuscaClassificacoes()
        {
            try
            {
                List<string> listaClassificacao= new List<string>();

                RestClient clientMovidesk = new RestClient(_urlApiMovidesk);
                RestRequest requestMovidesk = new RestRequest($"persons?token={_tokenApiMovidesk}" +
                                                              "&$select=classification" +
                                                              "&$filter=profileType eq 1 and classification Ne null",Method.Get);

                RestResponse response = clientMovidesk.ExecuteAsync(requestMovidesk).Result;

                
                foreach(JToken token in JArray.Parse(response.Content))
                {
                    if(!listaClassificacao.Contains(token.SelectToken("classification").ToString()))
                    {
                        listaClassificacao.Add(token.SelectToken("classification").ToString());
                    }
                }

                listaClassificacao.Sort();

                return listaClassificacao;
            }
            catch (Exception ex) { throw new Exception(ex.Message);}
        }

        /// <summary>
        /// Selects which query and counting rule GetQuantidadeAR uses; SolucionadoAnalise and
        /// SolucionadoAvaliadas share one query.
        /// </summary>
        public enum StatusTicketEnum
        {
            SolucionadoAnalise, ReprovadasAnalise, AprovadasDesenvolvimento, SolucionadoAvaliadas
        }        
    }
}
