using System.Text;
using System.Windows.Forms;

namespace RaldeVex
{
   internal static class Checkers
   {
      /// <summary>
      /// Round-trips the text through code page 1252. A character that page cannot hold comes back
      /// changed, so the comparison fails.
      /// </summary>
      static bool TextOK( TextBox textBox )
      {
         // Check for exactly this, but code page 1252 instead of Unicode
         byte[]  all8 = Encoding.GetEncoding( "Windows-1252" ).GetBytes( textBox.Text );
         string  plus = Encoding.GetEncoding( "Windows-1252" ).GetString( all8 );
         return textBox.Text == plus;
      }

      public static bool Number(TextBox textBox, ErrorProvider ep, bool emptyOK)
      {
         // If this control is hidden/disabled, don't check it
         if ( !textBox.Enabled || ( emptyOK && string.IsNullOrEmpty( textBox.Text ) ) )
         {
            // Only this box's error is removed: the provider may serve other boxes too.
            ep.SetError( textBox, "" );
            return true;
         }

         // Parsed with the current culture's number format. Empty text with emptyOK false also
         // fails here.
         if ( !double.TryParse( textBox.Text, out _ ) )
         {
            ep.SetError( textBox, "Invalid number" );
            return false;
         }

         ep.SetError( textBox, "" );
         return true;
      }


      public static bool Text(TextBox textBox, ErrorProvider ep, bool emptyOK)
      {
         // If this control is hidden/disabled, don't check it
         if ( !textBox.Enabled || ( emptyOK && string.IsNullOrEmpty( textBox.Text ) ) )
         {
            ep.SetError( textBox, "" );
            return true;
         }

         // Reached with empty text only when emptyOK is false, so an empty box fails here.
         if ( string.IsNullOrEmpty( textBox.Text ) || !TextOK( textBox ) )
         {
            ep.SetError( textBox, "Invalid character" );
            return false;
         }

         ep.SetError( textBox, "" );
         return true;
      }
   }
}
