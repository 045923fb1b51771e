// Stand-in for the configuration designer host's validation error.
namespace Microsoft.Practices.EnterpriseLibrary.Configuration.Design.Validation
{
    /// <summary>
    /// An error found on a node, for one of its properties or (empty name) the node as a whole.
    /// </summary>
    public class ValidationError
    {
        public ValidationError(ConfigurationNode invalidItem, string propertyName, string message)
        {
            InvalidItem = invalidItem;
            Message = message;
        }

        public ConfigurationNode InvalidItem { get; private set; }

        public string Message { get; private set; }
    }
}
