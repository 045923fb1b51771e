// Stand-in for the configuration designer host's services that keep what plug-ins register: node
// maps, and the commands offered on nodes. The host itself is not rebuilt.
namespace Microsoft.Practices.EnterpriseLibrary.Configuration.Design
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design.MatchingRules;

    /// <summary>
    /// Creates the node mapped to a configuration data type.
    /// </summary>
    public class NodeCreationService
    {
        private readonly Dictionary<Type, Type> nodeTypes = new Dictionary<Type, Type>();

        /// <summary>
        /// The host maps its built-in kinds too; this stand-in maps one of its matching rules.
        /// </summary>
        public NodeCreationService()
        {
            AddNodeMap(typeof(NamespaceMatchingRuleNode), typeof(NamespaceMatchingRuleData));
        }

        public void AddNodeMap(Type nodeType, Type configurationType)
        {
            nodeTypes[configurationType] = nodeType;
        }

        /// <summary>
        /// Creates the node mapped to dataType from data, or gives null when none is mapped.
        /// </summary>
        public ConfigurationNode CreateNodeByDataType(Type dataType, object data)
        {
            Type nodeType;
            if (!nodeTypes.TryGetValue(dataType, out nodeType))
            {
                return null;
            }
            return (ConfigurationNode)Activator.CreateInstance(nodeType, data);
        }
    }

    /// <summary>
    /// A command that the host offers on a node.
    /// </summary>
    public abstract class ConfigurationUICommand
    {
        protected ConfigurationUICommand(string text, string longText)
        {
            Text = text;
            LongText = longText;
        }

        public string Text { get; private set; }

        public string LongText { get; private set; }

        public virtual bool CanExecute(ConfigurationNode node)
        {
            return true;
        }

        public abstract void Execute(ConfigurationNode node);
    }

    /// <summary>
    /// Keeps the commands registered for each node type.
    /// </summary>
    public class UICommandService
    {
        private readonly List<KeyValuePair<Type, ConfigurationUICommand>> commands = new List<KeyValuePair<Type, ConfigurationUICommand>>();

        public void AddCommand(Type registerType, ConfigurationUICommand command)
        {
            commands.Add(new KeyValuePair<Type, ConfigurationUICommand>(registerType, command));
        }

        /// <summary>
        /// Gets the commands registered for node's type that can run on it now, in order.
        /// </summary>
        public IList<ConfigurationUICommand> FindCommands(ConfigurationNode node)
        {
            return commands.Where(command => command.Key.IsInstanceOfType(node) && command.Value.CanExecute(node))
                .Select(command => command.Value).ToList();
        }
    }

    class AddChildNodeCommand : ConfigurationUICommand
    {
        private readonly Type childNodeType;
        private readonly Type nodeTypeToCheck;
        private readonly NodeMultiplicity multiplicity;

        public AddChildNodeCommand(string text, string longText, Type childNodeType, Type nodeTypeToCheck, NodeMultiplicity multiplicity)
            : base(text, longText)
        {
            this.childNodeType = childNodeType;
            this.nodeTypeToCheck = nodeTypeToCheck;
            this.multiplicity = multiplicity;
        }

        public override bool CanExecute(ConfigurationNode node)
        {
            return multiplicity == NodeMultiplicity.Allow || !node.Nodes.Any(child => nodeTypeToCheck.IsInstanceOfType(child));
        }

        public override void Execute(ConfigurationNode node)
        {
            node.AddNode((ConfigurationNode)Activator.CreateInstance(childNodeType));
        }
    }

    class DeleteNodeCommand : ConfigurationUICommand
    {
        public DeleteNodeCommand()
            : base("Delete", "Delete this node.")
        { }

        public override void Execute(ConfigurationNode node)
        {
            node.Parent.RemoveNode(node);
        }
    }
}
