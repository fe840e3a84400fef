/*
 * Checks the named-placeholder formatter and the placeholder scanner on strings that mix brace
 * escapes, formats, names and numbers.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;

namespace SmartStringResources.Tests
{
    public class StringFormatWithExtensionTests
    {
        [Fact]
        public void FormatWith_fills_names_formats_and_numbers_and_unescapes_braces()
        {
            // Invariant culture fixes the group separator and decimal point, so N1 of 1234.5 gives
            // 1,234.5 on any machine.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            var text = "{{{name}}} has {count:N1} items, {0:000} {name}}}".FormatWith(
                Tuple.Create<string, object>("name", "Ann"),
                Tuple.Create<string, object>("count", 1234.5),
                Tuple.Create<string, object>("0", 7));

            // "{{{name}}}" reads as "{{", "{name}", "}}", which gives "{Ann}"; "{0:000}" pads 7 to
            // 007, and "{name}}}" gives "Ann}".
            Assert.Equal("{Ann} has 1,234.5 items, 007 Ann}", text);
        }

        [Fact]
        public void GetParameters_yields_each_name_once_with_its_format_and_skips_escapes()
        {
            var parameters = StringFormatWithExtension.GetParameters("{{skipped}} {name} {count:N0} {0} {name:x}").ToList();

            // "{{skipped}}" yields no name, and the second name counts once, keeping the format of
            // its first occurrence.
            Assert.Equal(new[] { "name", "count", "0" }, parameters.Select(p => p.Name));
            Assert.Equal("N0", parameters[1].Format);
        }
    }
}
