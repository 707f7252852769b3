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
            btnBuscar = new System.Windows.Forms.Button();
            lvResultado = new System.Windows.Forms.ListView();
            btnUsar = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // txtBusca
            // 
            txtBusca.Location = new System.Drawing.Point(12, 12);
            txtBusca.Size = new System.Drawing.Size(380, 20);
            txtBusca.TabIndex = 0;
            txtBusca.Name = "txtBusca";
            // 
            // btnBuscar
            // 
            btnBuscar.Location = new System.Drawing.Point(398, 10);
            btnBuscar.Size = new System.Drawing.Size(90, 25);
            btnBuscar.Text = "Buscar";
            btnBuscar.UseVisualStyleBackColor = true;
            btnBuscar.Click += new System.EventHandler(btnBuscar_Click);
            btnBuscar.Name = "btnBuscar";
            // 
            // lvResultado
            // 
            lvResultado.FullRowSelect = true;
            lvResultado.HideSelection = false;
            lvResultado.MultiSelect = false;
            lvResultado.Location = new System.Drawing.Point(12, 42);
            lvResultado.Size = new System.Drawing.Size(476, 310);
            lvResultado.View = System.Windows.Forms.View.Details;
            lvResultado.DoubleClick += new System.EventHandler(btnUsar_Click);
            lvResultado.Name = "lvResultado";
            // 
            // btnUsar
            // 
            btnUsar.Location = new System.Drawing.Point(368, 362);
            btnUsar.Size = new System.Drawing.Size(120, 25);
            btnUsar.Text = "Usar no Editor";
            btnUsar.UseVisualStyleBackColor = true;
            btnUsar.Click += new System.EventHandler(btnUsar_Click);
            btnUsar.Name = "btnUsar";
            // 
            // FormBuscaEstatica
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(500, 399);
            Controls.Add(txtBusca);
            Controls.Add(btnBuscar);
            Controls.Add(lvResultado);
            Controls.Add(btnUsar);
            AcceptButton = btnBuscar;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormBuscaEstatica";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Busca Estática";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        public System.Windows.Forms.TextBox txtBusca;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.ListView lvResultado;
        private System.Windows.Forms.Button btnUsar;
    }
}
