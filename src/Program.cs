/*
 * Starts the main form on a single-threaded apartment thread and formats the executing assembly's
 * version for display.
 */
using RaldeVex.Forms;
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace RaldeVex
{
    static class Program
    {
        public static readonly string AppName = "RaldeVex";
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

        public static string VerString()
        {
            StringBuilder bld = new StringBuilder();
            bld.Append("v");
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            bld.Append(ver.Major.ToString());
            bld.Append(".");
            bld.Append(ver.Minor.ToString());
            bld.Append(".");
            bld.Append(ver.Build.ToString());
            if (ver.Revision != 0)
            {
                bld.Append(".");
                bld.Append(ver.Revision.ToString());
            }
            return bld.ToString();
        }
    }
}
