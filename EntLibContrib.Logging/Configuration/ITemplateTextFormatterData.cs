namespace EntLibContrib.Logging.Configuration
{
    /// <summary>
    /// A text formatter template: literal text with tokens such as {message}.
    /// </summary>
    public interface ITemplateText
    {
        /// <summary>
        /// Gets the template the formatter writes each entry with.
        /// </summary>
        string Template { get; }
    }

    /// <summary>
    /// The configuration of a formatter that writes entries through a template.
    /// </summary>
    public interface ITemplateTextFormatterData : ITemplateText
    {
        /// <summary>
        /// Gets the name of the formatter.
        /// </summary>
        string Name { get; }
    }
}
