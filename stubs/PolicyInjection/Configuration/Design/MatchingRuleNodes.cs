// Stand-in for the configuration designer's policy injection nodes: a policy's matching rule
// collection, the matching rule node base and the built-in rule nodes. The host is not rebuilt.
namespace Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design
{
    using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;

    /// <summary>
    /// The matching rules of one policy.
    /// </summary>
    public class MatchingRuleCollectionNode : ConfigurationNode
    {
        public MatchingRuleCollectionNode()
            : base("Matching Rules")
        { }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design.MatchingRules
{
    using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;

    /// <summary>
    /// A node built from one matching rule's data; saving takes the data back from it.
    /// </summary>
    public class MatchingRuleNode : ConfigurationNode
    {
        private readonly MatchingRuleData ruleData;

        public MatchingRuleNode(MatchingRuleData ruleData)
            : base(ruleData.Name)
        {
            this.ruleData = ruleData;
        }

        public virtual MatchingRuleData GetConfigurationData()
        {
            ruleData.Name = Name;
            return ruleData;
        }
    }

    public class NamespaceMatchingRuleNode : MatchingRuleNode
    {
        public NamespaceMatchingRuleNode()
            : this(new NamespaceMatchingRuleData("Namespace Matching Rule"))
        { }

        public NamespaceMatchingRuleNode(NamespaceMatchingRuleData ruleData)
            : base(ruleData)
        { }
    }

    /// <summary>
    /// The library's built-in rule nodes each hold their own rule's data class with its settings;
    /// here every one but the namespace node holds a plain MatchingRuleData that has only a name.
    /// </summary>
    public class AssemblyMatchingRuleNode : MatchingRuleNode
    {
        public AssemblyMatchingRuleNode()
            : base(new MatchingRuleData("Assembly Matching Rule"))
        { }
    }

    public class CustomAttributeMatchingRuleNode : MatchingRuleNode
    {
        public CustomAttributeMatchingRuleNode()
            : base(new MatchingRuleData("Custom Attribute Matching Rule"))
        { }
    }

    public class CustomMatchingRuleNode : MatchingRuleNode
    {
        public CustomMatchingRuleNode()
            : base(new MatchingRuleData("Custom Matching Rule"))
        { }
    }

    public class MemberNameMatchingRuleNode : MatchingRuleNode
    {
        public MemberNameMatchingRuleNode()
            : base(new MatchingRuleData("Member Name Matching Rule"))
        { }
    }

    public class MethodSignatureMatchingRuleNode : MatchingRuleNode
    {
        public MethodSignatureMatchingRuleNode()
            : base(new MatchingRuleData("Method Signature Matching Rule"))
        { }
    }

    public class ParameterTypeMatchingRuleNode : MatchingRuleNode
    {
        public ParameterTypeMatchingRuleNode()
            : base(new MatchingRuleData("Parameter Type Matching Rule"))
        { }
    }

    public class PropertyMatchingRuleNode : MatchingRuleNode
    {
        public PropertyMatchingRuleNode()
            : base(new MatchingRuleData("Property Matching Rule"))
        { }
    }

    public class ReturnTypeMatchingRuleNode : MatchingRuleNode
    {
        public ReturnTypeMatchingRuleNode()
            : base(new MatchingRuleData("Return Type Matching Rule"))
        { }
    }

    public class TagAttributeMatchingRuleNode : MatchingRuleNode
    {
        public TagAttributeMatchingRuleNode()
            : base(new MatchingRuleData("Tag Attribute Matching Rule"))
        { }
    }

    public class TypeMatchingRuleNode : MatchingRuleNode
    {
        public TypeMatchingRuleNode()
            : base(new MatchingRuleData("Type Matching Rule"))
        { }
    }
}
