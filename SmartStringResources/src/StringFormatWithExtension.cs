using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SmartStringResources
{
    public static class StringFormatWithExtension
    {
        /// <summary>
        /// Matches an escaped brace ("{{" or "}}") or a placeholder such as {name} or {name:format}.
        /// </summary>
        private static readonly Regex Expression = new Regex(@"\{\{|\}\}|\{(?<name>[^{}:]+)(?::(?<format>[^{}]*))?\}");

        /// <summary>
        /// Fills each placeholder with the value of the argument of the same name, formatted as
        /// composite formatting would. A placeholder with no argument of its name stays as it is.
        /// </summary>
        public static string FormatWith(this string format, params Tuple<string, object>[] args)
        {
            return Expression.Replace(format, match =>
            {
                if (!match.Groups["name"].Success)
                    return match.Value.Substring(1);

                var arg = args.FirstOrDefault(a => a.Item1 == match.Groups["name"].Value);
                if (arg == null)
                    return match.Value;

                return string.Format("{0" + (match.Groups["format"].Success ? ":" + match.Groups["format"].Value : "") + "}", arg.Item2);
            });
        }

        public static IEnumerable<FormatExpression> GetParameters(string format)
        {
            return Expression.Matches(format).Cast<Match>()
                .Where(match => match.Groups["name"].Success)
                .Select(match => new FormatExpression { Name = match.Groups["name"].Value, Format = match.Groups["format"].Value })
                .Distinct(new FormatExpressionComparer());
        }
    }
}
