/*
 * Tests the VAT-change plug-in through its IDialog entry point and its ChangeVat form: what View
 * returns when the dialog is closed or confirmed, how the form lists the rates and selects the
 * current one, and which rounding amounts pass validation. Tests that need the modal dialog drive
 * it from a WinForms timer that ticks while View's modal loop runs. Tests that parse amounts
 * switch to Greek culture, so "0,05" reads as five hundredths. Parallel runs are turned off for
 * the assembly, which keeps each test's timer from meeting another test's open form.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ChangeVatCommerce;
using ORDERSERVERLib;
using UIACTIVEXLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChangeVatCommerce.Tests
{
    public class ChangeVatTests
    {
        /// <summary>
        /// Runs act on the dialog that View opens, once its modal loop is running; a dialog
        /// still open on the next tick is closed with a valid amount, so a broken job fails
        /// instead of hanging.
        /// </summary>
        static int ViewAndThen(Action<ChangeVat> act)
        {
            // act runs inside the tick handler, so its exception is kept here and rethrown after
            // View returns, where it fails the test.
            Exception error = null;
            // The first tick that finds the form runs act, and any later tick closes it.
            bool acted = false;
            // A WinForms timer ticks on the thread that runs the message loop, so its handler runs
            // while View's modal dialog is open.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Forms other than ChangeVat are skipped.
                foreach (Form f in Application.OpenForms)
                {
                    var form = f as ChangeVat;
                    if (form == null)
                        continue;
                    if (acted)
                    {
                        // On the second visit the form is still open after act, so it is closed
                        // here and View can return.
                        form.RoundingTxt.Text = "";
                        form.Close();
                        return;
                    }
                    acted = true;
                    try { act(form); }
                    catch (Exception ex) { error = ex; }
                    return;
                }
            };
            timer.Start();
            try
            {
                IDialog dialog = new ChangeVatCommerceView();
                // View blocks in the dialog's modal loop until a tick closes the form.
                int result = dialog.View(null, 0, 0);
                if (error != null)
                    throw error;
                return result;
            }
            finally
            {
                // Disposing stops the timer, so it cannot tick into a later test's dialog.
                timer.Dispose();
            }
        }

        /// <summary>
        /// Runs act with the users' Greek culture, where a comma is the decimal separator.
        /// </summary>
        static void InGreekCulture(Action act)
        {
            // The previous culture is put back in finally, even when act throws.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("el-GR");
            try
            {
                act();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ViewReturns2WhenTheDialogIsClosed()
        {
            // Closing without OK makes View return 2.
            Assert.Equal(2, ViewAndThen(f => f.Close()));
        }

        [Fact]
        public void ViewReturns1WhenOkIsClicked()
        {
            // In el-GR, "0,05" is five hundredths, which divides one unit 20 times; with a new
            // rate of 24, OK is expected to close the dialog and make View return 1.
            InGreekCulture(() => Assert.Equal(1, ViewAndThen(f =>
            {
                f.NewVat.Text = "24";
                f.RoundingTxt.Text = "0,05";
                ((Button)f.Controls["OkBtn"]).PerformClick();
            })));
        }

        [Fact]
        public void LoadListsTheRatesAndSelectsTheCurrentOne()
        {
            // The form is built directly and shown modelessly, so its Load runs without View.
            using (var form = new ChangeVat())
            {
                foreach (double rate in new[] { 24.0, 13.0, 6.0 })
                    form.vatCat.Add(new VatCategory { VatPerc = rate });
                // CurrentVatCat is a new object, not one of the listed ones, so the expected index
                // 1 comes from matching VatPerc 13 against 24, 13 and 6.
                form.CurrentVatCat = new VatCategory { VatPerc = 13 };
                form.Show();
                var combo = (ComboBox)form.Controls["ExistingVat"];
                Assert.Equal(new object[] { 24.0, 13.0, 6.0 }, combo.Items.Cast<object>());
                Assert.Equal(1, combo.SelectedIndex);
                form.Close();
            }
        }

        /// <summary>
        /// 1 / 0.05 = 20 and 1 / 0.5 = 2 pass, while 1 / 0.03 ≈ 33.3 fails; 5 is expected to pass
        /// as well.
        /// </summary>
        [Theory]
        [InlineData("0,05", true)]
        [InlineData("0,5", true)]
        [InlineData("0,03", false)]
        [InlineData("5", true)]
        public void RoundingMustDivideOneUnit(string amount, bool valid)
        {
            InGreekCulture(() =>
            {
                using (var form = new ChangeVat())
                {
                    form.RoundingTxt.Text = amount;
                    // ValidateRounding is non-public, so it is called through reflection with no
                    // arguments; it reads RoundingTxt.
                    MethodInfo validate = typeof(ChangeVat).GetMethod("ValidateRounding", BindingFlags.NonPublic | BindingFlags.Instance);
                    Assert.Equal(valid, (bool)validate.Invoke(form, null));
                }
            });
        }
    }
}
