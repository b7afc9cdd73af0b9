/*
 * Holds a tax's identifier, name, percentage and active flag, plus the day count, percentage and
 * flags of its rule.
 */
namespace StandalonePOS
{
    public class Tax
    {
        public int TaxID { get; set; }
        public string Name { get; set; }
        public double Percentage { get; set; }
        public bool IsActive { get; set; }
        public int RuleDays { get; set; }
        public double RulePercentage { get; set; }
        public bool RuleActive { get; set; }
        public bool RuleInclPackages { get; set; }
    }
}
