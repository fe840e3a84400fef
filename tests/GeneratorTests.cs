/*
 * Tests the resource generator on generated C# text. Each case writes key/value strings into an
 * in-memory resx and builds a CodeDOM compile unit for "Strings.resx" under root namespace "App"
 * with the given options. It then renders the unit as C# and looks for namespaces, classes,
 * methods and constants. Underscores in keys nest area classes, placeholders become parameters,
 * and a separate keys class maps each short name to its full key. The last case covers options and
 * key sets that make generation throw.
 */
using System;
using System.IO;
using System.Resources;
using Microsoft.CSharp;
using Xunit;

namespace SmartStringResources.Tests
{
    public class GeneratorTests
    {
        private static string Generate(GeneratorOptions options, params (string Key, string Value)[] strings)
        {
            var resx = new MemoryStream();
            using (var writer = new ResXResourceWriter(resx))
            {
                foreach (var s in strings)
                    writer.AddResource(s.Key, s.Value);
                writer.Generate();
                // Generate flushes the resx XML into the memory stream and leaves the position at
                // its end. Rewinding lets the generator read the resources from the start.
                resx.Position = 0;

                var provider = new CSharpCodeProvider();
                var compileUnit = SmartStringResourcesGenerator.GenerateCompileUnit(resx, "Strings.resx", null, "App", provider, options);
                var code = new StringWriter();
                provider.GenerateCodeFromCompileUnit(compileUnit, code, null);
                return code.ToString();
            }
        }

        /// <summary>
        /// One key with a named placeholder; one key with one underscore whose text mixes a
        /// formatted name, a numbered placeholder and a repeat of that name; one key with two
        /// underscores, which gives two levels of areas.
        /// </summary>
        private static readonly (string, string)[] Strings =
        {
            ("Welcome", "Welcome, {name}!"),
            ("Orders_Count", "{count:N0} orders since {0:d}, {count}"),
            ("Orders_Total_Sum", "Sum"),
        };

        [Fact]
        public void Builds_area_classes_accessors_and_keys()
        {
            var code = Generate(null, Strings);

            Assert.Contains("namespace App.Strings {", code);
            Assert.Contains("public class Strings {", code);
            // Each placeholder becomes an object parameter, and a culture parameter marked
            // optional always comes last.
            Assert.Contains("public static string Welcome(object name, [System.Runtime.InteropServices.OptionalAttribute()] System.Globalization.CultureInfo resourceCulture)", code);
            Assert.Contains("public class Orders {", code);
            // {count:N0} and {count} give a single parameter count; {0} becomes arg0 because 0 is
            // no identifier. The order follows first appearance in the text.
            Assert.Contains("public static string Count(object count, object arg0, [", code);
            // The accessor reads the text through the resx's own class App.Strings. FormatWith
            // then pairs each placeholder name with its parameter, keeping "0" as the name that
            // {0} needs.
            Assert.Contains("FormatWith(global::App.Strings.Orders_Count, System.Tuple.Create(\"count\", count), System.Tuple.Create(\"0\", arg0))", code);
            Assert.Contains("ResourceManager.GetString(\"Orders_Count\", resourceCulture)", code);
            Assert.Contains("public class Total {", code);
            // A text with no placeholders is returned as read, without FormatWith.
            Assert.Contains("return global::App.Strings.Orders_Total_Sum;", code);
            Assert.Contains("public class StringsKeys {", code);
            // The keys constant is named by the last segment of the key and holds the full key, so
            // Sum maps to Orders_Total_Sum.
            Assert.Contains("public const string Sum = \"Orders_Total_Sum\";", code);
        }

        [Fact]
        public void MaxAreaDepth_keeps_further_underscores_in_the_name()
        {
            // With depth 1, only the first underscore opens an area: Orders_Total_Sum gives class
            // Orders with member Total_Sum.
            var depthOne = Generate(new GeneratorOptions { MaxAreaDepth = 1 }, Strings);
            Assert.Contains("public static string Total_Sum(", depthOne);
            Assert.Contains("public const string Total_Sum = \"Orders_Total_Sum\";", depthOne);

            // Depth 0 opens no areas, so each key keeps its full name as the method name.
            var depthZero = Generate(new GeneratorOptions { MaxAreaDepth = 0 }, Strings);
            Assert.DoesNotContain("class Orders", depthZero);
            Assert.Contains("public static string Orders_Count(", depthZero);
        }

        [Fact]
        public void Options_choose_the_classes_their_accessibility_and_names()
        {
            // Turning off resources drops the accessor class but keeps the keys class.
            var keysOnly = Generate(new GeneratorOptions { GenerateResources = false }, Strings);
            Assert.DoesNotContain("class Strings {", keysOnly);
            Assert.Contains("class StringsKeys {", keysOnly);

            var resourcesOnly = Generate(new GeneratorOptions { GenerateResourceKeys = false, ResourcesAccessibilityLevel = AccessibilityLevel.Internal }, Strings);
            Assert.Contains("internal class Strings {", resourcesOnly);
            Assert.DoesNotContain("class StringsKeys", resourcesOnly);

            // The name templates chain. The resources names extend the defaults to App.Texts and
            // StringsAccessors, and the keys names extend those to App.Texts.Keys and
            // StringsAccessorsNames.
            var renamed = Generate(new GeneratorOptions
            {
                TargetResourcesNamespace = GeneratorOptions.DefaultResourcesNamespaceTemplate + ".Texts",
                TargetResourcesClassName = GeneratorOptions.DefaultResourcesClassNameTemplate + "Accessors",
                TargetResourceKeysNamespace = GeneratorOptions.TargetResourcesNamespaceTemplate + ".Keys",
                TargetResourceKeysClassName = GeneratorOptions.TargetResourcesClassNameTemplate + "Names",
            }, Strings);
            Assert.Contains("namespace App.Texts {", renamed);
            Assert.Contains("public class StringsAccessors {", renamed);
            Assert.Contains("namespace App.Texts.Keys {", renamed);
            Assert.Contains("public class StringsAccessorsNames {", renamed);
            // Renaming the accessor class does not change where the text comes from: it is still
            // read through App.Strings.
            Assert.Contains("global::App.Strings.Welcome", renamed);
        }

        [Fact]
        public void Placeholders_that_are_no_valid_or_free_parameter_names_are_renamed()
        {
            // {0} would become arg0, but {arg0} already takes that name, so the numbered one gets
            // an underscore prefix. {resourceCulture} clashes with the culture parameter and is
            // prefixed the same way.
            var code = Generate(null, ("Numbers", "{0} {arg0}"), ("Culture", "{resourceCulture}"));

            Assert.Contains("Numbers(object _arg0, object arg0, [", code);
            Assert.Contains("Culture(object _resourceCulture, [", code);
        }

        [Fact]
        public void Rejects_a_negative_depth_one_full_name_for_both_classes_and_an_area_named_like_a_value()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => Generate(new GeneratorOptions { MaxAreaDepth = -1 }, Strings));
            // Naming the keys class Strings places it at the same full name as the resources
            // class, which throws.
            Assert.Throws<ArgumentException>(() => Generate(new GeneratorOptions { TargetResourceKeysClassName = "Strings" }, Strings));

            // Orders is a key while Orders_Count makes Orders an area; the clash throws the same
            // message whichever key comes first.
            var e = Assert.Throws<ArgumentException>(() => Generate(null, ("Orders", "Orders"), ("Orders_Count", "Count")));
            Assert.Equal("Area name 'Orders' is already in use in area 'Strings'.", e.Message);
            e = Assert.Throws<ArgumentException>(() => Generate(null, ("Orders_Count", "Count"), ("Orders", "Orders")));
            Assert.Equal("Area name 'Orders' is already in use in area 'Strings'.", e.Message);
        }
    }
}
