// Stand-in for the outside library's matching rule configuration data.
namespace Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration
{
    /// <summary>
    /// The configuration data of one matching rule of a policy.
    /// </summary>
    public class MatchingRuleData
    {
        public MatchingRuleData(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// A built-in rule that matches the classes of a namespace.
    /// </summary>
    public class NamespaceMatchingRuleData : MatchingRuleData
    {
        public NamespaceMatchingRuleData(string name)
            : base(name)
        { }
    }
}
