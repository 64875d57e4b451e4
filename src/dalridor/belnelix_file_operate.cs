/*
 * Thin wrappers over whole-file reads and writes that turn any exception into null or false, so
 * callers test the result instead of catching.
 */
using System;
using System.IO;

namespace dalridor
{
    public static class belnelix_file_operate
    {
        /// <summary>
        /// The file's bytes, or null when it cannot be read.
        /// </summary>
        public static byte[] readfile(string filename)
        {
            try
            {
                return File.ReadAllBytes(filename);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool savefile(string filename, byte[] con)
        {
            try
            {
                // A null array is written as an empty file.
                File.WriteAllBytes(filename, con ?? new byte[0]);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
