/*
 * Checks a bound value: anything that is not a string, or is a null, empty or whitespace-only
 * string, gives an invalid state with a message, otherwise Valid.
 */
using System.Windows.Controls;
using ReactiveUI.Validation.States;

namespace Plugin.AlroTra.App.Wpf.ValidationRules;

internal sealed class NotNullStringValidationRule
{
    public IValidationState Validate(object value)
    {
        if (value is not string input)
            return new ValidationState(false, "Value must be a string");

        if (string.IsNullOrWhiteSpace(input))
            return new ValidationState(false, "Value cannot be empty");

        return ValidationState.Valid;
    }
}
