namespace EntLibContrib.Logging.Parser
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Turns a text formatter template into the regular expression that matches what it writes.
    /// </summary>
    public static class RegularExpressionBuilder
    {
        /// <summary>
        /// Tokens kept in a named group of their own; they are written on one line.
        /// </summary>
        private static readonly string[] LineTokens = { "timestamp", "title", "category", "priority", "eventid", "severity" };

        private static readonly Regex TokenExpression = new Regex(@"\{(\w+)(\([^)]*\))?\}");

        private static readonly Regex LineBreak = new Regex(@"\r?\n");

        /// <summary>
        /// The file listener writes the header, the entry and the footer each as a line of its own,
        /// leaving out the empty ones.
        /// </summary>
        public static string ConcatCompleteTemplate(string header, string template, string footer)
        {
            return String.Join("\n", new[] { header, template, footer }.Where(part => !String.IsNullOrEmpty(part)));
        }  // Static Function: ConcatCompleteTemplate.

        /// <summary>
        /// Literal text must appear as it is, tokens become groups named after them, and every line
        /// break matches both line endings. The message may run over several lines; tokens that fill
        /// no LogEntry member are matched and not kept.
        /// </summary>
        public static Regex DoBuildRegularExpressionFromTemplate(string template)
        {
            // Each part is written as whole lines, so an entry ends at a line break or the text's end.
            string entryEnd = @"(?=\r?\n|\z)";
            // A message that ends the template runs over its lines up to where the next entry begins.
            if (template.EndsWith("{message}", StringComparison.OrdinalIgnoreCase))
                entryEnd = @"(?=\r?\n" + Pattern(template, false) + entryEnd + @"|(?:\r?\n)*\z)";
            return new Regex(Pattern(template, true) + entryEnd, RegexOptions.Singleline);
        }  // Static Function: DoBuildRegularExpressionFromTemplate.

        private static string Pattern(string template, bool named)
        {
            StringBuilder pattern = new StringBuilder();
            int position = 0;
            foreach (Match token in TokenExpression.Matches(template))
            {
                pattern.Append(Literal(template.Substring(position, token.Index - position)));
                pattern.Append(TokenPattern(token.Groups[1].Value.ToLowerInvariant(), named));
                position = token.Index + token.Length;
            }
            pattern.Append(Literal(template.Substring(position)));
            return pattern.ToString();
        }

        private static string Literal(string text)
        {
            return String.Join(@"\r?\n", LineBreak.Split(text).Select(Regex.Escape));
        }

        private static string TokenPattern(string token, bool named)
        {
            string group = named ? "(?<" + token + ">" : "(?:";
            if (token == "newline")
                return @"\r?\n";
            if (token == "tab")
                return @"\t";
            if (token == "message")
                return group + ".*?)";
            if (LineTokens.Contains(token))
                return group + @"[^\r\n]*?)";
            return ".*?";
        }
    }
}
