/*
 * Keeps a most-recent-first list of file paths, capped at eight and stored as XML in a per-user
 * application-data folder named after Program.AppName. The constructor loads the list, and every
 * Add reorders, trims and saves it at once. A missing or unreadable file yields an empty list
 * rather than an error.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System;

namespace RaldeVex
{
    class RecentFiles
    {
        List<string> RecentFilesList;

        /// <summary>
        /// Returns the live list, so changes made through it are not written until the next Add.
        /// </summary>
        public List<string>  List
        {
            get
            {
                return RecentFilesList;
            }
        }

        private string Filename()
        {
            // Creates the folder on first use, so callers never need to check for it.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ralviVo\\" + Program.AppName);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            return folder + Path.DirectorySeparatorChar + "Recent.xml";
        }

        private void Save()
        {
            string filename = Filename();

            DirectoryInfo directoryInfo = new FileInfo(filename).Directory;

            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }

            XmlWriterSettings settings = new XmlWriterSettings
            {
                Indent = true,
                NewLineOnAttributes = true,
            };

            using (XmlWriter w = XmlWriter.Create(filename, settings))
            {
                XmlSerializer xmls = new XmlSerializer(typeof(List<string>));
                xmls.Serialize(w, RecentFilesList);
                w.Close();
            }
        }

        const int kLimit = 8;

        /// <summary>
        /// Moves an existing entry to the front instead of duplicating it, using case-sensitive
        /// ordinal comparison. Example: [a, b, c] plus b gives [b, a, c], and a ninth distinct
        /// entry drops the oldest.
        /// </summary>
        public void Add(string filename)
        {
            RecentFilesList.Remove(filename);

            RecentFilesList.Insert(0, filename);

            if (RecentFilesList.Count > kLimit)
            {
                RecentFilesList.RemoveRange(kLimit, RecentFilesList.Count - kLimit);
            }

            Save();
        }

        void Load()
        {
            string filename = Filename();

            if (!File.Exists(filename))
            {
                RecentFilesList = new List<string>();
                return;
            }

            try
            {
                XmlReaderSettings settings = new XmlReaderSettings
                {
                    IgnoreComments = true,
                    IgnoreWhitespace = true,
                };

                using (XmlReader x = XmlReader.Create(filename, settings))
                {
                    XmlSerializer xmls = new XmlSerializer(typeof(List<string>));
                    RecentFilesList = (List<string>)xmls.Deserialize(x);
                    x.Close();
                }
            }
            catch
            {
                // Any read or deserialisation failure discards the file's contents and starts
                // empty; the file is overwritten on the next Add.
                RecentFilesList = new List<string>();
            }
        }

        public RecentFiles()
        {
            Load();
        }
    }
}
