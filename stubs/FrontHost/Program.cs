// Example host: loads the plug-in the way the point-of-sale host does, then takes commands from
// standard input. Argument: the configs directory (default: Configs beside this program).
using System;
using System.IO;
using System.Linq;
using Plugin;
using Resto.Front.Api.Data;

namespace FrontHost
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var configsDirectory = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configs");
            Directory.CreateDirectory(configsDirectory);

            var host = new HostStandIn(Console.In, configsDirectory)
            {
                Terminal = new Terminal { Id = Guid.NewGuid(), Name = "Example terminal" },
                TerminalsGroup = new TerminalsGroup { Id = Guid.NewGuid(), Name = "Example group" },
                Restaurant = new Restaurant { Name = "Example restaurant", DepartmentCode = "1", CompanyName = "Example company", DepartmentId = Guid.NewGuid() }
            };
            host.Install();

            var plugin = new EntryPoint();
            Console.WriteLine("Commands: buttons | press CAPTION | order NUMBER | quit");

            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
                var command = line.Split(new[] { ' ' }, 2);
                try
                {
                    switch (command[0])
                    {
                        case "buttons":
                            host.Buttons.Keys.ToList().ForEach(Console.WriteLine);
                            break;
                        case "press":
                            host.Press(command[1]);
                            break;
                        case "order":
                            host.RaiseDeliveryOrder(int.Parse(command[1]), EntityEventType.Created);
                            break;
                        default:
                            Console.WriteLine("Unknown command");
                            break;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }

            plugin.Dispose();
            Console.WriteLine("Host log, last lines:");
            host.LogLines.Skip(host.LogLines.Count - 5).ToList().ForEach(Console.WriteLine);
        }
    }
}
