/*
 * Tests the two field checks in Checkers against a WinForms TextBox and ErrorProvider. Text takes
 * characters inside code page 1252 and refuses others with an "Invalid character" error. Number
 * takes a decimal and refuses letters. Both refuse an empty box unless their last argument is
 * true.
 */
using System.Windows.Forms;
using Xunit;

namespace RaldeVex.Tests
{
    public class CheckersTests
    {
        [Fact]
        public void NameOutsideCodePage1252IsRefusedAndEmptyOnlyWhenAllowed()
        {
            var ep = new ErrorProvider();
            var box = new TextBox { Text = "Lab bench é 2" };
            Assert.True(Checkers.Text(box, ep, false));
            // U+0416 is a Cyrillic letter, outside code page 1252, while the é in the first text
            // is inside it.
            box.Text = "Lab \u0416";
            Assert.False(Checkers.Text(box, ep, false));
            Assert.Equal("Invalid character", ep.GetError(box));
            box.Text = "";
            Assert.False(Checkers.Text(box, ep, false));
            // The same empty text that failed just above passes once the third argument allows
            // empty.
            Assert.True(Checkers.Text(box, ep, true));
        }

        [Fact]
        public void NumberRefusesTextAndEmptyUnlessAllowed()
        {
            var ep = new ErrorProvider();
            var box = new TextBox { Text = "25.5" };
            Assert.True(Checkers.Number(box, ep, false));
            box.Text = "abc";
            Assert.False(Checkers.Number(box, ep, false));
            box.Text = "";
            Assert.False(Checkers.Number(box, ep, false));
            Assert.True(Checkers.Number(box, ep, true));
        }
    }
}
