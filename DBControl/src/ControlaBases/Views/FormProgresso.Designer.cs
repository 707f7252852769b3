namespace ControlaBases.Views
{
    partial class FormProgresso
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
            lbStatus = new System.Windows.Forms.Label();
            pbProgresso = new System.Windows.Forms.ProgressBar();
            SuspendLayout();
            // 
            // lbStatus
            // 
            lbStatus.AutoSize = true;
            lbStatus.Location = new System.Drawing.Point(12, 12);
            lbStatus.Name = "lbStatus";
            lbStatus.Size = new System.Drawing.Size(60, 13);
            lbStatus.TabIndex = 0;
            lbStatus.Text = "Aguarde...";
            // 
            // pbProgresso
            // 
            pbProgresso.Location = new System.Drawing.Point(12, 34);
            pbProgresso.Name = "pbProgresso";
            pbProgresso.Size = new System.Drawing.Size(400, 23);
            pbProgresso.TabIndex = 1;
            // 
            // FormProgresso
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(424, 69);
            ControlBox = false;
            Controls.Add(lbStatus);
            Controls.Add(pbProgresso);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "FormProgresso";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "DB Control - Progresso";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Label lbStatus;
        public System.Windows.Forms.ProgressBar pbProgresso;
    }
}
