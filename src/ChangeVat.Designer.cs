namespace ChangeVatCommerce
{
    partial class ChangeVat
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
            this.ExistingVat = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.NewVat = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.RoundingTxt = new System.Windows.Forms.TextBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ExistingVat
            // 
            this.ExistingVat.FormattingEnabled = true;
            this.ExistingVat.Location = new System.Drawing.Point(97, 15);
            this.ExistingVat.Name = "ExistingVat";
            this.ExistingVat.Size = new System.Drawing.Size(121, 21);
            this.ExistingVat.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Υπάρχον ΦΠΑ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(224, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Νέο ΦΠΑ";
            // 
            // NewVat
            // 
            this.NewVat.Location = new System.Drawing.Point(283, 15);
            this.NewVat.Name = "NewVat";
            this.NewVat.Size = new System.Drawing.Size(100, 20);
            this.NewVat.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(389, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Στρογγυλοποίηση";
            // 
            // RoundingTxt
            // 
            this.RoundingTxt.Location = new System.Drawing.Point(490, 15);
            this.RoundingTxt.Name = "RoundingTxt";
            this.RoundingTxt.Size = new System.Drawing.Size(100, 20);
            this.RoundingTxt.TabIndex = 5;
            this.RoundingTxt.TextChanged += new System.EventHandler(this.RoundingTxt_TextChanged);
            this.RoundingTxt.Leave += new System.EventHandler(this.RoundingTxt_Leave);
            // 
            // OkBtn
            // 
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(596, 13);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 6;
            this.OkBtn.Text = "OK";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // ChangeVat
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 53);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.RoundingTxt);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.NewVat);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ExistingVat);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeVat";
            this.Text = "Αλλαγή ΦΠΑ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChangeVat_FormClosing);
            this.Load += new System.EventHandler(this.ChangeVat_Load);
            this.Leave += new System.EventHandler(this.ChangeVat_Leave);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox ExistingVat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox NewVat;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox RoundingTxt;
        private System.Windows.Forms.Button OkBtn;
    }
}
