using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration;

namespace CalraNor.PolicyInjection.Design
{
    /// <summary>
    /// Configuration data of a composite rule that matches when all of its child rules match.
    /// </summary>
    public class AndMatchingRuleData : MatchingRuleData
    {
        private readonly List<MatchingRuleData> matchingRules = new List<MatchingRuleData>();

        public AndMatchingRuleData(string name)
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
