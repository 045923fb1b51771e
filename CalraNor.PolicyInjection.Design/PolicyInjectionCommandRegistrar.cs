/*
 * Registers the designer menu commands that create composite matching rule nodes and the rule
 * nodes that can go inside them. Register sets up the standard commands for the three composites
 * and allows them under a policy's matching rule collection. It then allows every rule kind under
 * And, Or and Not nodes. Each Add helper makes one AddChildNodeCommand call, and all of them pick
 * the multiplicity check type in the same way.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design.MatchingRules;
using CalraNor.PolicyInjection.Design.Properties;

namespace CalraNor.PolicyInjection.Design
{
    internal class PolicyInjectionCommandRegistrar : CommandRegistrar
    {
        public PolicyInjectionCommandRegistrar(IServiceProvider serviceProvider)
            : base(serviceProvider)
        { }
        
        /// <summary>
        /// The order has no effect on the result. Each call adds commands for one parent type and
        /// does not depend on the others.
        /// </summary>
        public override void Register()
        {
            // Gives each composite node type the library's standard node commands.
            this.AddDefaultCommands(typeof(NotMatchingRuleNode));
            this.AddDefaultCommands(typeof(OrMatchingRuleNode));
            this.AddDefaultCommands(typeof(AndMatchingRuleNode));
            
            // A matching rule collection can hold any number of each composite, beside the rule
            // kinds the library already offers there.
            this.AddOrMatchingRuleCommands(typeof(MatchingRuleCollectionNode), NodeMultiplicity.Allow);
            this.AddNotMatchingRuleCommands(typeof(MatchingRuleCollectionNode), NodeMultiplicity.Allow);
            this.AddAndMatchingRuleCommands(typeof(MatchingRuleCollectionNode), NodeMultiplicity.Allow);
            
            // And and Or nodes accept any number of children of every kind, composites included,
            // so rules can nest to any depth.
            this.AddAllMatchingRuleCommands(typeof(AndMatchingRuleNode), NodeMultiplicity.Allow);
            this.AddAllMatchingRuleCommands(typeof(OrMatchingRuleNode), NodeMultiplicity.Allow);
            
            // Deny limits a Not node to a single child, which matches the exactly-one-child check
            // in NotMatchingRuleNode.Validate.
            this.AddAllMatchingRuleCommands(typeof(NotMatchingRuleNode), NodeMultiplicity.Deny);
        }

        /// <summary>
        /// Adds commands for the three composites and eleven other rule kinds under registerType,
        /// 14 in all, all with the same multiplicity.
        /// </summary>
        private void AddAllMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            AddOrMatchingRuleCommands(registerType, multiplicity);
            AddNotMatchingRuleCommands(registerType, multiplicity);
            AddAndMatchingRuleCommands(registerType, multiplicity);

            AddAssemblyMatchingRuleCommands(registerType, multiplicity);
            AddCustomAttributeMatchingRuleCommands(registerType, multiplicity);
            AddCustomMatchingRuleCommands(registerType, multiplicity);
            AddMemberNameMatchingRuleCommands(registerType, multiplicity);
            AddMethodSignatureMatchingRuleCommands(registerType, multiplicity);
            AddNamespaceMatchingRuleCommands(registerType, multiplicity);
            AddParameterTypeMatchingRuleCommands(registerType, multiplicity);
            AddPropertyMatchingRuleCommands(registerType, multiplicity);
            AddReturnTypeMatchingRuleCommands(registerType, multiplicity);
            AddTagAttributeMatchingRuleCommands(registerType, multiplicity);
            AddTypeMatchingRuleCommands(registerType, multiplicity);
        }

        private void AddNotMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            // With Allow, the node type itself is passed as the fourth argument. With Deny, the
            // base MatchingRuleNode is passed instead, so under a Not node a child of any rule
            // kind counts toward the one-child limit, not only another Not node.
            base.AddChildNodeCommand(Resources.NotMatchingRuleCommandText,
                Resources.NotMatchingRuleCommandTextLong,
                typeof(NotMatchingRuleNode),
                multiplicity == NodeMultiplicity.Allow ? typeof(NotMatchingRuleNode) : typeof(MatchingRuleNode),
                registerType,
                multiplicity);
        }

        private void AddOrMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            // Same pattern for Or nodes: the menu text and description come from resources, and
            // the created node type is OrMatchingRuleNode.
            base.AddChildNodeCommand(Resources.OrMatchingRuleCommandText,
                Resources.OrMatchingRuleCommandTextLong,
                typeof(OrMatchingRuleNode),
                multiplicity == NodeMultiplicity.Allow ? typeof(OrMatchingRuleNode) : typeof(MatchingRuleNode),
                registerType,
                multiplicity);
        }

        private void AddAndMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            // Same pattern for And nodes; used both for the rule collection and inside every
            // composite.
            base.AddChildNodeCommand(Resources.AndMatchingRuleCommandText,
                Resources.AndMatchingRuleCommandTextLong,
                typeof(AndMatchingRuleNode),
                multiplicity == NodeMultiplicity.Allow ? typeof(AndMatchingRuleNode) : typeof(MatchingRuleNode),
                registerType,
                multiplicity);
        }

        private void AddTagAttributeMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            // Adds a TagAttributeMatchingRuleNode child. Under Deny, the check type falls back to
            // MatchingRuleNode as above.
            base.AddChildNodeCommand(Resources.TagAttributeMatchingRuleCommandText,
                Resources.TagAttributeMatchingRuleCommandTextLong,
                typeof(TagAttributeMatchingRuleNode),
                multiplicity == NodeMultiplicity.Allow ? typeof(TagAttributeMatchingRuleNode) : typeof(MatchingRuleNode),
                registerType,
                multiplicity);
        }

        private void AddTypeMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            // Adds a TypeMatchingRuleNode child; its resource keys are named with an Add prefix,
            // unlike the composite ones.
            base.AddChildNodeCommand(Resources.AddTypeMatchingRuleCommandText,
                Resources.AddTypeMatchingRuleTextLong,
                typeof(TypeMatchingRuleNode),
                multiplicity == NodeMultiplicity.Allow ? typeof(TypeMatchingRuleNode) : typeof(MatchingRuleNode),
                registerType,
                multiplicity);
        }

        private void AddReturnTypeMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            // Adds a ReturnTypeMatchingRuleNode child, with the same choice of check type.
            base.AddChildNodeCommand(Resources.AddReturnTypeMatchingRuleCommandText,
                Resources.AddReturnTypeMatchingRuleCommandTextLong,
                typeof(ReturnTypeMatchingRuleNode),
                multiplicity == NodeMultiplicity.Allow ? typeof(ReturnTypeMatchingRuleNode) : typeof(MatchingRuleNode), 
                registerType,
                multiplicity);
        }

        private void AddPropertyMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            // Adds a PropertyMatchingRuleNode child, with the same choice of check type.
            base.AddChildNodeCommand(Resources.AddPropertyMatchingRuleCommandText,
                Resources.AddPropertyMatchingRuleCommandTextLong,
                typeof(PropertyMatchingRuleNode),
                multiplicity == NodeMultiplicity.Allow ? typeof(PropertyMatchingRuleNode) : typeof(MatchingRuleNode),
                registerType,
                multiplicity);
        }

        private void AddMethodSignatureMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            // Adds a MethodSignatureMatchingRuleNode child, with the same choice of check type.
            base.AddChildNodeCommand(Resources.AddMethodSignatureMatchingRuleCommandText,
                Resources.AddMethodSignatureMatchingRuleCommandTextLong,
                typeof(MethodSignatureMatchingRuleNode),
                multiplicity == NodeMultiplicity.Allow ? typeof(MethodSignatureMatchingRuleNode) : typeof(MatchingRuleNode),
                registerType,
                multiplicity);
        }

        private void AddNamespaceMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            // Adds a NamespaceMatchingRuleNode child, with the same choice of check type.
            base.AddChildNodeCommand(Resources.AddNamespaceMatchingRuleCommandText,
                Resources.AddNamespaceMatchingRuleCommandTextLong,
                typeof(NamespaceMatchingRuleNode),
                multiplicity == NodeMultiplicity.Allow ? typeof(NamespaceMatchingRuleNode) : typeof(MatchingRuleNode),
                registerType,
                multiplicity);
        }

        private void AddMemberNameMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            // Adds a MemberNameMatchingRuleNode child, with the same choice of check type.
            base.AddChildNodeCommand(Resources.AddMemberNameMatchingRuleCommandText,
                Resources.AddMemberNameMatchingRuleCommandTextLong,
                typeof(MemberNameMatchingRuleNode),
                multiplicity == NodeMultiplicity.Allow ? typeof(MemberNameMatchingRuleNode) : typeof(MatchingRuleNode),
                registerType,
                multiplicity);
        }

        private void AddCustomMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            // Adds a CustomMatchingRuleNode child, with the same choice of check type.
            base.AddChildNodeCommand(Resources.AddCustomMatchingRuleCommandText,
                Resources.AddCustomMatchingRuleCommandTextLong,
                typeof(CustomMatchingRuleNode),
                multiplicity == NodeMultiplicity.Allow ? typeof(CustomMatchingRuleNode) : typeof(MatchingRuleNode),
                registerType,
                multiplicity);
        }

        private void AddCustomAttributeMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            // Adds a CustomAttributeMatchingRuleNode child, with the same choice of check type.
            base.AddChildNodeCommand(Resources.AddCustomAttributeMatchingRuleCommandText,
                Resources.AddCustomAttributeMatchingRuleCommandTextLong,
                typeof(CustomAttributeMatchingRuleNode),
                multiplicity == NodeMultiplicity.Allow ? typeof(CustomAttributeMatchingRuleNode) : typeof(MatchingRuleNode),
                registerType,
                multiplicity);
        }

        private void AddAssemblyMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            // Adds an AssemblyMatchingRuleNode child, with the same choice of check type.
            base.AddChildNodeCommand(Resources.AddAssemblyMatchingRuleCommandText,
                Resources.AddAssemblyMatchingRuleCommandTextLong,
                typeof(AssemblyMatchingRuleNode),
                multiplicity == NodeMultiplicity.Allow ? typeof(AssemblyMatchingRuleNode) : typeof(MatchingRuleNode),
                registerType,
                multiplicity);
        }

        private void AddParameterTypeMatchingRuleCommands(Type registerType, NodeMultiplicity multiplicity)
        {
            // Adds a ParameterTypeMatchingRuleNode child. This is the last of the eleven rule
            // kinds that AddAllMatchingRuleCommands registers.
            base.AddChildNodeCommand(Resources.AddParameterTypeMatchingRuleCommandText,
                Resources.AddParameterTypeMatchingRuleCommandTextLong,
                typeof(ParameterTypeMatchingRuleNode),
                multiplicity == NodeMultiplicity.Allow ? typeof(ParameterTypeMatchingRuleNode) : typeof(MatchingRuleNode),
                registerType,
                multiplicity);
        }
    }
}
