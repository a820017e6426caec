using System;
using System.Windows.Forms;
using ChangeVatCommerce;
using ORDERSERVERLib;
using UIACTIVEXLib;

namespace Example
{
    /// <summary>
    /// Does the host's part: opens the plug-in through IDialog, then opens the dialog as its
    /// caller does, with the VAT rates given on the command line (the first is the current one).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            IDialog dialog = new ChangeVatCommerceView();
            Console.WriteLine("View: " + dialog.View(null, 0, 0));

            ChangeVat changeVat = new ChangeVat();
            foreach (string rate in args)
            {
                VatCategory vc = new VatCategory();
                vc.VatPerc = double.Parse(rate);
                changeVat.vatCat.Add(vc);
                if (changeVat.CurrentVatCat == null)
                    changeVat.CurrentVatCat = vc;
            }
            if (changeVat.ShowDialog() == DialogResult.OK)
            {
                Console.WriteLine("Existing VAT: " + ((ComboBox)changeVat.Controls["ExistingVat"]).SelectedItem);
                Console.WriteLine("New VAT: " + changeVat.NewVat.Text);
                Console.WriteLine("Rounding: " + changeVat.RoundingTxt.Text);
            }
        }
    }
}
