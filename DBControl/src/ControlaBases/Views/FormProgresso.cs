using System.Windows.Forms;

namespace ControlaBases.Views
{
    /// <summary>
    /// Progress window: its callers set pbProgresso's Maximum and Value and lbStatus's text.
    /// </summary>
    public partial class FormProgresso : Form
    {
        public FormProgresso()
        {
            InitializeComponent();
        }
    }
}
