using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RaldeVex.Tests
{
    static class Helpers
    {
        /// <summary>A designer-made control by its Name, as the user would find it on the form.</summary>
        public static T Find<T>(Control parent, string name) where T : Control =>
            (T)parent.Controls.Find(name, true).Single();

        public static string[] Parts(string line) => line.Split(' ');
    }
}
