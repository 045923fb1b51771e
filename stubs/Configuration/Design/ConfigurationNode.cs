// Stand-in for the configuration designer host's tree: nodes, the application's root node and its
// hierarchy. The host program itself is not rebuilt.
namespace Microsoft.Practices.EnterpriseLibrary.Configuration.Design
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Practices.EnterpriseLibrary.Configuration.Design.Validation;

    /// <summary>
    /// A node of the designer's tree, with its child nodes in order.
    /// </summary>
    public class ConfigurationNode
    {
        private readonly List<ConfigurationNode> nodes = new List<ConfigurationNode>();

        public ConfigurationNode(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public ConfigurationNode Parent { get; private set; }

        public IList<ConfigurationNode> Nodes
        {
            get { return nodes.AsReadOnly(); }
        }

        /// <summary>
        /// The hierarchy of the application node at the top of this node's tree.
        /// </summary>
        public virtual ConfigurationUIHierarchy Hierarchy
        {
            get { return Parent == null ? null : Parent.Hierarchy; }
        }

        public void AddNode(ConfigurationNode node)
        {
            node.Parent = this;
            nodes.Add(node);
        }

        public void RemoveNode(ConfigurationNode node)
        {
            nodes.Remove(node);
            node.Parent = null;
        }

        /// <summary>
        /// Adds the errors of this node's subtree; the base node itself has none.
        /// </summary>
        public virtual void Validate(IList<ValidationError> errors)
        {
            foreach (ConfigurationNode node in nodes)
            {
                node.Validate(errors);
            }
        }
    }

    /// <summary>
    /// The root node of an application's configuration.
    /// </summary>
    public class ConfigurationApplicationNode : ConfigurationNode
    {
        private readonly ConfigurationUIHierarchy hierarchy = new ConfigurationUIHierarchy();

        public ConfigurationApplicationNode(string name)
            : base(name)
        { }

        public override ConfigurationUIHierarchy Hierarchy
        {
            get { return hierarchy; }
        }
    }

    /// <summary>
    /// Searches of an application's tree.
    /// </summary>
    public class ConfigurationUIHierarchy
    {
        /// <summary>
        /// Gets every descendant of parent that is of the given type, depth-first in tree order.
        /// </summary>
        public IList<ConfigurationNode> FindNodesByType(ConfigurationNode parent, Type type)
        {
            List<ConfigurationNode> found = new List<ConfigurationNode>();
            foreach (ConfigurationNode node in parent.Nodes)
            {
                if (type.IsInstanceOfType(node))
                {
                    found.Add(node);
                }
                found.AddRange(FindNodesByType(node, type));
            }
            return found;
        }
    }
}
