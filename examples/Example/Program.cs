using System;
using Net05;

namespace Example
{
    // The caller's part: args are fplx, fpPath, bfPath, hxPath.
    public class Program
    {
        public static void Main(string[] args)
        {
            INetClass net = new NetClass();
            Console.WriteLine(net.GetTaxInfo());
            Console.WriteLine(net.ResponseW(args[0], "", args[1], args[2], args[3], "5", false));
            Console.WriteLine(net.StartSingleImport(args[0]));
        }
    }
}
