/*
 * Starts the Windows Forms application, but only after checking the machine's network domain.
 */
using ControlaBases;
using ControlaBases.Views;
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace DBControl
{
    public static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The comparison is exact and case-sensitive. A machine outside any domain has an
            // empty domain name, so it gets the message and the process ends before any form is
            // created.
            if (!IPGlobalProperties.GetIPGlobalProperties().DomainName.Equals("sollanix.com.br"))
            {
                System.Windows.Forms.MessageBox.Show("A aplicação só pode ser aberta dentro do domínio da Contoso", "DBControl - Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new DbControl());
        }
    }
}
