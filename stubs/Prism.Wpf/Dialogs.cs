// Stand-in for the NuGet package Prism.Wpf (not served here): the dialog service. A dialog is a view and its
// view model registered under a name; ShowDialog shows the view in a modal window, with only the members called.
using System.Collections;
using System.Windows;
using Prism.Mvvm;

namespace Prism.Services.Dialogs;

public enum ButtonResult
{
    None,
    OK,
    Cancel
}

public interface IDialogResult
{
    ButtonResult Result { get; }
}

public class DialogResult : IDialogResult
{
    public DialogResult(ButtonResult result = ButtonResult.None) => Result = result;

    public ButtonResult Result { get; }
}

public interface IDialogParameters
{
    T GetValue<T>(string key);
}

public class DialogParameters : IDialogParameters, IEnumerable<KeyValuePair<string, object>>
{
    private readonly Dictionary<string, object> _parameters = new();

    public void Add(string key, object value) => _parameters.Add(key, value);

    public T GetValue<T>(string key) => _parameters.TryGetValue(key, out var value) ? (T)value : default!;

    public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _parameters.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public interface IDialogAware
{
    string Title { get; }

    event Action<IDialogResult> RequestClose;

    bool CanCloseDialog();

    void OnDialogClosed();

    void OnDialogOpened(IDialogParameters parameters);
}

public interface IDialogService
{
    void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback);
}

public class DialogService : IDialogService
{
    private readonly Dictionary<string, (Type View, Type ViewModel)> _dialogs = new();

    /// <summary>
    /// This stub registers dialogs on the service itself, unlike Prism, where dialogs are
    /// registered on the container registry.
    /// </summary>
    public DialogService RegisterDialog<TView, TViewModel>(string name) where TView : FrameworkElement, new()
    {
        _dialogs[name] = (typeof(TView), typeof(TViewModel));
        return this;
    }

    public void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback)
    {
        var (viewType, viewModelType) = _dialogs[name];
        var view = (FrameworkElement)Activator.CreateInstance(viewType)!;
        var viewModel = (IDialogAware)ViewModelLocationProvider.CreateViewModel(viewModelType);
        view.DataContext = viewModel;

        IDialogResult result = new DialogResult();
        // This stub gives the window no owner, unlike Prism, which makes the active window its
        // owner.
        var window = new Window
        {
            Content = view,
            Title = viewModel.Title,
            SizeToContent = SizeToContent.WidthAndHeight,
            WindowStyle = WindowStyle.None,
            WindowStartupLocation = WindowStartupLocation.CenterScreen
        };
        viewModel.RequestClose += dialogResult =>
        {
            result = dialogResult;
            window.Close();
        };
        window.Closing += (_, e) => e.Cancel = !viewModel.CanCloseDialog();

        viewModel.OnDialogOpened(parameters);
        window.ShowDialog();
        viewModel.OnDialogClosed();
        callback(result);
    }
}
