/*
 * Represents an And composite matching rule in the designer tree. It keeps the data it was built
 * from so that PolicyInjectionNodeBuilder can read the child rules through ChildRules, and on save
 * it builds new data from its current child nodes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design.MatchingRules;
using CalraNor.PolicyInjection.Design.Properties;

namespace CalraNor.PolicyInjection.Design
{
    public class AndMatchingRuleNode : MatchingRuleNode, ICompositeMatchingRuleNode
    {
        private AndMatchingRuleData ruleData;

        public AndMatchingRuleNode()
            : this(new AndMatchingRuleData(Resources.AndMatchingRuleName))
        { }

        public AndMatchingRuleNode(AndMatchingRuleData ruleData)
            : base(ruleData)
        {
            this.ruleData = ruleData;
        }

        public override MatchingRuleData GetConfigurationData()
        {
            // The saved data takes the node's current Name and one entry per child node in child
            // order; with no children the list stays empty.
            AndMatchingRuleData matchingRuleData = new AndMatchingRuleData(this.Name);

            foreach (MatchingRuleNode childNode in this.Nodes)
            {
                matchingRuleData.MatchingRules.Add(childNode.GetConfigurationData());
            }

            return matchingRuleData;
        }

        [Browsable(false)]
        public IEnumerable<MatchingRuleData> ChildRules
        {
            // Returns the rules held by the data given at construction, not the current child
            // nodes.
            get { return ruleData.MatchingRules; }
        }
    }
}
