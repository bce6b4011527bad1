/*
 * Runs the EC.csv check once and prints its message, an empty line when none.
 */
using System;

namespace Checklog
{
    class Program
    {
        static void Main(string[] args)
        {
            Analyze analyze = new Analyze();
            string msg;

            analyze.AnalyzeEC(out msg);

            Console.WriteLine("{0}", msg);

        }
    }
}
