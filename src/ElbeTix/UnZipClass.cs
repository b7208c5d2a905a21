/*
 * UnZip reads the zip entries in order, creating folders and writing files under the target
 * folder. It raises fname before each entry and Proc after each one, then Proc once more with 100.
 * The handlers take no arguments and read the static FileName and Percent instead. These fields
 * are shared by every instance and every call, so a handler must read them while the event runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace ElbeTix
{
    /// <summary>
    /// extracts the Agent package, telling the current file and the progress
    /// </summary>
    public class UnZipClass
    {
        /// <summary>
        /// raised for each entry: the name is in FileName
        /// </summary>
        public static event Unzip fname;
        /// <summary>
        /// raised at each progress step: the percentage is in Percent
        /// </summary>
        public static event Unzip Proc;

        /// <summary>
        /// Holds the full target path of the entry being extracted.
        /// </summary>
        public static string FileName = string.Empty;
        public static int Percent = 0;

        /// <summary>
        /// extract the zip file into the folder
        /// </summary>
        public void UnZip(string FileToUnZip, string ZippedFolder, string Password)
        {
            if (!Directory.Exists(ZippedFolder))
            {
                Directory.CreateDirectory(ZippedFolder);
            }
            // The size of the zip on disk is the denominator for Percent.
            long zipSize = new FileInfo(FileToUnZip).Length;
            ZipInputStream s = new ZipInputStream(File.Open(FileToUnZip, FileMode.Open, FileAccess.Read, FileShare.Read));
            try
            {
                s.Password = Password;
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    FileName = Path.Combine(ZippedFolder, theEntry.Name);
                    if (fname != null)
                    {
                        fname();
                    }
                    // Zip entries that name a directory end in a slash. Such an entry only creates
                    // the folder.
                    if (theEntry.Name.EndsWith("/") || theEntry.Name.EndsWith("\\"))
                    {
                        Directory.CreateDirectory(FileName);
                    }
                    else
                    {
                        // Entries can arrive without their own directory entries, so the parent
                        // folder is created before each file.
                        Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                        using (FileStream streamWriter = File.Create(FileName))
                        {
                            byte[] data = new byte[2048];
                            int size;
                            while ((size = s.Read(data, 0, data.Length)) > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                        }
                        // The entry's timestamp is set after the stream is closed, so the write
                        // itself does not overwrite it.
                        File.SetLastWriteTime(FileName, theEntry.DateTime);
                    }
                    // This is compressed bytes read so far out of the file size. For example, 3 MB
                    // read of a 12 MB zip gives 300000000 / 12000000 = 25. Multiplying before
                    // dividing in long arithmetic keeps small fractions from rounding to 0.
                    Percent = (int)(100 * s.Position / zipSize);
                    if (Proc != null)
                    {
                        Proc();
                    }
                }
            }
            finally
            {
                s.Close();
            }
            // The final 100 is raised only when extraction finishes. An exception leaves the last
            // Percent below 100.
            Percent = 100;
            if (Proc != null)
            {
                Proc();
            }
        }
    }
}
