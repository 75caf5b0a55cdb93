using System;
using System.IO;
using System.Text;

namespace HtmlExample
{
    /// <summary>
    /// Prints the text form of the HTML file named on the command line.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine(new HtmlConvertor.Convertor().ConvertHtmlToTxt(new StringBuilder(File.ReadAllText(args[0]))));
        }
    }
}
