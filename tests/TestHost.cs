using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Enterprise.Tests
{
    /// <summary>Console and SHAREPOINT_FARM belong to the process, so the tests run one at a time.</summary>
    internal static class TestHost
    {
        /// <summary>Copies stubs/farm.xml, lets change edit the copy, and points SHAREPOINT_FARM at it.</summary>
        public static string Farm(Action<XDocument> change = null)
        {
            var farm = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "farm.xml"));
            change?.Invoke(farm);
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            farm.Save(path);
            Environment.SetEnvironmentVariable("SHAREPOINT_FARM", path);
            return path;
        }

        /// <summary>Runs a program's entry point as it starts and returns its printed lines.</summary>
        public static string[] Run(string program, params string[] args)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(""));
            try
            {
                Assembly.Load(program).EntryPoint.Invoke(null, new object[] { args });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
