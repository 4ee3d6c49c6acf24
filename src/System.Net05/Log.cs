using System;
using System.Windows.Forms;
using System.IO;


namespace Net05
{
    public class Log
    {
        
        internal bool isOpen = false;
        private static string AssPath = string.Empty;
        public Log()
        {
        }
        public static void WriteLog(string message)
        {
            try
            {
                if (string.IsNullOrEmpty(AssPath))
                {
                    return;
                }
             
                    string path = AssPath;

                    path = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar));

                    path = path + Path.DirectorySeparatorChar + "com.txt";

                    if (!File.Exists(path))
                    {
                        FileStream f = new FileStream(path, FileMode.Create, FileAccess.Write);
                        f.Close();
                    }

                    using (StreamWriter sw = new StreamWriter(path, true))
                    {
                        sw.WriteLine(message);
                        sw.Close();
                    }
               

            }
            catch
            {
            }

        }
        public void WriteLogMx(string message)
        {
            try
            {
                if (string.IsNullOrEmpty(AssPath))
                {
                    return;
                }
                if (isOpen == true)
                {
                    return;
                }
             
                    string path = AssPath;

                    path = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar));

                    path = path + Path.DirectorySeparatorChar + "Log.txt";

                    if (!File.Exists(path))
                    {
                        FileStream f = new FileStream(path, FileMode.Create, FileAccess.Write);
                        f.Close();
                    }

                    using (StreamWriter sw = new StreamWriter(path, true))
                    {
                        sw.WriteLine(message);
                        sw.Close();
                    }
                

            }
            catch
            {
            }

        }
        public void CheckLog(string assemblyPath)
        {
            try
            {
                if (string.IsNullOrEmpty(assemblyPath))
                {
                    return;
                }
                string path = assemblyPath;
                AssPath = assemblyPath;

                path = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar));

                path = path + Path.DirectorySeparatorChar + "mx.txt";

                if (File.Exists(path))
                {
                    isOpen = true;
                }
                else
                { 
                    isOpen=false;
                }

            }
            catch
            {

                
            }

        }
        public void SetPath(string inPath)
        {
            if (string.IsNullOrEmpty(AssPath))
            {
                AssPath = inPath;
            }
        }
    }
}
