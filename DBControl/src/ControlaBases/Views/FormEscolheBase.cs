using System;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    /// <summary>
    /// Lists the backup sets of a .bak file (listaBases, filled by the caller; the first column
    /// holds the set's Position) and returns the chosen one in posicao, or cancelou.
    /// </summary>
    public partial class FormEscolheBase : Form
    {
        public int posicao = 1;
        public bool cancelou = true;

        public FormEscolheBase()
        {
            InitializeComponent();
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            if (listaBases.SelectedItems.Count == 0)
            {
                Classes.Alert.Atencao("Selecione o backup a restaurar!");
                return;
            }

            posicao = Convert.ToInt32(listaBases.SelectedItems[0].Text);
            cancelou = false;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
