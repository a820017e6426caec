// Stand-in for the host program's ORDERSERVERLib type library: a VAT category of the
// commerce program. Only the member the plug-in reads.
namespace ORDERSERVERLib
{
    public class VatCategory
    {
        public double VatPerc { get; set; }
    }
}
