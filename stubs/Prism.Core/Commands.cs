// Stand-in for the NuGet package Prism.Core (not served here): DelegateCommand and DelegateCommand<T>.
using System.Windows.Input;

namespace Prism.Commands;

public class DelegateCommand : DelegateCommand<object?>
{
    public DelegateCommand(Action execute, Func<bool>? canExecute = null)
        : base(_ => execute(), canExecute is null ? null : _ => canExecute())
    {
    }
}

public class DelegateCommand<T> : ICommand
{
    private readonly Action<T> _execute;
    private readonly Func<T, bool>? _canExecute;

    public DelegateCommand(Action<T> execute, Func<T, bool>? canExecute = null)
    {
        _execute = execute;
        _canExecute = canExecute;
    }

    /// <summary>
    /// Nothing in this stub ever raises this event, unlike Prism, whose RaiseCanExecuteChanged
    /// raises it.
    /// </summary>
    public event EventHandler? CanExecuteChanged;

    public bool CanExecute(object? parameter) => _canExecute?.Invoke((T)parameter!) ?? true;

    public void Execute(object? parameter) => _execute((T)parameter!);
}
