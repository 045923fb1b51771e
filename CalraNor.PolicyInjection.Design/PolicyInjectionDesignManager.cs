/*
 * Hooks the composite matching rules into the configuration designer. Registration adds their node
 * maps and menu commands. Opening a section first expands every composite rule into child nodes
 * and then runs the base open.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design;

namespace CalraNor.PolicyInjection.Design
{
    public class PolicyInjectionDesignManager : ConfigurationDesignManager
    {
        public override void Register(IServiceProvider serviceProvider)
        {
            (new PolicyInjectionNodeMapRegistrar(serviceProvider)).Register();
            (new PolicyInjectionCommandRegistrar(serviceProvider)).Register();
        }
        
        protected override void OpenCore(IServiceProvider serviceProvider, ConfigurationApplicationNode rootNode, System.Configuration.ConfigurationSection section)
        {
            // Each composite node carries its child rules only as data, so every rule collection
            // in the tree is handed to a new builder to create them.
            foreach (MatchingRuleCollectionNode node in rootNode.Hierarchy.FindNodesByType(rootNode, typeof(MatchingRuleCollectionNode)))
            {
                new PolicyInjectionNodeBuilder(serviceProvider).BuildAdditionalMatchingRuleNodes(node);
            }

            base.OpenCore(serviceProvider, rootNode, section);
        }
    }
}
