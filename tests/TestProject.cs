using System;
using System.IO;
using System.Linq;
using System.Resources;
using SmartStringResources.VisualStudio;
using Xunit;

namespace SmartStringResources.Tests
{
    /// <summary>
    /// A project file with its resx in a new temporary folder, run through the Visual Studio
    /// stand-in as its console front does.
    /// </summary>
    internal class TestProject
    {
        public TestProject(string fileName, string items = "", string rootNamespace = "App")
        {
            Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            FullName = Path.Combine(Folder, fileName);
            File.WriteAllText(FullName, $"<Project><PropertyGroup><RootNamespace>{rootNamespace}</RootNamespace></PropertyGroup><ItemGroup>{items}</ItemGroup></Project>");
        }

        public string Folder { get; }

        public string FullName { get; }

        public string Xml => File.ReadAllText(FullName);

        public string Read(string file) => File.ReadAllText(Path.Combine(Folder, file));

        public bool Exists(string file) => File.Exists(Path.Combine(Folder, file));

        public void WriteResx(string file, params (string Key, string Value)[] strings)
        {
            using (var writer = new ResXResourceWriter(Path.Combine(Folder, file)))
                foreach (var s in strings)
                    writer.AddResource(s.Key, s.Value);
        }

        /// <summary>
        /// Runs the console front on this project and returns what it printed.
        /// </summary>
        public string Run(params string[] args)
        {
            var output = new StringWriter();
            args[args.Length - 1] = Path.Combine(Folder, args[args.Length - 1]);
            Assert.Equal(0, Program.Start(new[] { FullName }.Concat(args).ToArray(), output));
            return output.ToString();
        }
    }
}
