/*
 * Deletes a semicolon-separated list of files under a base directory, making up to ten passes half
 * a second apart. Each pass returns the paths that still exist, and the next pass retries only
 * those. Any paths left after the last pass are printed in red, and the console then waits for a
 * key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Tool.Manage
{
    class DeleteFileHandle
    {
        internal static void DeleteFile(string baseDirectory, string files)
        {
            if (string.IsNullOrWhiteSpace(files))
            {
                return;
            }
            // Names are appended to baseDirectory without adding a separator, so the caller must
            // supply one. For example, "a.dll;;b.dll" gives two paths because the empty entry is
            // dropped.
            List<string> paths = files.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => baseDirectory + p).ToList();

            for (var i = 0; i < 10; i++)
            {
                paths = DeleteFileNext(paths);
                if (paths.Count == 0)
                {
                    break;
                }
                // The loop stops early once nothing remains, so the sleep runs only after a pass
                // that left files.
                Thread.Sleep(500);
            }

            if (paths.Count > 0)
            {
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine("以下删除失败，请手动删除文件");
                foreach (var path in paths)
                {
                    Console.WriteLine(path);
                }
                Console.ReadKey();
            }
        }

        private static List<string> DeleteFileNext(List<string> paths)
        {
            var remaining = new List<string>();
            if (paths.Count > 0)
            {
                foreach (var path in paths)
                {
                    try
                    {
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                    }
                    catch (Exception)
                    {

                    }
                    // Success is judged by whether the file still exists, not by the exception. A
                    // path that was already missing drops out, and a swallowed failure keeps the
                    // path in the list.
                    if (File.Exists(path))
                    {
                        remaining.Add(path);
                    }
                }
            }
            return remaining;
        }
    }
}
