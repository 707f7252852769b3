namespace ControlaBases.Views
{
    partial class FormARs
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
            lbTicket = new System.Windows.Forms.Label();
            lvARs = new System.Windows.Forms.ListView();
            btnSelecionar = new System.Windows.Forms.Button();
            btnCancelar = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lbTicket
            // 
            lbTicket.AutoSize = true;
            lbTicket.Location = new System.Drawing.Point(12, 12);
            lbTicket.Text = "ARs do ticket:";
            lbTicket.Name = "lbTicket";
            // 
            // lvARs
            // 
            lvARs.FullRowSelect = true;
            lvARs.HideSelection = false;
            lvARs.MultiSelect = false;
            lvARs.Location = new System.Drawing.Point(12, 32);
            lvARs.Size = new System.Drawing.Size(540, 210);
            lvARs.View = System.Windows.Forms.View.Details;
            lvARs.DoubleClick += new System.EventHandler(btnSelecionar_Click);
            lvARs.Name = "lvARs";
            // 
            // btnSelecionar
            // 
            btnSelecionar.Location = new System.Drawing.Point(366, 254);
            btnSelecionar.Size = new System.Drawing.Size(90, 25);
            btnSelecionar.Text = "Selecionar";
            btnSelecionar.UseVisualStyleBackColor = true;
            btnSelecionar.Click += new System.EventHandler(btnSelecionar_Click);
            btnSelecionar.Name = "btnSelecionar";
            // 
            // btnCancelar
            // 
            btnCancelar.Location = new System.Drawing.Point(462, 254);
            btnCancelar.Size = new System.Drawing.Size(90, 25);
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += new System.EventHandler(btnCancelar_Click);
            btnCancelar.Name = "btnCancelar";
            // 
            // FormARs
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(564, 291);
            Controls.Add(lbTicket);
            Controls.Add(lvARs);
            Controls.Add(btnSelecionar);
            Controls.Add(btnCancelar);
            AcceptButton = btnSelecionar;
            CancelButton = btnCancelar;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Load += new System.EventHandler(FormARs_Load);
            Name = "FormARs";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "ARs do Ticket";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbTicket;
        private System.Windows.Forms.ListView lvARs;
        private System.Windows.Forms.Button btnSelecionar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
