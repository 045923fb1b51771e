/*
 * Represents an Or composite matching rule in the designer tree. It keeps the data it was built
 * from so PolicyInjectionNodeBuilder can read the child rules through ChildRules, and on save it
 * builds new data from its current child nodes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design.MatchingRules;
using CalraNor.PolicyInjection.Design.Properties;

namespace CalraNor.PolicyInjection.Design
{
    public class OrMatchingRuleNode : MatchingRuleNode, ICompositeMatchingRuleNode
    {
        private OrMatchingRuleData ruleData;

        public OrMatchingRuleNode()
            : this(new OrMatchingRuleData(Resources.OrMatchingRuleName))
        { }
        
        public OrMatchingRuleNode(OrMatchingRuleData ruleData)
            : base(ruleData)
        {
            this.ruleData = ruleData;
        }

        public override MatchingRuleData GetConfigurationData()
        {
            // The saved data takes the node's current Name and one entry per child node in child
            // order; with no children the list stays empty.
            OrMatchingRuleData matchingRuleData = new OrMatchingRuleData(this.Name);

            foreach (MatchingRuleNode childNode in this.Nodes)
            {
                matchingRuleData.MatchingRules.Add(childNode.GetConfigurationData());
            }

            return matchingRuleData;
        }

        [Browsable(false)]
        public IEnumerable<MatchingRuleData> ChildRules
        {
            // Returns the rules held by the data given at construction, not any later edits to the
            // child nodes.
            get { return ruleData.MatchingRules; }
        }
    }
}
