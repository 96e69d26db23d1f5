// Stand-in for the NuGet package Prism.Core (not served here): BindableBase and ViewModelLocationProvider,
// with only the members the program calls.
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Prism.Mvvm;

public abstract class BindableBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string? propertyName = null)
        => SetProperty(ref storage, value, null, propertyName);

    protected virtual bool SetProperty<T>(ref T storage, T value, Action? onChanged, [CallerMemberName] string? propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(storage, value))
            return false;

        storage = value;
        onChanged?.Invoke();
        RaisePropertyChanged(propertyName);
        return true;
    }

    protected void RaisePropertyChanged([CallerMemberName] string? propertyName = null)
        => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
}

/// <summary>Creates the view models that views ask for, through the factory the program sets.</summary>
public static class ViewModelLocationProvider
{
    private static Func<Type, object> _defaultViewModelFactory = Activator.CreateInstance!;

    public static void SetDefaultViewModelFactory(Func<Type, object> viewModelFactory) => _defaultViewModelFactory = viewModelFactory;

    public static object CreateViewModel(Type viewModelType) => _defaultViewModelFactory(viewModelType);
}
