/*
 * Tests the policy-injection design plug-in by standing in for the configuration designer host.
 * The constructor places a node-creation service and a command service in a container and then
 * registers the manager, which must find both services there. Tests create nodes from
 * matching-rule data through the creation service and run commands by their display text. They
 * then compare node trees, or the data that nodes save, as "Name(child,child)" strings. Helpers
 * build nested And/Or/Not rule data, whose child lists are the only place children are held.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using CalraNor.PolicyInjection.Design;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design.Validation;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design.MatchingRules;
using Xunit;

namespace CalraNor.PolicyInjection.Design.Tests
{
    /// <summary>
    /// Each test plays the designer host: its services, the plug-in registered into them.
    /// </summary>
    public class PolicyInjectionDesignTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with empty services and
        /// a freshly registered manager.
        /// </summary>
        private readonly ServiceContainer services = new ServiceContainer();
        private readonly NodeCreationService nodeCreation = new NodeCreationService();
        private readonly UICommandService commands = new UICommandService();
        private readonly PolicyInjectionDesignManager manager = new PolicyInjectionDesignManager();

        public PolicyInjectionDesignTests()
        {
            // Both services have to be in the container before Register runs, because Register
            // adds its mappings and commands to them.
            services.AddService(typeof(NodeCreationService), nodeCreation);
            services.AddService(typeof(UICommandService), commands);
            manager.Register(services);
        }

        private ConfigurationNode Create(MatchingRuleData data)
        {
            // The node type is chosen from the data's runtime type, using the mappings Register
            // added.
            return nodeCreation.CreateNodeByDataType(data.GetType(), data);
        }

        private string[] Offered(ConfigurationNode node)
        {
            // Commands are compared by their Text, so each expected array lists display names in
            // the order the service returns them.
            return commands.FindCommands(node).Select(command => command.Text).ToArray();
        }

        private void Run(ConfigurationNode node, string text)
        {
            // Single fails unless exactly one command on the node has that text.
            commands.FindCommands(node).Single(command => command.Text == text).Execute(node);
        }

        private static string Tree(ConfigurationNode node)
        {
            // Renders a node and its descendants depth first; for example, an And node holding
            // Or(N1) gives "A(O(N1))".
            return node.Name + (node.Nodes.Count == 0 ? "" : "(" + string.Join(",", node.Nodes.Select(Tree)) + ")");
        }

        private static IList<MatchingRuleData> Rules(MatchingRuleData data)
        {
            // Yields the child list of an And, Or or Not rule, and null for any leaf rule.
            return (data as AndMatchingRuleData)?.MatchingRules
                ?? (data as OrMatchingRuleData)?.MatchingRules ?? (data as NotMatchingRuleData)?.MatchingRules;
        }

        private static string Tree(MatchingRuleData data)
        {
            IList<MatchingRuleData> rules = Rules(data);
            // Leaves, and composites without children, print as just their name.
            return data.Name + (rules == null || rules.Count == 0 ? "" : "(" + string.Join(",", rules.Select(Tree)) + ")");
        }

        private static MatchingRuleData With(MatchingRuleData data, params MatchingRuleData[] children)
        {
            // Works only on composite data, since a leaf has no list to add to.
            foreach (MatchingRuleData child in children)
                Rules(data).Add(child);
            return data;
        }

        [Fact]
        public void RegisterMapsEachCompositeAndOffersItsAddCommandsInARuleCollection()
        {
            Assert.IsType<AndMatchingRuleNode>(Create(new AndMatchingRuleData("A")));
            Assert.IsType<OrMatchingRuleNode>(Create(new OrMatchingRuleData("O")));
            Assert.Equal("NotMatchingRuleNode", Create(new NotMatchingRuleData("N")).GetType().Name);
            // A rule collection must offer the three composite add commands, in this order.
            Assert.Equal(new[] { "Or...", "Not...", "And..." }, Offered(new MatchingRuleCollectionNode()));
            Assert.Equal("Delete", Offered(Create(new NotMatchingRuleData("N")))[0]);
        }

        [Fact]
        public void OpenBuildsTheNestedRulesOfEveryPolicy()
        {
            ConfigurationApplicationNode root = new ConfigurationApplicationNode("App");
            MatchingRuleCollectionNode first = new MatchingRuleCollectionNode();
            MatchingRuleCollectionNode second = new MatchingRuleCollectionNode();
            root.AddNode(first);
            root.AddNode(new ConfigurationNode("Policy"));
            root.Nodes[1].AddNode(second);
            // "Empty" is an Or with no children, to check that Open copes with a composite that
            // has nothing to expand.
            first.AddNode(Create(With(new AndMatchingRuleData("A"), With(new OrMatchingRuleData("O"), new NamespaceMatchingRuleData("N1")), new OrMatchingRuleData("Empty"))));
            second.AddNode(Create(With(new NotMatchingRuleData("Not"), With(new AndMatchingRuleData("B"), With(new NotMatchingRuleData("Deep"), new NamespaceMatchingRuleData("N2"))))));

            // Open has to walk every rule collection, including one under a nested policy node,
            // and expand the composite data into child nodes.
            manager.Open(services, root, null);

            Assert.Equal("Matching Rules(A(O(N1),Empty))", Tree(first));
            Assert.Equal("Matching Rules(Not(B(Deep(N2))))", Tree(second));
            // The deepest leaf, N2 under Not, B and Deep, has become a real namespace rule node in
            // the hierarchy.
            Assert.IsType<NamespaceMatchingRuleNode>(root.Hierarchy.FindNodesByType(root, typeof(NamespaceMatchingRuleNode)).Last());
        }

        [Fact]
        public void AndAndOrTakeAnyNumberOfChildrenWhileNotTakesOne()
        {
            ConfigurationNode and = Create(new AndMatchingRuleData("A"));
            Run(and, "Type...");
            Run(and, "Type...");
            Run(and, "Or...");
            Assert.Equal("A(Type Matching Rule,Type Matching Rule,Or Matching Rule)", Tree(and));
            // The new Or child is itself a composite, so it offers the full set of 15 commands.
            Assert.Equal(15, Offered(and.Nodes[2]).Length);

            ConfigurationNode not = Create(new NotMatchingRuleData("N"));
            Assert.Contains("Namespace...", Offered(not));
            Run(not, "Namespace...");
            // Once Not holds one child, every add command goes away and only Delete remains.
            Assert.Equal(new[] { "Delete" }, Offered(not));
            Assert.Equal("N(Namespace Matching Rule)", Tree(not));
        }

        [Fact]
        public void SavingRebuildsEachCompositeFromItsCurrentChildNodes()
        {
            MatchingRuleCollectionNode rules = new MatchingRuleCollectionNode();
            ConfigurationApplicationNode root = new ConfigurationApplicationNode("App");
            root.AddNode(rules);
            rules.AddNode(Create(With(new OrMatchingRuleData("O"), new NotMatchingRuleData("Not"), new AndMatchingRuleData("Gone"), new NamespaceMatchingRuleData("N"))));
            manager.Open(services, root, null);
            MatchingRuleNode or = (MatchingRuleNode)rules.Nodes[0];

            // Index 0 is the Not, which gets an And child; index 1 is "Gone", which is then
            // deleted.
            Run(or.Nodes[0], "And...");
            Run(or.Nodes[1], "Delete");
            or.Name = "Renamed";

            // Saved data takes the current node name and children, not the data that was loaded.
            Assert.Equal("Renamed(Not(And Matching Rule),N)", Tree(or.GetConfigurationData()));
        }

        [Fact]
        public void NotIsValidWithExactlyOneChildAndSavesOnlyItsFirst()
        {
            MatchingRuleNode not = (MatchingRuleNode)Create(new NotMatchingRuleData("N"));
            // Validation runs with zero, one and two children, and a node is added after each
            // pass.
            for (int children = 0; children <= 2; children++)
            {
                List<ValidationError> errors = new List<ValidationError>();
                not.Validate(errors);
                Assert.Equal(children == 1 ? 0 : 1, errors.Count);
                Assert.All(errors, error => Assert.Same(not, error.InvalidItem));
                Assert.All(errors, error => Assert.Equal("A Not matching rule requires exactly one child element.", error.Message));
                not.AddNode(new TypeMatchingRuleNode());
            }
            // With two children, only the first is saved.
            Assert.Equal("N(Type Matching Rule)", Tree(not.GetConfigurationData()));
        }
    }
}
