/*
 * Turns launching the running executable at user logon on or off by adding or removing a value
 * named after the app under the current user's Run registry key.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace ControlaBases.Utils
{
    static class Funcoes
    {
        public static void IniciarComWindows(string AppName, bool enable)
        {
            string RegUrl = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";


            try
            {
                if (enable)
                {
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(RegUrl, true);

                    // An existing value is left as it is, even if it holds another path, so
                    // enabling twice writes nothing.
                    if (key.GetValue(AppName) == null)
                    {
                        key.SetValue(AppName, Application.ExecutablePath);
                    }

                    key.Close();
                }
                else
                {
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(RegUrl, true);

                    if (key.GetValue(AppName) != null)
                    {
                        // The false flag keeps DeleteValue from throwing if the value is already
                        // gone.
                        key.DeleteValue(AppName, false);
                    }

                    key.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including registry access errors, is rethrown as a plain Exception
                // whose text carries only the inner message.
                throw new Exception("Erro ao tentar registrar o App para abertura com a inicilização do Windows\n\n" + ex.Message);
            }
        }
    }
}
