/*
 * Checks that running the custom tool on a text template generates string accessors beside it, and
 * that failures are reported. Each test builds a fresh project folder through TestProject and
 * writes a resx. It then runs the console front and checks the printed log, the generated file and
 * the rewritten project XML.
 */
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace SmartStringResources.Tests
{
    public class TemplateTests
    {
        /// <summary>
        /// The first case marks the resx public, so the class is public in root namespace App plus
        /// Strings. The second only sets CustomToolNamespace, so the class stays internal under
        /// Custom.Texts.Strings.
        /// </summary>
        [Theory]
        [InlineData("<Generator>PublicResXFileCodeGenerator</Generator>", "public class Strings {", "namespace App.Strings {")]
        [InlineData("<CustomToolNamespace>Custom.Texts</CustomToolNamespace>", "internal class Strings {", "namespace Custom.Texts.Strings {")]
        public void Running_the_custom_tool_writes_the_accessors_under_the_template(string resxMetadata, string accessibility, string codeNamespace)
        {
            // Strings.txt is listed as dependent on Strings.tt, so the run treats it as an earlier
            // output to remove.
            var project = new TestProject("App.csproj", $"<EmbeddedResource Include=\"Strings.resx\">{resxMetadata}</EmbeddedResource>"
                + "<None Include=\"Strings.tt\" /><None Include=\"Strings.txt\"><DependentUpon>Strings.tt</DependentUpon></None>");
            project.WriteResx("Strings.resx", ("Welcome", "Welcome, {name}!"));
            File.WriteAllText(Path.Combine(project.Folder, "Strings.txt"), "");

            // Run makes the template path absolute and asserts exit code 0 before returning the
            // log.
            var log = project.Run("run-custom-tool", "Strings.tt");

            Assert.Contains("Parent project item found: Strings.tt", log);
            Assert.Contains("Project item deleted: 'Strings.txt'.", log);
            Assert.False(project.Exists("Strings.txt"));
            var code = project.Read("Strings.tt.cs");
            Assert.Contains(accessibility, code);
            Assert.Contains(codeNamespace, code);
            Assert.Contains("public static string Welcome(object name, ", code);
            // After the run, exactly one project item depends on the template: the generated file,
            // not Strings.txt.
            var children = XDocument.Parse(project.Xml).Descendants().Where(e => e.Element("DependentUpon")?.Value == "Strings.tt");
            Assert.Equal("Strings.tt.cs", children.Single().Attribute("Include").Value);
        }

        [Fact]
        public void Running_the_custom_tool_in_a_Visual_Basic_project_writes_Visual_Basic()
        {
            // The .vbproj extension selects Visual Basic output, and root namespace VbApp appears
            // in the Global-qualified reference.
            var project = new TestProject("App.vbproj", "<EmbeddedResource Include=\"Strings.resx\" /><None Include=\"Strings.tt\" />", "VbApp");
            project.WriteResx("Strings.resx", ("Welcome", "Welcome, {name}!"));

            project.Run("run-custom-tool", "Strings.tt");

            var code = project.Read("Strings.tt.vb");
            Assert.Contains("Namespace Strings", code);
            Assert.Contains("Friend Class Strings", code);
            Assert.Contains("Public Shared Function Welcome(ByVal name As Object", code);
            Assert.Contains("Global.VbApp.Strings.Welcome", code);
        }

        [Fact]
        public void Reports_a_missing_resx_and_a_host_outside_Visual_Studio()
        {
            var project = new TestProject("App.csproj", "<None Include=\"Strings.tt\" />");
            // The missing-resx message is the entire output, and the exit code is still 0.
            Assert.Equal("Strings.resx not found.", project.Run("run-custom-tool", "Strings.tt"));

            var template = Path.Combine(project.Folder, "Strings.tt");
            // Neither a plain object nor an empty ServiceContainer is accepted as host.
            Assert.Equal("The template must be run from Visual Studio.", SmartStringResourcesGenerator.Generate(new object(), template));
            Assert.Equal("The template must be run from Visual Studio.", SmartStringResourcesGenerator.Generate(new ServiceContainer(), template));
        }
    }
}
