/*
 * Queries a remote help-desk REST API for tickets and people using OData-style query strings built
 * from $select, $filter and $expand parts, with the token carried in the query string. Each public
 * method builds a URL, sends it through GetData, checks the status code and IsValidJson, and
 * deserializes the body with Newtonsoft.Json into domain models. The Task results are already
 * complete when returned because GetData blocks, so all work runs on the caller's thread. Failure
 * handling differs per method: the list lookups return an empty list on a bad response,
 * BuscarIDUsuario returns null and BuscarStatusTicket throws. The client, token and base URL are
 * set once in the constructor and shared read-only by every call.
 */
using DBControl.Application.Interfaces;
using DBControl.Domain.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace DBControl.Application.Services
{
    public class MovideskService : IMovideskService
    {
        /// <summary>
        /// A single client bound to the base URL carries every request this service makes.
        /// </summary>
        private readonly RestClient _restClient;
        private readonly string _token;
        private readonly string _baseUrl;
        public MovideskService(string baseUrl, string token)
        {
            _baseUrl = baseUrl;
            _token = token;
            _restClient = new RestClient(_baseUrl);
        }
        public Task<IEnumerable<TicketMovidesk>> BuscarTicketsUsuario(string idUserMovidesk)
        {
            var endpoint = _baseUrl + "tickets";

            var select = "$select=id,status,clients";
            // Keeps tickets owned by the user whose base status is InAttendance or Stopped, minus
            // those whose status is 'Desenvolvimento'; the id is quote-escaped so it cannot close
            // the string literal early.
            var filter = $"$filter=owner/id eq '{EscapeODataString(idUserMovidesk)}' and (baseStatus eq 'InAttendance' Or baseStatus eq 'Stopped') and status ne 'Desenvolvimento'";
            var expand = "$expand=clients($expand=organization)";

            var url = endpoint + "?token=" + _token + "&" + select + "&" + filter + "&" + expand;

            List<TicketMovidesk> tickets = new List<TicketMovidesk>();

            try
            {
                var data = GetData(url);

                // The error path is taken when the status is not OK or the body is not valid JSON,
                // so an error object is never read as a list.
                if (data.StatusCode != HttpStatusCode.OK || !IsValidJson(data.Content))
                {
                    return Task.FromResult(tickets.AsEnumerable());
                }

                tickets = JsonConvert.DeserializeObject<List<TicketMovidesk>>(data.Content);

                return Task.FromResult(tickets.AsEnumerable());
            }
            catch (Exception ex)
            {

                // Any exception is only logged, and the caller gets the empty list, so a failure
                // looks the same as having no tickets.
                Console.WriteLine(ex.Message);
                return Task.FromResult(tickets.AsEnumerable());
            }
        }
        public ClienteMovidesk BuscarIDUsuario(string email)
        {
            var endpoint = _baseUrl + "persons";

            var select = "select=id";
            // Matches only an active person whose userName equals the email.
            var filter = "filter= userName eq '" + EscapeODataString(email) + "' and isActive eq true";

            // The '$' prefixes are added here because select and filter lack them, giving
            // "$select=id&$filter=...".
            var url = endpoint + "?token=" + _token + "&$" + select + "&$" + filter;

            var data = GetData(url);

            List<ClienteMovidesk> clientes = new List<ClienteMovidesk>();

            // Both a bad response and a search with no match end in null, so callers must check
            // for it.
            if (data.StatusCode != HttpStatusCode.OK || !IsValidJson(data.Content))
            {
                return clientes.FirstOrDefault();
            }
            return JsonConvert.DeserializeObject<List<ClienteMovidesk>>(data.Content).FirstOrDefault();
        }
        public Task<string> BuscarStatusTicket(int idTicket)
        {
            var endpoint = "tickets";
            // A plain id parameter rather than an OData filter is used, which is why the body
            // below is read as one object instead of a list.
            var filter = $"id={idTicket}";

            var url = endpoint + "?token=" + _token + "&" + filter;
            try
            {
                var data = GetData(url);

                if (data.StatusCode != HttpStatusCode.OK || !IsValidJson(data.Content))
                {
                    // Unlike the list lookups, failure here is raised to the caller; the catch
                    // below logs the message and throws again.
                    throw new Exception($"Não foi possível obter o status do ticket {idTicket} na movidesk, tente novamente");
                }

                // The response is read as a single object; the justification is returned, or the
                // status when the ticket has none.
                var ticket = JsonConvert.DeserializeObject<TicketMovidesk>(data.Content);
                return Task.FromResult(ticket.Justification ?? ticket.Status);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw ex;
            }
        }
        public Task<IEnumerable<TicketMovidesk>> BuscarTicketsFilhos(int ticketMovidesk)
        {
            var endpoint = "tickets";

            var select = "$select=status, subject, baseStatus, justification, childrenTickets, clients";
            var filter = $"$filter=id eq {ticketMovidesk}";
            // Only children not marked deleted are expanded into the result.
            var expand = "$expand=childrenTickets($filter=(isDeleted eq false))";

            var url = endpoint + "?token=" + _token + "&" + select + "&" + filter + "&" + expand;

            List<TicketMovidesk> tickets = new List<TicketMovidesk>();

            try
            {
                var data = GetData(url);

                if (data.StatusCode != HttpStatusCode.OK || !IsValidJson(data.Content))
                {
                    return Task.FromResult(tickets.AsEnumerable());
                }

                tickets = JsonConvert.DeserializeObject<List<TicketMovidesk>>(data.Content);

                // The filter is on a single id, so the first ticket is the parent and its children
                // are what gets returned.
                return Task.FromResult(tickets.FirstOrDefault().ChildrenTickets.AsEnumerable());
            }
            catch (Exception ex)
            {

                Console.WriteLine(ex.Message);
                return Task.FromResult(tickets.AsEnumerable());
            }
        }
        public Task<IEnumerable<TicketMovidesk>> BuscarTicketsAvalicaoPendente(DateTime aPartirDe, string idUserMovidesk)
        {
            var endpoint = _baseUrl + "tickets";

            var select = "$select=id,parentTickets,clients,resolvedIn";
            // Keeps tickets the user created, resolved on or after the date (written as
            // year-month-day with no time) and owned by the 'Análise' team.
            var filter = "$filter=createdBy/id eq '" + EscapeODataString(idUserMovidesk) + "' And resolvedIn ge " + aPartirDe.ToString("yyyy-MM-dd") + " And ownerTeam eq 'Análise'";
            var expand = "$expand=parentTickets,clients($expand=organization)";

            var url = endpoint + "?token=" + _token + "&" + select + "&" + filter + "&" + expand;

            // This method has no try block, so an exception here reaches the caller instead of
            // yielding an empty list.
            var data = GetData(url);

            List<TicketMovidesk> tickets = new List<TicketMovidesk>();

            if (data.StatusCode != HttpStatusCode.OK || !IsValidJson(data.Content))
            {
                return Task.FromResult(tickets.AsEnumerable());
            }

            tickets = JsonConvert.DeserializeObject<List<TicketMovidesk>>(data.Content);

            return Task.FromResult(tickets.AsEnumerable());
        }
        private RestResponse GetData(string url)
        {
            RestRequest request = new RestRequest(url, Method.Get);
            // Timeout is in milliseconds, so each request may wait up to 20 seconds.
            request.Timeout = 20000;
            // Blocking on Result makes every public method synchronous despite returning Task.
            return _restClient.ExecuteAsync(request).Result;
        }
        private static string EscapeODataString(string value)
        {
            // OData doubles a single quote inside a literal, so "a'b" becomes "a''b"; null passes
            // through as null.
            return value?.Replace("'", "''");
        }
        private bool IsValidJson(string strInput)
        {
            if (string.IsNullOrWhiteSpace(strInput)) { return false; }
            strInput = strInput.Trim();
            // A cheap shape check runs before parsing, so "[1,2" is rejected with no parse, while
            // "{x}" passes the check but fails in JToken.Parse and still returns false.
            if ((strInput.StartsWith("{") && strInput.EndsWith("}")) || //For object
                (strInput.StartsWith("[") && strInput.EndsWith("]"))) //For array
            {
                try
                {
                    JToken.Parse(strInput);
                    return true;
                }
                catch (JsonReaderException jex)
                {
                    //Exception in parsing json
                    Console.WriteLine(jex.Message);
                    return false;
                }
                catch (Exception) //some other exception
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
