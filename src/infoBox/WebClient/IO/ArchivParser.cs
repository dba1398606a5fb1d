/*
 * Returns the full paths of the files directly inside one folder, without looking into subfolders.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace BRANELOR.infoBox.WebClient.IO
{
    class ArchivParser
    {
        public List<string> getFileList(string path)
        {
            var _list = new List<string>();
            try
            {
                string[] _files = Directory.GetFiles(path);
                for (int i = 0; i < _files.Length; i++)
                {
                    _list.Add(_files[i]);
                }

            }
            catch (Exception ex)
            {
                // A missing folder, denied access or any other failure is written to the console,
                // and the method then returns the empty list instead of throwing.
                Console.WriteLine(ex);
            }

            return _list;
        }
    }
}
