using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration;

namespace CalraNor.PolicyInjection.Design
{
    /// <summary>
    /// Implemented by composite rule nodes so callers can read child rule data without knowing the
    /// concrete node type.
    /// </summary>
    interface ICompositeMatchingRuleNode
    {
        /// <summary>
        /// gets the children rules of this ICompositeMatchingRuleNode.
        /// </summary>
        IEnumerable<MatchingRuleData> ChildRules { get; }
    }

}
