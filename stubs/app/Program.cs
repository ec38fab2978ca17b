// Stand-in for the app that Update installs and starts: it only says that it started and where it runs from.
using System;

namespace StubApp
{
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine("App started in " + AppDomain.CurrentDomain.BaseDirectory);
        }
    }
}
