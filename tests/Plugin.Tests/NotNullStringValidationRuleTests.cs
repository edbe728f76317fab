/*
 * Checks the rule's order of checks: a non-string value is refused first, a whitespace-only string
 * is refused as empty, and ordinary text passes.
 */
using Plugin.AlroTra.App.Wpf.ValidationRules;
using Xunit;

namespace Plugin.Tests
{
    public sealed class NotNullStringValidationRuleTests
    {
        [Fact]
        public void RefusesNullThenBlankStringsAndAcceptsText()
        {
            var rule = new NotNullStringValidationRule();

            // Null counts as not a string, so it fails before any emptiness check.
            var notString = rule.Validate(null);
            var blank = rule.Validate(" ");

            Assert.Equal((false, "Value must be a string"), (notString.IsValid, notString.Text));
            Assert.Equal((false, "Value cannot be empty"), (blank.IsValid, blank.Text));
            Assert.True(rule.Validate("server").IsValid);
        }
    }
}
