/*
 * Treats the first argument as pipe-separated fields. Field 1 equal to "DeleteFile" (any case)
 * deletes the files listed in field 2, and field 0 then names a program to start, with both
 * resolved against the app directory.
 */
using System;
using System.Linq;

namespace Tool.Manage
{
    class Program
    {
        static void Main(string[] args)
        {
            // The base path is made to end in exactly one separator, because every later path is
            // built by plain concatenation.
            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + System.IO.Path.DirectorySeparatorChar;
            if (args != null && args.Length > 0)
            {
                var arg = args[0];
                if (!string.IsNullOrWhiteSpace(arg))
                {
                    var parts = arg.Split('|').ToList();
                    if (parts.Count > 1 && string.Equals(parts[1], "DeleteFile", StringComparison.OrdinalIgnoreCase) && parts.Count > 2)
                    {
                        DeleteFileHandle.DeleteFile(baseDirectory, parts[2]);
                    }
                    if (parts.Count > 0 && !string.IsNullOrWhiteSpace(parts[0]))
                    {
                        // This runs after deletion ends, including any key wait. For example,
                        // "app.exe|DeleteFile|old.dll" deletes old.dll and then starts app.exe.
                        System.Diagnostics.Process.Start(baseDirectory + parts[0]);
                    }
                }
            }
        }
    }
}
