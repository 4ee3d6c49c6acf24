// Stand-in for the Aisino invoicing program and its tax card (a device), which run beside
// this library on Windows and are not on these machines. The card is a file of "name=value"
// lines; an imported document is issued as the next invoice number while the program runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Aisino.Fwkp.BusinessObject
{
    public static class CardFile
    {
        public static string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaxCard.txt");

        public static Dictionary<string, string> Read()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(FileName))
            {
                int at = line.IndexOf('=');
                if (at > 0)
                {
                    values[line.Substring(0, at).Trim()] = line.Substring(at + 1).Trim();
                }
            }
            return values;
        }
    }

    public static class Invoicing
    {
        private static int number;

        public static string Import(string fplx, string zyFplx, string file)
        {
            if (string.IsNullOrWhiteSpace(File.ReadAllText(file)))
            {
                throw new InvalidDataException("empty document: " + file);
            }
            return Path.GetFileNameWithoutExtension(file) + "," + fplx + "," + zyFplx + ","
                + Interlocked.Increment(ref number).ToString("D8");
        }
    }
}
