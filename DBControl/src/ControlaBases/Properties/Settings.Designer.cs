namespace ControlaBases.Properties {
    
    
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }

        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }

        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
            // Mono writes a setting still at its default value as empty: each value is set again,
            // so the user's file keeps them all.
            foreach (global::System.Configuration.SettingsPropertyValue valor in this.PropertyValues)
                valor.PropertyValue = valor.PropertyValue;
        }
    

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string Servidor {
            get {
                return ((string)(this["Servidor"]));
            }
            set {
                this["Servidor"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("dbcontrol")]
        public string Banco {
            get {
                return ((string)(this["Banco"]));
            }
            set {
                this["Banco"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("sa")]
        public string Usuario {
            get {
                return ((string)(this["Usuario"]));
            }
            set {
                this["Usuario"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DbControl#Local1")]
        public string Senha {
            get {
                return ((string)(this["Senha"]));
            }
            set {
                this["Senha"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string ServidorOutrasBases {
            get {
                return ((string)(this["ServidorOutrasBases"]));
            }
            set {
                this["ServidorOutrasBases"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BancoOutrasBases {
            get {
                return ((string)(this["BancoOutrasBases"]));
            }
            set {
                this["BancoOutrasBases"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UsuarioOutrasBases {
            get {
                return ((string)(this["UsuarioOutrasBases"]));
            }
            set {
                this["UsuarioOutrasBases"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SenhaOutrasBases {
            get {
                return ((string)(this["SenhaOutrasBases"]));
            }
            set {
                this["SenhaOutrasBases"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool gerouDiretorios {
            get {
                return ((bool)(this["gerouDiretorios"]));
            }
            set {
                this["gerouDiretorios"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string salvaTxtDirModContrato {
            get {
                return ((string)(this["salvaTxtDirModContrato"]));
            }
            set {
                this["salvaTxtDirModContrato"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string salvaTxtDirGerContrato {
            get {
                return ((string)(this["salvaTxtDirGerContrato"]));
            }
            set {
                this["salvaTxtDirGerContrato"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string salvaTxtDirXmlNfse {
            get {
                return ((string)(this["salvaTxtDirXmlNfse"]));
            }
            set {
                this["salvaTxtDirXmlNfse"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string salvaTxtDirRemBancaria {
            get {
                return ((string)(this["salvaTxtDirRemBancaria"]));
            }
            set {
                this["salvaTxtDirRemBancaria"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string salvaTxtDirRetBancario {
            get {
                return ((string)(this["salvaTxtDirRetBancario"]));
            }
            set {
                this["salvaTxtDirRetBancario"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string salvaTxtDirArquivos {
            get {
                return ((string)(this["salvaTxtDirArquivos"]));
            }
            set {
                this["salvaTxtDirArquivos"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string salvaTxtDirRetBancarioSeg {
            get {
                return ((string)(this["salvaTxtDirRetBancarioSeg"]));
            }
            set {
                this["salvaTxtDirRetBancarioSeg"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string salvaTxtClieEmail {
            get {
                return ((string)(this["salvaTxtClieEmail"]));
            }
            set {
                this["salvaTxtClieEmail"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string salvaTxtClieEmailNF {
            get {
                return ((string)(this["salvaTxtClieEmailNF"]));
            }
            set {
                this["salvaTxtClieEmailNF"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string salvaTxtClieEmailCobranca {
            get {
                return ((string)(this["salvaTxtClieEmailCobranca"]));
            }
            set {
                this["salvaTxtClieEmailCobranca"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string salvaTxtEmailTestemunha {
            get {
                return ((string)(this["salvaTxtEmailTestemunha"]));
            }
            set {
                this["salvaTxtEmailTestemunha"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:5080/public/v1/")]
        public string UrlMovidesk {
            get {
                return ((string)(this["UrlMovidesk"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("local-movidesk-token")]
        public string TokenMovidesk {
            get {
                return ((string)(this["TokenMovidesk"]));
            }
        }
    }
}
