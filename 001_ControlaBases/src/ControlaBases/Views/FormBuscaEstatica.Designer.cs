namespace ControlaBases.Views
{
    partial class FormBuscaEstatica
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            txtBusca = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // 
            // txtBusca
            // 
            txtBusca.Location = new System.Drawing.Point(12, 12);
            txtBusca.Name = "txtBusca";
            txtBusca.Size = new System.Drawing.Size(476, 20);
            txtBusca.TabIndex = 0;
            // 
            // FormBuscaEstatica
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(500, 400);
            Controls.Add(txtBusca);
            Name = "FormBuscaEstatica";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Busca Estática";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        public System.Windows.Forms.TextBox txtBusca;
    }
}
