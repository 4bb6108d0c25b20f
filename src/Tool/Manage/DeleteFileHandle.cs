using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Tool.Manage
{
    class DeleteFileHandle
    {
        internal static void DeleteFile(string rt, string fs)
        {
            if (string.IsNullOrWhiteSpace(fs))
            {
                return;
            }
            List<string> ssc = fs.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => rt + p).ToList();

            for (var i = 0; i < 10; i++)
            {
                ssc = DeleteFileNext(ssc);
                if (ssc.Count == 0)
                {
                    break;
                }
                Thread.Sleep(500);
            }

            if (ssc.Count > 0)
            {
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine("以下删除失败，请手动删除文件");
                foreach (var t in ssc)
                {
                    Console.WriteLine(t);
                }
                Console.ReadKey();
            }
        }

        private static List<string> DeleteFileNext(List<string> fs)
        {
            var d = new List<string>();
            if (fs.Count > 0)
            {
                foreach (var f in fs)
                {
                    try
                    {
                        if (File.Exists(f))
                        {
                            File.Delete(f);
                        }
                    }
                    catch (Exception)
                    {

                    }
                    if (File.Exists(f))
                    {
                        d.Add(f);
                    }
                }
            }
            return d;
        }
    }
}
