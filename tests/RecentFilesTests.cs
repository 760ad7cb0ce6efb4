/*
 * Tests RecentFiles, which keeps recent paths in a Recent.xml file under the application data
 * folder. A path added again moves to the front rather than repeating, at most eight are kept, and
 * a new instance reads back the saved list. An unreadable file gives an empty list.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace RaldeVex.Tests
{
    /// <summary>The run script points the user's settings folder at a temporary one.</summary>
    public class RecentFilesTests
    {
        /// <summary>
        /// Single fails if the search finds no Recent.xml or more than one.
        /// </summary>
        static string ListFile() => Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Recent.xml", SearchOption.AllDirectories).Single();

        [Fact]
        public void AddPutsNewestFirstWithoutDuplicatesKeepsEightAndPersists()
        {
            var rf = new RecentFiles();
            for (int i = 1; i <= 9; i++) rf.Add("/cfg/" + i + ".txt");
            // Nine adds leave 9 down to 2, so 1 has dropped out. Adding 5 again moves it to the
            // front, giving 5, 9, 8, 7, 6, 4, 3, 2.
            rf.Add("/cfg/5.txt");

            var again = new RecentFiles();
            Assert.Equal(8, again.List.Count);
            Assert.Equal(new[] { "/cfg/5.txt", "/cfg/9.txt", "/cfg/8.txt" }, again.List.Take(3));
            Assert.DoesNotContain("/cfg/1.txt", again.List);
            Assert.Single(again.List, "/cfg/5.txt");
        }

        [Fact]
        public void UnreadableListGivesEmptyList()
        {
            // The Add makes sure the list file exists before it is overwritten.
            new RecentFiles().Add("/cfg/x.txt");
            File.WriteAllText(ListFile(), "not xml");
            Assert.Empty(new RecentFiles().List);
        }
    }
}
