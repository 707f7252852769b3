/*
 * Field-only data holders with no behaviour: a wrapper around one Form reference, a per-database
 * record of restore and backup dates, user ids and flags, a table description, and a database name
 * paired with its SqlConnection.
 */
using System;
using System.Windows.Forms;

namespace ControlaBases.Classes
{
	public class formsEscravos
	{
		public Form form;

		public formsEscravos()
		{
		}
	}

	public class Bases
    {
        public int Base_id;
        public string Base;
        public DateTime DataRestauracao;
        public DateTime DataBackup;
        public string LogicalName;
        public int Usuario_id;
        public Boolean Generica;
        public Boolean ExcluiAutomaticamente;
        public Boolean Ativa;
        public int UsuarioOraculo_id;
    }

	class Tabelas
	{
		public string campos;
		public string tabela;
		public string tipo;
	}

	class Conexoes
	{
		public string banco;
		public System.Data.SqlClient.SqlConnection conn;
	}
}
