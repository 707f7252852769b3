namespace ControlaBases.Views
{
    partial class FormEscolheBase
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
            listaBases = new System.Windows.Forms.ListView();
            btnConfirmar = new System.Windows.Forms.Button();
            btnCancelar = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // listaBases
            // 
            listaBases.FullRowSelect = true;
            listaBases.HideSelection = false;
            listaBases.Location = new System.Drawing.Point(12, 12);
            listaBases.MultiSelect = false;
            listaBases.Name = "listaBases";
            listaBases.Size = new System.Drawing.Size(460, 200);
            listaBases.TabIndex = 0;
            listaBases.View = System.Windows.Forms.View.Details;
            listaBases.DoubleClick += new System.EventHandler(btnConfirmar_Click);
            // 
            // btnConfirmar
            // 
            btnConfirmar.Location = new System.Drawing.Point(316, 222);
            btnConfirmar.Name = "btnConfirmar";
            btnConfirmar.Size = new System.Drawing.Size(75, 25);
            btnConfirmar.TabIndex = 1;
            btnConfirmar.Text = "Restaurar";
            btnConfirmar.Click += new System.EventHandler(btnConfirmar_Click);
            // 
            // btnCancelar
            // 
            btnCancelar.Location = new System.Drawing.Point(397, 222);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(75, 25);
            btnCancelar.TabIndex = 2;
            btnCancelar.Text = "Cancelar";
            btnCancelar.Click += new System.EventHandler(btnCancelar_Click);
            // 
            // FormEscolheBase
            // 
            AcceptButton = btnConfirmar;
            CancelButton = btnCancelar;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(484, 259);
            Controls.Add(listaBases);
            Controls.Add(btnConfirmar);
            Controls.Add(btnCancelar);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormEscolheBase";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Escolha o Backup a Restaurar";
            ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.ListView listaBases;
        private System.Windows.Forms.Button btnConfirmar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
