/*
 * COM-visible IDialog implementation that opens the ChangeVat form modally and turns its result
 * into an integer code for the host. Both View and ViewModal behave the same way and ignore their
 * arguments.
 */
using System;
using UIACTIVEXLib;
using System.Runtime.InteropServices;

namespace ChangeVatCommerce
{
    /// <summary>
    /// The fixed Guid gives the class a stable COM identity for registration.
    /// </summary>
    [
    Guid("8065CEE5-FE18-44D8-B5C0-04D31AC3CEB1"),
    ComVisible(true)
    ]
    public class ChangeVatCommerceView: IDialog
    {
        #region IDialog Members

        private string caption = "";

        /// <summary>
        /// Keeps the caption that the host sets and returns it; "" until one is set.
        /// </summary>
        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
            }
        }

        /// <summary>
        /// Returns 1 when the dialog closes with OK and 2 for any other result; the form is
        /// disposed when the using block ends.
        /// </summary>
        public int View(object Object, int ParentWindow, int ViewInFrame)
        {
            using (ChangeVat ch = new ChangeVat())
            {
                if (ch.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }            
            }
        }

        public int ViewModal(object Object)
        {
            using (ChangeVat ch = new ChangeVat())
            {
                if (ch.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }            
            }
        }

        #endregion
    }
}
