/*
 * Dialog for picking an existing VAT percentage and typing a new one plus a rounding amount. The
 * caller fills vatCat and CurrentVatCat before showing it. The rounding text is checked by
 * ValidateRounding both on leaving the box and on closing, so an invalid amount keeps the dialog
 * open.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using ORDERSERVERLib;

namespace ChangeVatCommerce
{
    public partial class ChangeVat : Form
    {
        public ChangeVat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Percentages listed in the combo box on load; must be filled before the form is shown.
        /// </summary>
        public List<VatCategory> vatCat = new List<VatCategory>();

        /// <summary>
        /// Must be set before load whenever vatCat has items, since each item's VatPerc is compared
        /// with it.
        /// </summary>
        public VatCategory CurrentVatCat;

        public ListViewItem li = new ListViewItem();

        private void ChangeVat_Load(object sender, EventArgs e)
        {            
            int id;
            foreach (ORDERSERVERLib.VatCategory vc in vatCat)
            {
                // Add returns the new item's index, which SelectedIndex needs.
                id = ExistingVat.Items.Add(vc.VatPerc);

                if (vc.VatPerc == CurrentVatCat.VatPerc)
                {
                    ExistingVat.SelectedIndex = id;
                }
            }
        }

        private void ChangeVat_Leave(object sender, EventArgs e)
        {
        }

        private void RoundingTxt_TextChanged(object sender, EventArgs e)
        {

        }

        private void RoundingTxt_Leave(object sender, EventArgs e)
        {
            if (!ValidateRounding())
            {
                MessageBox.Show("Το ποσό στρογγυλοποίησης δεν είναι σωστό", "Πληροφορία");
                RoundingTxt.Focus();
            }
        }

        /// <summary>
        /// Counts digits after the first comma, parses with Greek culture (comma is the decimal
        /// point), scales to a whole number and requires it to divide 10^digits evenly. "0,25"
        /// gives 100 % 25 = 0, valid; "0,4" gives 10 % 4 = 2, invalid. Text with no comma, or more
        /// than four decimals, always passes.
        /// </summary>
        private Boolean ValidateRounding()
        {
            int indexOfComma=RoundingTxt.Text.IndexOf(",");
            int decs=0;
            if(indexOfComma !=-1)
            {                
                String decsStr = RoundingTxt.Text.Substring(indexOfComma+1);
                decs = decsStr.Length;                
            }

            double num = 0;
            Double.TryParse(RoundingTxt.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.GetCultureInfo("el-GR"), out num);
            double mod=0.00;
            switch (decs)
            {
                case 1:
                    num = num * 10;
                    // A parsed value of 0 makes x % 0 NaN, which is not 0, so the amount is
                    // rejected.
                    mod = Math.Round((10 % (num)));
                    mod /= 10;
                    break;
                case 2:
                    num = num * 100;
                    mod = Math.Round((100 % (num)));
                    mod /= 100;
                    break;
                case 3:
                    num = num * 1000;
                    mod = Math.Round((1000 % (num)));
                    mod /= 1000;
                    break;
                case 4:
                    num = num * 10000;
                    mod = Math.Round((10000 % (num)));
                    mod /= 10000;
                    break;
                default:
                    mod = 0;
                    break;
            }

            Boolean result = true;
            if (mod != 0)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Runs on every close attempt, including the OK button's DialogResult close.
        /// </summary>
        private void ChangeVat_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!ValidateRounding())
            {
                MessageBox.Show("Το ποσό στρογγυλοποίησης δεν είναι σωστό", "Πληροφορία");                
                e.Cancel = true;
                RoundingTxt.Focus();
            }
        }
    }
}
