// Stand-in for the configuration designer host's plug-in API: the design manager that the host
// starts, the registrars that fill its services and the node builder. The host itself is not
// rebuilt.
namespace Microsoft.Practices.EnterpriseLibrary.Configuration.Design
{
    using System;
    using System.Configuration;

    /// <summary>
    /// A plug-in's entry point: the host registers it once, then opens each configuration with it.
    /// </summary>
    public abstract class ConfigurationDesignManager
    {
        public abstract void Register(IServiceProvider serviceProvider);

        /// <summary>
        /// Called by the host after it has loaded the tree under rootNode from section.
        /// </summary>
        public void Open(IServiceProvider serviceProvider, ConfigurationApplicationNode rootNode, ConfigurationSection section)
        {
            OpenCore(serviceProvider, rootNode, section);
        }

        protected virtual void OpenCore(IServiceProvider serviceProvider, ConfigurationApplicationNode rootNode, ConfigurationSection section)
        { }
    }

    /// <summary>
    /// Registers which node type the host creates for each configuration data type.
    /// </summary>
    public abstract class NodeMapRegistrar
    {
        private readonly IServiceProvider serviceProvider;

        protected NodeMapRegistrar(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        public abstract void Register();

        /// <summary>
        /// Maps a node type that may appear any number of times; the host shows name in its lists.
        /// </summary>
        protected void AddMultipleNodeMap(string name, Type nodeType, Type configurationType)
        {
            ((NodeCreationService)serviceProvider.GetService(typeof(NodeCreationService))).AddNodeMap(nodeType, configurationType);
        }
    }

    /// <summary>
    /// Whether a parent may hold more than one child node of a type.
    /// </summary>
    public enum NodeMultiplicity
    {
        Allow,
        Deny
    }

    /// <summary>
    /// Registers the commands that the host offers on nodes of a type.
    /// </summary>
    public abstract class CommandRegistrar
    {
        private readonly IServiceProvider serviceProvider;

        protected CommandRegistrar(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        public abstract void Register();

        /// <summary>
        /// Gives nodes of registerType the commands every node carries: here, Delete.
        /// </summary>
        protected void AddDefaultCommands(Type registerType)
        {
            UICommandService.AddCommand(registerType, new DeleteNodeCommand());
        }

        /// <summary>
        /// Offers on nodes of registerType a command that adds a new childNodeType node. With Deny
        /// it is offered only while the node has no child of nodeTypeToCheck.
        /// </summary>
        protected void AddChildNodeCommand(string text, string longText, Type childNodeType, Type nodeTypeToCheck, Type registerType, NodeMultiplicity multiplicity)
        {
            UICommandService.AddCommand(registerType, new AddChildNodeCommand(text, longText, childNodeType, nodeTypeToCheck, multiplicity));
        }

        private UICommandService UICommandService
        {
            get { return (UICommandService)serviceProvider.GetService(typeof(UICommandService)); }
        }
    }

    /// <summary>
    /// Base of a plug-in's builders of nodes from configuration data.
    /// </summary>
    public class NodeBuilder
    {
        private readonly IServiceProvider serviceProvider;

        public NodeBuilder(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        protected NodeCreationService NodeCreationService
        {
            get { return (NodeCreationService)serviceProvider.GetService(typeof(NodeCreationService)); }
        }
    }
}
