// Stand-in for the third-party FCKeditor rich-text editor control (FredCK.FCKeditorV2), which no
// package registry serves. The site's code only creates one, so this holds that constructor and
// nothing more; it is not the editor.
namespace FredCK.FCKeditorV2
{
    public class FCKeditor : System.Web.UI.Control
    {
        public FCKeditor()
        {
        }
    }
}
