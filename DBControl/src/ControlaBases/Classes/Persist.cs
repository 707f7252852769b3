/*
 * Keeps process-wide SQL Server connections in static fields and hands out an open one on request.
 * Each accessor returns its cached connection when its State is Open; otherwise it calls the
 * matching GetConexao method to build a connection string and open it. The DbControl connection
 * takes its server, database and login from application settings. The other connections read them
 * from DadoEntidade rows through AlimentaObjetos.GetBuscaCampo: entity 2 for the server IP, user
 * and password, and entity 4 for the Oraculo database. ConnBasesDinamica caches one connection per
 * database name in listaConn.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace ControlaBases.Classes
{
    static class Persist
    {
        public static SqlConnection connDbControlS = new SqlConnection();
        public static SqlConnection connBancosS = new SqlConnection();
        public static SqlConnection connOraculoS = new SqlConnection();
        public static SqlConnection connOutraBase = new SqlConnection();
        /// <summary>
        /// Cache used by ConnBasesDinamica, keyed by the database name in each entry's banco field.
        /// </summary>
        public static List<Conexoes> listaConn = new List<Conexoes>();
        public static Boolean connConectada = false;
        public static Boolean basesConectada = false;
        static Properties.Settings propriedades = new Properties.Settings();

        public static SqlConnection ConnDbControl()
        {
          if(connDbControlS.State == System.Data.ConnectionState.Open)
          {
            return connDbControlS;
          }
          else
          {
            // The Boolean result is not checked. If the open fails, the caller gets connDbControlS
            // back in its non-open state.
            GetConexaoDbControl(propriedades.Servidor,
                propriedades.Banco, propriedades.Usuario, propriedades.Senha);
            return connDbControlS;
          }
        }

        public static SqlConnection ConnBancos()
        {
          if (connBancosS.State == System.Data.ConnectionState.Open)
          {
            return connBancosS;
          }
          else
          {
            // GetConexaoBancos always opens the Master database. It assigns a new SqlConnection to
            // connBancosS, so references taken earlier keep pointing to the old object.
            GetConexaoBancos(AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Ip'"), AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Usuario'"), AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Senha'"));
            return connBancosS;
          }
        }

        public static SqlConnection ConnOraculo()
        {
          // The Oraculo password is stored encrypted in DadoEntidade and is decrypted with DES
          // before it goes into the connection string. This object is built on every call, even
          // when the cached connection is already open.
          Criptografia criptografia = new Criptografia(CryptProvider.DES);
          criptografia.Key = "CHAVE_PLACEHOLDER";
          if (connOraculoS.State == System.Data.ConnectionState.Open)
          {
            return connOraculoS;
          }
          else
          {
            GetConexaoOraculo(
              AlimentaObjetos.GetBuscaCampo("Campo1","DadoEntidade","Where Entidade_id = 4 and Descricao = 'Servidor'"), 
              AlimentaObjetos.GetBuscaCampo("Campo1","DadoEntidade","Where Entidade_id = 4 and Descricao = 'Banco'"), 
              AlimentaObjetos.GetBuscaCampo("Campo1","DadoEntidade","Where Entidade_id = 4 and Descricao = 'Usuario'"), 
              criptografia.Decrypt(AlimentaObjetos.GetBuscaCampo("Campo1","DadoEntidade","Where Entidade_id = 4 and Descricao = 'Senha'")));
            return connOraculoS;
          }
        }
        public static SqlConnection ConnBasesDinamica(string banco)
        {
          try
          {
              // Names are matched with exact, case-sensitive string equality, and only the first
              // matching entry is looked at.
              foreach (var item in listaConn)
              {
                if (item.banco == banco)
                {
                  if (item.conn.State == System.Data.ConnectionState.Open)
                  {
                    return item.conn;
                  }
                  else
                  {
                    // The break must follow the Remove. Changing the list and then continuing the
                    // foreach would throw InvalidOperationException on the next iteration. The
                    // stale entry is then replaced by the new connection added further down.
                    listaConn.Remove(item);
                    break;
                  }
                }
              }
              SqlConnection connSqlDinamica = new SqlConnection();
              SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder();
              // Unlike ConnBancos, these values are trimmed, so trailing spaces stored in
              // DadoEntidade do not end up in the connection string.
              scsb.DataSource = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Ip'").Trim();
              scsb.InitialCatalog = banco;
              scsb.UserID = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Usuario'").Trim();
              scsb.Password = AlimentaObjetos.GetBuscaCampo("Campo1", "DadoEntidade", "Where Entidade_id = 2 and Descricao = 'Senha'").Trim();
              scsb.PersistSecurityInfo = true;
              scsb.MinPoolSize = 5;
              scsb.MaxPoolSize = 250;
              // ConnectTimeout is in seconds, so 1000 allows up to about 16.7 minutes for the open
              // to complete.
              scsb.ConnectTimeout = 1000;
              connSqlDinamica.ConnectionString = scsb.ToString();
              connSqlDinamica.Open();
              Conexoes conexoes = new Conexoes();
              conexoes.banco = banco;
              conexoes.conn = connSqlDinamica;
              listaConn.Add(conexoes);
              return conexoes.conn;
          }
          catch (Exception e)
          {

            // Callers receive a plain Exception whose message is "Source - Message". The original
            // exception is not attached as the inner exception.
            throw new Exception(e.Source + " - " + e.Message);
            }
        }


    // Informação de Conexão com a base de Dados
    public static Boolean GetConexaoDbControl(String servidor, String banco, String usuario, String senha)
    {                        
      try
      {
        SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder();
        scsb.DataSource = servidor;
        scsb.InitialCatalog = banco;
        scsb.UserID = usuario;
        scsb.Password = senha;
        scsb.PersistSecurityInfo = true;
        scsb.MinPoolSize = 5;
        scsb.MaxPoolSize = 250;
        connDbControlS.ConnectionString = scsb.ToString();
        connDbControlS.Open();
        // This flag is only ever set to true here and is never reset in this class.
        connConectada = true;
        return true;
      }
      catch (Exception)
      {
        // Any failure, including a bad connection string or an unreachable server, is reported
        // only as false.
        return false;
      }
    }
    public static Boolean GetConexaoBancos(String servidor, String usuario, String senha)
    {
      try
      {
        connBancosS = new SqlConnection(
                                          "Server=" + servidor +
                                          ";Database=Master;User Id=" + usuario +
                                          ";Password=" + senha + ";  Min Pool Size=5;Max Pool Size=250");
        connBancosS.Open();
        basesConectada = true;
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    public static Boolean GetConexaoOraculo(String servidor, String banco, String usuario, String senha)
    {
      try
      {
        // A fresh instance replaces connOraculoS on each call, so the previous object is not
        // reused.
        connOraculoS = new SqlConnection();
        SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder();
        scsb.DataSource = servidor;
        scsb.InitialCatalog = banco;
        scsb.UserID = usuario;
        scsb.Password = senha;
        scsb.PersistSecurityInfo = true;
        scsb.MinPoolSize = 5;
        scsb.MaxPoolSize = 250;
        connOraculoS.ConnectionString = scsb.ToString();
        connOraculoS.Open();
        return true;
      }
      catch (Exception e)
      {
        // Unlike the DbControl and Bancos variants, a failure here is rethrown instead of
        // returning false.
        throw new Exception(e.Source +" - "+e.Message);
      }
    }
    public static Boolean GetConexaoOutraBase(String servidor, String banco, String usuario, String senha)
    {
      try
      {
        SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder();
        scsb.DataSource = servidor;
        scsb.InitialCatalog = banco;
        scsb.UserID = usuario;
        scsb.Password = senha;
        scsb.PersistSecurityInfo = true;
        // Calling Close on a connection that is already closed does nothing. This lets the same
        // instance be pointed at another database and reopened.
        connOutraBase.Close();
        connOutraBase.ConnectionString = scsb.ToString();
        connOutraBase.Open();
        return true;
      }
      catch (SqlException e)
      {
        throw new Exception("Erro conectar com Sql Server" + e.Message);
      }
    }
  }
}
