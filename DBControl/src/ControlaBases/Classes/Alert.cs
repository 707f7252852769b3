/*
 * Shows modal message boxes whose captions share the "DB Control - " prefix plus a severity word,
 * with an icon matching that severity; Questao turns a Yes/No dialog into a bool.
 */
using System;
using System.Windows.Forms;

namespace ControlaBases.Classes
{
    class Alert
    {
        private static String _caption = "DB Control - ";

        public static void Informacao(String msg)
        {
            MessageBox.Show(msg,_caption +"Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Atencao(String msg)
        {
            MessageBox.Show(msg, _caption +"Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void Erro(String msg)
        {
            MessageBox.Show(msg, _caption +"Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns true only when the user clicks Yes; clicking No or closing the dialog gives
        /// false.
        /// </summary>
        public static bool Questao(String msg)
        {
            if(DialogResult.Yes == MessageBox.Show(msg,  _caption +"Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return true;
            }
            return false;
        }
    }
}
