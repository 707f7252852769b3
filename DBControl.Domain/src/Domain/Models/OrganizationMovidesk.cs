/*
 * Maps the organization nested in a client in the ticket service's JSON; each property is bound to
 * its camelCase key, and personType and profileType reuse the client enums.
 */
using DBControl.Infra.Enums;
using Newtonsoft.Json;

namespace DBControl.Domain.Models
{
    public class OrganizationMovidesk
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("businessName")]
        public string BusinessName { get; set; }
        [JsonProperty("email")]
        public string Email { get; set; }
        [JsonProperty("phone")]
        public string Phone { get; set; }
        [JsonProperty("personType")]
        public ClienteTipoEnum PersonType { get; set; }
        [JsonProperty("profileType")]
        public PerfilTipoEnum ProfileType { get; set; }
    }
}
