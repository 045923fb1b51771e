/*
 * Drives the plug-in as a designer host would. A service container carries the node creation and
 * command services into the manager's Register, and a hand-built node tree goes to Open. The rest
 * of Main then lists and runs commands on the opened nodes. It takes andNode's first and second
 * children as the Or and Not nodes, the order in which their data was added. PrintTree and
 * PrintData both recurse depth-first, adding two spaces of indent per level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design.Validation;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration.Design.MatchingRules;

namespace CalraNor.PolicyInjection.Design.Example
{
    /// <summary>
    /// Plays the designer host: registers the plug-in, opens a policy whose rules nest composites,
    /// edits them through the registered commands, saves the top composite and validates the tree.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // The host's services, which the plug-in's registrars fill.
            ServiceContainer services = new ServiceContainer();
            NodeCreationService nodeCreation = new NodeCreationService();
            UICommandService commands = new UICommandService();
            // Each service is keyed by its own class, so a lookup by that type gets these same
            // instances, which Main also keeps to call directly.
            services.AddService(typeof(NodeCreationService), nodeCreation);
            services.AddService(typeof(UICommandService), commands);
            PolicyInjectionDesignManager manager = new PolicyInjectionDesignManager();
            // Registration comes only after both services are in the container.
            manager.Register(services);

            // The loaded policy: And(Or(), Not(a namespace rule)).
            AndMatchingRuleData andData = new AndMatchingRuleData("Service calls");
            // The Not rule gets exactly one child, the namespace rule, while the Or rule below is
            // added with no children at all.
            NotMatchingRuleData notData = new NotMatchingRuleData("Not in tests");
            notData.MatchingRules.Add(new NamespaceMatchingRuleData("Tests namespace"));
            andData.MatchingRules.Add(new OrMatchingRuleData("Either"));
            andData.MatchingRules.Add(notData);

            // The host builds the tree down to the top-level rules, then opens it with the plug-in.
            ConfigurationApplicationNode root = new ConfigurationApplicationNode("Application");
            ConfigurationNode policy = new ConfigurationNode("Policy");
            MatchingRuleCollectionNode rules = new MatchingRuleCollectionNode();
            root.AddNode(policy);
            policy.AddNode(rules);
            // The And node is built from its data through the creation service, looked up by the
            // data's type; the cast assumes the result is a MatchingRuleNode.
            MatchingRuleNode andNode = (MatchingRuleNode)nodeCreation.CreateNodeByDataType(typeof(AndMatchingRuleData), andData);
            rules.AddNode(andNode);
            manager.Open(services, root, null);
            PrintTree(root, "");

            ConfigurationNode orNode = andNode.Nodes[0];
            ConfigurationNode notNode = andNode.Nodes[1];
            PrintCommands(commands, orNode);
            Run(commands, orNode, "Not...");
            // orNode.Nodes[0] is read only after the run above, relying on that command having
            // given the empty Or node a child.
            PrintCommands(commands, orNode.Nodes[0]);
            PrintCommands(commands, notNode);
            Run(commands, andNode, "Type...");

            Console.WriteLine("Saved data of {0}:", andNode.Name);
            // The saved data is printed recursively, so nested rules show under their composite,
            // e.g. And at two spaces, Or and Not at four.
            PrintData(andNode.GetConfigurationData(), "  ");

            List<ValidationError> errors = new List<ValidationError>();
            // Validate appends its findings to the list; an empty list prints nothing.
            root.Validate(errors);
            foreach (ValidationError error in errors)
                Console.WriteLine("Validation error on {0}: {1}", error.InvalidItem.Name, error.Message);
        }

        static void PrintTree(ConfigurationNode node, string indent)
        {
            Console.WriteLine("{0}{1} ({2})", indent, node.Name, node.GetType().Name);
            foreach (ConfigurationNode child in node.Nodes)
                PrintTree(child, indent + "  ");
        }

        static void PrintCommands(UICommandService commands, ConfigurationNode node)
        {
            // A node with no commands prints nothing after the colon.
            Console.WriteLine("Commands on {0}: {1}", node.Name, string.Join(", ", commands.FindCommands(node).Select(command => command.Text)));
        }

        static void Run(UICommandService commands, ConfigurationNode node, string text)
        {
            Console.WriteLine("Run {0} on {1}", text, node.Name);
            // First throws when no command's Text equals the given text exactly, so the text must
            // match the menu caption character for character.
            commands.FindCommands(node).First(command => command.Text == text).Execute(node);
        }

        static void PrintData(MatchingRuleData data, string indent)
        {
            Console.WriteLine("{0}{1} ({2})", indent, data.Name, data.GetType().Name);
            // Only the three composite kinds have children; any other rule yields null here.
            IList<MatchingRuleData> children = (data as AndMatchingRuleData)?.MatchingRules
                ?? (data as OrMatchingRuleData)?.MatchingRules ?? (data as NotMatchingRuleData)?.MatchingRules;
            // A null list is replaced by an empty array, so a leaf rule prints only its own line.
            foreach (MatchingRuleData child in children ?? new MatchingRuleData[0])
                PrintData(child, indent + "  ");
        }
    }
}
