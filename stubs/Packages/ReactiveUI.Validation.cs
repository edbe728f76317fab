// Stand-in for the ReactiveUI.Validation package, which no registry here serves: a rule is an
// observable of states, and a context is valid while the latest state of every rule is.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using ReactiveUI.Validation.Abstractions;
using ReactiveUI.Validation.Contexts;
using ReactiveUI.Validation.States;

namespace ReactiveUI.Validation.Abstractions
{
    public interface IValidatableViewModel
    {
        ValidationContext ValidationContext { get; }
    }
}

namespace ReactiveUI.Validation.Contexts
{
    /// <summary>
    /// Only an aggregate Valid stream; the package's ValidationContext also offers IsValid, Text
    /// and its list of validations, none of which exist here.
    /// </summary>
    public sealed class ValidationContext
    {
        private readonly List<IObservable<IValidationState>> _rules = new();

        public IObservable<bool> Valid => _rules.CombineLatest(states => states.All(state => state.IsValid));

        public void Add(IObservable<IValidationState> rule) => _rules.Add(rule);
    }
}

namespace ReactiveUI.Validation.States
{
    public interface IValidationState
    {
        bool IsValid { get; }
        string Text { get; }
    }

    public sealed class ValidationState : IValidationState
    {
        public static readonly IValidationState Valid = new ValidationState(true, string.Empty);

        public ValidationState(bool isValid, string text)
        {
            IsValid = isValid;
            Text = text;
        }

        public bool IsValid { get; }
        public string Text { get; }
    }
}

namespace ReactiveUI.Validation.Extensions
{
    public static class ValidatableViewModelExtensions
    {
        public static void ValidationRule(this IValidatableViewModel viewModel, IObservable<IValidationState> states) =>
            viewModel.ValidationContext.Add(states);

        public static IObservable<bool> IsValid(this IValidatableViewModel viewModel) =>
            viewModel.ValidationContext.Valid;
    }
}
