// Stand-in for Visual Studio: a console front that opens a project file, loads and sites the
// package, sets its Options page as Tools > Options would, then adds or saves a file or runs the
// custom tool of a template, printing what happened.
using System;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.Shell;
using SmartStringResources.VsPackage;

namespace SmartStringResources.VisualStudio
{
    public static class Program
    {
        private const string Usage = "usage: SmartStringResources.VisualStudio.exe PROJECT [--auto-create true|false] [--auto-update true|false] add|save|run-custom-tool FILE";

        public static int Main(string[] args)
        {
            return Start(args, Console.Out);
        }

        public static int Start(string[] args, TextWriter output)
        {
            if (args.Length < 3 || args.Length % 2 == 0)
            {
                output.WriteLine(Usage);
                return 1;
            }

            var dte = new Dte(args[0], output);
            var packageType = typeof(Options).Assembly.GetTypes().Single(t => t.IsDefined(typeof(PackageRegistrationAttribute), false));
            var package = (Package)Activator.CreateInstance(packageType);
            package.SetSite(dte);

            // Tools > Options > Smart String Resources > General
            var options = (Options)package.GetDialogPage(typeof(Options));
            for (var i = 1; i < args.Length - 2; i += 2)
            {
                if (args[i] == "--auto-create")
                    options.AutoCreate = bool.Parse(args[i + 1]);
                else if (args[i] == "--auto-update")
                    options.AutoUpdate = bool.Parse(args[i + 1]);
                else
                {
                    output.WriteLine(Usage);
                    return 1;
                }
            }

            var file = Path.GetFullPath(args[args.Length - 1]);
            var projectItem = dte.Project.Find(file);
            switch (args[args.Length - 2])
            {
                case "add":
                    dte.Project.ProjectItems.AddFromFile(file);
                    return 0;
                case "save" when projectItem != null:
                    projectItem.Save("");
                    return 0;
                case "run-custom-tool" when projectItem != null:
                    TextTemplatingHost.Run(projectItem);
                    return 0;
                case "save":
                case "run-custom-tool":
                    output.WriteLine(file + " is not in the project.");
                    return 1;
                default:
                    output.WriteLine(Usage);
                    return 1;
            }
        }
    }
}
