using System;
using System.Windows.Forms;

namespace ControlaBases.Views
{
    partial class FormRestauraBaseGenerica : Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRestauraBaseGenerica));
            this.BtnBuscaBak = new System.Windows.Forms.Button();
            this.ckBaseWEB = new System.Windows.Forms.CheckBox();
            this.TxtDirBaseGenerica = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.TxtNomeBaseGenerica = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.odBuscaBak = new System.Windows.Forms.OpenFileDialog();
            this.BtnRestaurarGenerica = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TxtNomeBase = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CbNaoExcluirAutomaticamente = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnBuscaBak
            // 
            this.BtnBuscaBak.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnBuscaBak.Image = ((System.Drawing.Image)(resources.GetObject("BtnBuscaBak.Image")));
            this.BtnBuscaBak.Location = new System.Drawing.Point(289, 17);
            this.BtnBuscaBak.Name = "BtnBuscaBak";
            this.BtnBuscaBak.Size = new System.Drawing.Size(28, 23);
            this.BtnBuscaBak.TabIndex = 29;
            this.BtnBuscaBak.UseVisualStyleBackColor = true;
            this.BtnBuscaBak.Click += new System.EventHandler(this.BtnBuscaBak_Click);
            // 
            // ckBaseWEB
            // 
            this.ckBaseWEB.AutoSize = true;
            this.ckBaseWEB.Location = new System.Drawing.Point(57, 129);
            this.ckBaseWEB.Name = "ckBaseWEB";
            this.ckBaseWEB.Size = new System.Drawing.Size(97, 17);
            this.ckBaseWEB.TabIndex = 52;
            this.ckBaseWEB.Text = "ServiceWEB";
            this.ckBaseWEB.UseVisualStyleBackColor = true;
            this.ckBaseWEB.Visible = false;
            this.ckBaseWEB.Enabled = false;
            // 
            // TxtDirBaseGenerica
            // 
            this.TxtDirBaseGenerica.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtDirBaseGenerica.Enabled = false;
            this.TxtDirBaseGenerica.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtDirBaseGenerica.Location = new System.Drawing.Point(57, 19);
            this.TxtDirBaseGenerica.Name = "TxtDirBaseGenerica";
            this.TxtDirBaseGenerica.ReadOnly = true;
            this.TxtDirBaseGenerica.Size = new System.Drawing.Size(226, 20);
            this.TxtDirBaseGenerica.TabIndex = 51;
            // 
            // label31
            // 
            this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(8, 22);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(46, 13);
            this.label31.TabIndex = 50;
            this.label31.Text = "Local: ";
            // 
            // TxtNomeBaseGenerica
            // 
            this.TxtNomeBaseGenerica.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtNomeBaseGenerica.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtNomeBaseGenerica.Location = new System.Drawing.Point(57, 45);
            this.TxtNomeBaseGenerica.Name = "TxtNomeBaseGenerica";
            this.TxtNomeBaseGenerica.Size = new System.Drawing.Size(226, 20);
            this.TxtNomeBaseGenerica.TabIndex = 49;
            this.TxtNomeBaseGenerica.TextChanged += new System.EventHandler(this.TxtNomeBaseGenerica_TextChanged);
            // 
            // label30
            // 
            this.label30.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(8, 48);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(50, 13);
            this.label30.TabIndex = 48;
            this.label30.Text = "Cliente:";
            // 
            // BtnRestaurarGenerica
            // 
            this.BtnRestaurarGenerica.ForeColor = System.Drawing.Color.Black;
            this.BtnRestaurarGenerica.Location = new System.Drawing.Point(198, 125);
            this.BtnRestaurarGenerica.Name = "BtnRestaurarGenerica";
            this.BtnRestaurarGenerica.Size = new System.Drawing.Size(119, 23);
            this.BtnRestaurarGenerica.TabIndex = 53;
            this.BtnRestaurarGenerica.Text = "Restaurar";
            this.BtnRestaurarGenerica.UseVisualStyleBackColor = true;
            this.BtnRestaurarGenerica.Click += new System.EventHandler(this.BtnRestaurarGenerica_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.TxtNomeBase);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.CbNaoExcluirAutomaticamente);
            this.groupBox1.Controls.Add(this.TxtDirBaseGenerica);
            this.groupBox1.Controls.Add(this.BtnRestaurarGenerica);
            this.groupBox1.Controls.Add(this.BtnBuscaBak);
            this.groupBox1.Controls.Add(this.ckBaseWEB);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.TxtNomeBaseGenerica);
            this.groupBox1.Controls.Add(this.label31);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(10, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(326, 159);
            this.groupBox1.TabIndex = 54;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Restaurar Base Genérica: ";
            // 
            // TxtNomeBase
            // 
            this.TxtNomeBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtNomeBase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtNomeBase.Location = new System.Drawing.Point(57, 71);
            this.TxtNomeBase.Name = "TxtNomeBase";
            this.TxtNomeBase.ReadOnly = true;
            this.TxtNomeBase.Size = new System.Drawing.Size(226, 20);
            this.TxtNomeBase.TabIndex = 56;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 55;
            this.label1.Text = "Base:";
            // 
            // CbNaoExcluirAutomaticamente
            // 
            this.CbNaoExcluirAutomaticamente.AutoSize = true;
            this.CbNaoExcluirAutomaticamente.Location = new System.Drawing.Point(57, 100);
            this.CbNaoExcluirAutomaticamente.Name = "CbNaoExcluirAutomaticamente";
            this.CbNaoExcluirAutomaticamente.Size = new System.Drawing.Size(190, 17);
            this.CbNaoExcluirAutomaticamente.TabIndex = 54;
            this.CbNaoExcluirAutomaticamente.Text = "Não excluir automaticamente";
            this.CbNaoExcluirAutomaticamente.UseVisualStyleBackColor = true;
            // 
            // FormRestauraBaseGenerica
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(348, 175);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormRestauraBaseGenerica";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Restaurar Base Genérica";
            this.Load += new System.EventHandler(this.FormRestauraBaseGenerica_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Button BtnBuscaBak;
        private CheckBox ckBaseWEB;
        public TextBox TxtDirBaseGenerica;
        private Label label31;
        public TextBox TxtNomeBaseGenerica;
        private Label label30;
        private OpenFileDialog odBuscaBak;
        private Button BtnRestaurarGenerica;
        private GroupBox groupBox1;
        private CheckBox CbNaoExcluirAutomaticamente;
        public TextBox TxtNomeBase;
        private Label label1;
    }
}
