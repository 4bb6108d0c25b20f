using System;
using System.Linq;

namespace Tool.Manage
{
    class Program
    {
        static void Main(string[] args)
        {
            var d = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + System.IO.Path.DirectorySeparatorChar;
            if (args != null && args.Length > 0)
            {
                var s = args[0];
                if (!string.IsNullOrWhiteSpace(s))
                {
                    var toolStr = s.Split('|').ToList();
                    if (toolStr.Count > 1 && string.Equals(toolStr[1], "DeleteFile", StringComparison.OrdinalIgnoreCase) && toolStr.Count > 2)
                    {
                        var fsStr = toolStr[2];
                        DeleteFileHandle.DeleteFile(d, fsStr);
                    }
                    if (toolStr.Count > 0 && !string.IsNullOrWhiteSpace(toolStr[0]))
                    {
                        System.Diagnostics.Process.Start(d + toolStr[0]);
                    }
                }
            }
        }
    }
}
