/*
 * Expands composite matching rules into nested designer nodes. For each composite directly in a
 * rule collection, each child rule's data becomes a node, that node is attached under the
 * composite, and it is expanded in turn when it is itself a composite.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design.MatchingRules;

namespace CalraNor.PolicyInjection.Design
{
    internal class PolicyInjectionNodeBuilder : NodeBuilder
    {
        public PolicyInjectionNodeBuilder(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {}

        public void BuildAdditionalMatchingRuleNodes(MatchingRuleCollectionNode matchingRuleNodes)
        {
            // Only direct children of the collection are checked here; deeper composites are
            // reached through BuildComposite's recursion.
            foreach (MatchingRuleNode matchingRuleNode in matchingRuleNodes.Nodes)
            {
                ICompositeMatchingRuleNode compositeRule = matchingRuleNode as ICompositeMatchingRuleNode;

                if (compositeRule != null)
                {
                    BuildComposite(compositeRule);
                }
            }
        }

        private void BuildComposite(ICompositeMatchingRuleNode compositeRule)
        {
            foreach (MatchingRuleData ruleData in compositeRule.ChildRules)
            {
                // The node type is looked up from the data's runtime type, so composite and
                // ordinary rules both resolve through the registered node maps.
                ConfigurationNode node = base.NodeCreationService.CreateNodeByDataType(ruleData.GetType(), ruleData);
                ((ConfigurationNode)compositeRule).AddNode(node);

                ICompositeMatchingRuleNode compositeNode = node as ICompositeMatchingRuleNode;
                if (compositeNode != null)
                {
                    BuildComposite(compositeNode);
                }
            }
        }
    }
}
