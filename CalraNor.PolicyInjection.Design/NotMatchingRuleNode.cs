/*
 * Represents a Not composite matching rule in the designer tree. It keeps the data it was built
 * from so the node builder can read its child rules, it turns its child node back into data on
 * save, and validation requires exactly one child.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design.MatchingRules;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design.Validation;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration;
using System.ComponentModel;
using CalraNor.PolicyInjection.Design.Properties;

namespace CalraNor.PolicyInjection.Design
{
    class NotMatchingRuleNode : MatchingRuleNode, ICompositeMatchingRuleNode
    {
        NotMatchingRuleData ruleData;

        public NotMatchingRuleNode()
            : this(new NotMatchingRuleData(Resources.NotMatchingRuleName))
        { }

        public NotMatchingRuleNode(NotMatchingRuleData ruleData)
            : base(ruleData)
        {
            this.ruleData = ruleData;
        }

        public override void Validate(IList<ValidationError> errors)
        {
            // No children at all, or two or more, both add this error; the base validation still
            // runs afterwards.
            if (this.Nodes.Count != 1)
            {
                errors.Add(new ValidationError(this, string.Empty, Resources.NotMatchingRuleShouldContainExactlyOneChildNode));
            }

            base.Validate(errors);
        }

        public override MatchingRuleData GetConfigurationData()
        {

            NotMatchingRuleData matchingRuleData = new NotMatchingRuleData(this.Name);

            foreach (MatchingRuleNode childNode in this.Nodes)
            {
                matchingRuleData.MatchingRules.Add(childNode.GetConfigurationData());
                // Only the first child node is written out. With no children the saved rule has an
                // empty list, a case that Validate reports.
                break;
            }

            return matchingRuleData;
        }

        [Browsable(false)]
        public IEnumerable<MatchingRuleData> ChildRules
        {
            // Returns the rules held by the data given at construction, which the node builder
            // reads when a file is opened.
            get { return ruleData.MatchingRules; }
        }
    }
}
