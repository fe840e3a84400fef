using System.Text.RegularExpressions;
using Xunit;

namespace SmartStringResources.Tests
{
    public class PackageTests
    {
        private const string ResxItem = "<EmbeddedResource Include=\"Strings.resx\" />";
        private const string TemplateItem = "<None Include=\"Strings.tt\"><Generator>TextTemplatingFileGenerator</Generator></None>";

        [Theory]
        [InlineData("App.csproj", "Strings.tt.cs")]
        [InlineData("App.vbproj", "Strings.tt.vb")]
        public void Adding_a_resx_with_auto_create_on_creates_its_template(string projectFile, string codeFile)
        {
            var project = new TestProject(projectFile);
            project.WriteResx("Strings.resx", ("Welcome", "Welcome, {name}!"));

            project.Run("--auto-create", "true", "add", "Strings.resx");

            Assert.Contains("Include=\"Strings.tt\"", project.Xml);
            // The created template hands its host and its own path to the generator.
            Assert.Contains("SmartStringResourcesGenerator.Generate(this.Host, this.Host.TemplateFile)", project.Read("Strings.tt"));
            // The generated code file is named after the template, with an extension that follows
            // the project's language.
            Assert.Contains("Welcome", project.Read(codeFile));
        }

        [Fact]
        public void Adding_a_resx_with_auto_create_off_by_default_creates_nothing()
        {
            var project = new TestProject("App.csproj");
            project.WriteResx("Strings.resx", ("Welcome", "Welcome!"));

            project.Run("add", "Strings.resx");

            Assert.Contains("Include=\"Strings.resx\"", project.Xml);
            Assert.False(project.Exists("Strings.tt"));
        }

        [Fact]
        public void Saving_a_resx_with_auto_update_on_by_default_generates_its_template_again()
        {
            var project = new TestProject("App.csproj", ResxItem + TemplateItem);
            project.WriteResx("Strings.resx", ("Welcome", "Welcome!"), ("Goodbye", "Goodbye, {name}!"));

            project.Run("save", "Strings.resx");

            Assert.Contains("public static string Goodbye(object name, ", project.Read("Strings.tt.cs"));
        }

        [Theory]
        [InlineData(TemplateItem)]
        [InlineData("")]
        public void Saving_a_resx_with_auto_create_on_creates_its_missing_template_first(string templateItem)
        {
            var project = new TestProject("App.csproj", ResxItem + templateItem);
            project.WriteResx("Strings.resx", ("Welcome", "Welcome!"));

            project.Run("--auto-create", "true", "save", "Strings.resx");

            Assert.True(project.Exists("Strings.tt"));
            // Exactly one include: a template item already listed is reused, and a missing one is
            // created and listed once.
            Assert.Single(Regex.Matches(project.Xml, "Include=\"Strings.tt\""));
            Assert.Contains("public static string Welcome(", project.Read("Strings.tt.cs"));
        }

        [Fact]
        public void Saving_a_resx_in_another_language_or_with_auto_update_off_creates_nothing()
        {
            // A vcxproj is neither C# nor Visual Basic, so a save creates no template even with
            // auto-create on.
            var cpp = new TestProject("App.vcxproj", ResxItem);
            cpp.WriteResx("Strings.resx", ("Welcome", "Welcome!"));
            cpp.Run("--auto-create", "true", "save", "Strings.resx");
            Assert.False(cpp.Exists("Strings.tt"));

            var off = new TestProject("App.csproj", ResxItem);
            off.WriteResx("Strings.resx", ("Welcome", "Welcome!"));
            // Auto-update off outweighs auto-create on: nothing is created on save.
            off.Run("--auto-create", "true", "--auto-update", "false", "save", "Strings.resx");
            Assert.False(off.Exists("Strings.tt"));
        }
    }
}
