// Stand-in for Visual Studio's text templating (T4) engine, which cannot compile templates here:
// it plays the host of a template and calls the generator as the shipped SmartStringResources.tt
// does, writing the template's output to the output window.
using System;
using System.Runtime.Remoting.Messaging;

namespace SmartStringResources.VisualStudio
{
    public class TextTemplatingHost : IServiceProvider
    {
        private readonly Dte _dte;

        public TextTemplatingHost(Dte dte, string templateFile)
        {
            _dte = dte;
            TemplateFile = templateFile;
        }

        public string TemplateFile { get; }

        public object GetService(Type serviceType)
        {
            return _dte.GetService(serviceType);
        }

        internal static void Run(ProjectItem template)
        {
            var dte = template.ContainingProject.Dte;
            dte.ActiveDocument = new Document(template);
            CallContext.LogicalSetData("NamespaceHint", template.ContainingProject.GetNamespaceHint(template));

            var host = new TextTemplatingHost(dte, template.FullPath);
            dte.Output.Write(SmartStringResourcesGenerator.Generate(host, host.TemplateFile));
        }
    }
}
