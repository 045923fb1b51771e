using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration;

namespace CalraNor.PolicyInjection.Design
{
    /// <summary>
    /// Configuration data of a composite rule that matches when any of its child rules matches.
    /// </summary>
    public class OrMatchingRuleData : MatchingRuleData
    {
        private readonly List<MatchingRuleData> matchingRules = new List<MatchingRuleData>();

        public OrMatchingRuleData(string name)
            : base(name)
        { }

        /// <summary>
        /// The child rules' data, in order.
        /// </summary>
        public IList<MatchingRuleData> MatchingRules
        {
            get { return matchingRules; }
        }
    }
}
