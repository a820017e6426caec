// Stand-in for the host program's UIACTIVEXLib type library: the dialog interface through
// which the host loads this plug-in. Only the members the plug-in implements.
namespace UIACTIVEXLib
{
    public interface IDialog
    {
        string Caption { get; set; }

        int View(object Object, int ParentWindow, int ViewInFrame);

        int ViewModal(object Object);
    }
}
