/*
 * Registers node maps that link each composite rule's data type to its designer node type and
 * display name. The node creation service uses these maps to build those nodes from loaded data.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design.MatchingRules;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration;
using CalraNor.PolicyInjection.Design.Properties;

namespace CalraNor.PolicyInjection.Design
{
    internal class PolicyInjectionNodeMapRegistrar : NodeMapRegistrar
    {
        public PolicyInjectionNodeMapRegistrar(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {}

        public override void Register()
        {
            // PolicyInjectionNodeBuilder's CreateNodeByDataType call depends on these three
            // entries to find the node type for each composite's data.
            base.AddMultipleNodeMap(Resources.NotMatchingRuleName, typeof(NotMatchingRuleNode), typeof(NotMatchingRuleData));
            base.AddMultipleNodeMap(Resources.AndMatchingRuleName, typeof(AndMatchingRuleNode), typeof(AndMatchingRuleData));
            base.AddMultipleNodeMap(Resources.OrMatchingRuleName, typeof(OrMatchingRuleNode), typeof(OrMatchingRuleData));
        }
    }
}
