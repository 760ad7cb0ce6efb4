// Stand-in for IPAddressControlLib's four-part address box, which cannot be had here: a plain
// TextBox holding the dotted address, with the two designer properties the WiFi panel sets.
using System.Windows.Forms;

namespace IPAddressControlLib
{
   public class IPAddressControl : TextBox
   {
      public bool AllowInternalTab { get; set; }
      public bool AutoHeight { get; set; }
   }
}
