/*
 * Maps a client object from the ticket service's JSON through Newtonsoft attributes, including its
 * nested organization. The personType and profileType values are read into the enums, and every
 * other mapped key is kept as a string.
 */
using DBControl.Infra.Enums;
using Newtonsoft.Json;

namespace DBControl.Domain.Models
{
    public class ClienteMovidesk
    {
        [JsonProperty("id")]
        public string Id;
        /// <summary>
        /// Email and PathPicture carry no JsonProperty, so Newtonsoft binds them by field name,
        /// matching the key without regard to case.
        /// </summary>
        public string Email;
        public string PathPicture;
        [JsonProperty("personType")]
        public ClienteTipoEnum Tipo;
        [JsonProperty("profileType")]
        public PerfilTipoEnum TipoPerfil;
        [JsonProperty("businessName")]
        public string Nome;
        [JsonProperty("phone")]
        public string Telefone;
        /// <summary>
        /// isDeleted is stored as a string, not a bool, so callers compare it as text.
        /// </summary>
        [JsonProperty("isDeleted")]
        public string Eliminado;
        [JsonProperty("address")]
        public string Endereco;
        [JsonProperty("city")]
        public string Cidade;
        [JsonProperty("number")]
        public string Numero;
        [JsonProperty("reference")]
        public string Referencia;
        [JsonProperty("bairro")]
        public string Bairro;
        [JsonProperty("complement")]
        public string Complemento;
        [JsonProperty("cep")]
        public string Cep;
        [JsonProperty("organization")]
        public OrganizationMovidesk Organization;
    }
}
