/*
 * Describes a client record as read from JSON with Newtonsoft.Json. Each JsonProperty attribute
 * binds a field to a JSON key, and the organization object nests as a ClienteEmpresa that holds
 * only its business name.
 */
using DBControl.Infra.Enums;
using Newtonsoft.Json;
using System;

namespace DBControl.Infra.Models
{
    public class ClienteMovidesk
    {
        [JsonProperty("personType")]
        public ClienteTipoEnum Tipo;

        [JsonProperty("profileType")]
        public PerfilTipoEnum TipoPerfil;

        [JsonProperty("businessName")]
        public String Nome;

        /// <summary>
        /// These three fields have no attribute, so Newtonsoft matches them by field name,
        /// case-insensitively when deserializing.
        /// </summary>
        public String Id, Email, PathPicture;

        [JsonProperty("phone")]
        public String Telefone;

        [JsonProperty("isDeleted")]
        public String Eliminado;

        //ENDEREÇO
        [JsonProperty("address")]
        public String Endereco;
        [JsonProperty("city")]
        public String Cidade;
        [JsonProperty("number")]
        public String Numero;
        [JsonProperty("reference")]
        public String Referencia;
        [JsonProperty("bairro")]
        public String Bairro;
        [JsonProperty("complement")]
        public String Complemento;
        [JsonProperty("cep")]
        public String Cep;

        /// <summary>
        /// Any key of the nested object other than businessName is skipped.
        /// </summary>
        [JsonProperty("organization")]
        public ClienteEmpresa Empresa;
    }

    public class ClienteEmpresa
    {
        [JsonProperty("businessName")]
        public String Nome;
    }
}
