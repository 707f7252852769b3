namespace ControlaBases.Views
{
    partial class FormRestauracao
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
            lbStatus.Text = "Preparando a restauração...";
            lbStatus.Name = "lbStatus";
            // 
            // pbProgresso
            // 
            pbProgresso.Location = new System.Drawing.Point(12, 36);
            pbProgresso.Size = new System.Drawing.Size(400, 23);
            pbProgresso.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            pbProgresso.MarqueeAnimationSpeed = 30;
            pbProgresso.Name = "pbProgresso";
            // 
            // FormRestauracao
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(424, 79);
            Controls.Add(lbStatus);
            Controls.Add(pbProgresso);
            ControlBox = false;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Shown += new System.EventHandler(FormRestauracao_Shown);
            Name = "FormRestauracao";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Restauração de Base";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.ProgressBar pbProgresso;
    }
}
