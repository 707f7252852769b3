namespace ControlaBases.Views
{
    partial class FormTransferirProcessos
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
            cboBaseOrigem = new System.Windows.Forms.ComboBox();
            cboBaseDestino = new System.Windows.Forms.ComboBox();
            btnTransferir = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            btnCancelarTransferencia = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // cboBaseOrigem
            // 
            cboBaseOrigem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboBaseOrigem.FormattingEnabled = true;
            cboBaseOrigem.Location = new System.Drawing.Point(15, 31);
            cboBaseOrigem.Name = "cboBaseOrigem";
            cboBaseOrigem.Size = new System.Drawing.Size(267, 21);
            cboBaseOrigem.TabIndex = 0;
            // 
            // cboBaseDestino
            // 
            cboBaseDestino.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboBaseDestino.FormattingEnabled = true;
            cboBaseDestino.Location = new System.Drawing.Point(15, 85);
            cboBaseDestino.Name = "cboBaseDestino";
            cboBaseDestino.Size = new System.Drawing.Size(267, 21);
            cboBaseDestino.TabIndex = 1;
            // 
            // btnTransferir
            // 
            btnTransferir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnTransferir.Location = new System.Drawing.Point(124, 115);
            btnTransferir.Name = "btnTransferir";
            btnTransferir.Size = new System.Drawing.Size(75, 23);
            btnTransferir.TabIndex = 2;
            btnTransferir.Text = "Transferir";
            btnTransferir.UseVisualStyleBackColor = true;
            btnTransferir.Click += BtnTransferir_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.ForeColor = System.Drawing.Color.White;
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(181, 13);
            label1.TabIndex = 3;
            label1.Text = "Transferir Processos da Base: ";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label2.ForeColor = System.Drawing.Color.White;
            label2.Location = new System.Drawing.Point(12, 69);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(84, 13);
            label2.TabIndex = 4;
            label2.Text = "Para a Base: ";
            // 
            // btnCancelarTransferencia
            // 
            btnCancelarTransferencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnCancelarTransferencia.Location = new System.Drawing.Point(207, 115);
            btnCancelarTransferencia.Name = "btnCancelarTransferencia";
            btnCancelarTransferencia.Size = new System.Drawing.Size(75, 23);
            btnCancelarTransferencia.TabIndex = 5;
            btnCancelarTransferencia.Text = "Cancelar";
            btnCancelarTransferencia.UseVisualStyleBackColor = true;
            btnCancelarTransferencia.Click += BtnCancelarTransferencia_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.ForeColor = System.Drawing.Color.White;
            label3.Location = new System.Drawing.Point(12, 147);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(201, 13);
            label3.TabIndex = 6;
            label3.Text = "* Listado apenas Bases Ativas no Combo";
            // 
            // FormTransferirProcessos
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            ClientSize = new System.Drawing.Size(296, 167);
            Controls.Add(label3);
            Controls.Add(btnCancelarTransferencia);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(btnTransferir);
            Controls.Add(cboBaseDestino);
            Controls.Add(cboBaseOrigem);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "FormTransferirProcessos";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Transferir Processos";
            Load += FormTransferirProcessos_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox cboBaseOrigem;
        private System.Windows.Forms.ComboBox cboBaseDestino;
        private System.Windows.Forms.Button btnTransferir;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCancelarTransferencia;
        private System.Windows.Forms.Label label3;
    }
}
