// Example caller of the library: opens Entities on the site URL given on the command line and
// prints each module and each instructor's number of modules.
using System;
using System.Linq;

namespace LINQ2SP.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: LINQ2SP.Example SiteUrl");
                return;
            }
            var context = new Entities(args[0]);
            foreach (var module in context.Modules)
                Console.WriteLine("Module " + module.Title + ", " + module.Audience + ", " + module.ModuleID + ", instructor " + module.Instructor?.Id);
            foreach (var instructor in context.Instructors)
                Console.WriteLine("Instructor " + instructor.Id + ": " + instructor.ModulesItem.Count() + " module(s)");
        }
    }
}
