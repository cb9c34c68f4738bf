// Stand-in: the maker's dialog host. Shows its content; OpenDialogCommand lays the dialog, built
// from DialogContentTemplate with the command's parameter, over it and over its siblings, and
// CloseDialogCommand (or a tap outside the dialog) takes it away. Show opens a message dialog (title,
// text, OK) in the host of the given Identifier attached last (the screen on top) and completes
// when it is closed.
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Media;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.Models;

namespace Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;

public class DialogHost : ContentControl
{
    public static readonly StyledProperty<IDataTemplate?> DialogContentTemplateProperty =
        AvaloniaProperty.Register<DialogHost, IDataTemplate?>(nameof(DialogContentTemplate));

    public static readonly StyledProperty<bool> IsOpenProperty =
        AvaloniaProperty.Register<DialogHost, bool>(nameof(IsOpen));

    public static readonly DirectProperty<DialogHost, ICommand> OpenDialogCommandProperty =
        AvaloniaProperty.RegisterDirect<DialogHost, ICommand>(nameof(OpenDialogCommand), d => d.OpenDialogCommand);

    public static readonly DirectProperty<DialogHost, ICommand> CloseDialogCommandProperty =
        AvaloniaProperty.RegisterDirect<DialogHost, ICommand>(nameof(CloseDialogCommand), d => d.CloseDialogCommand);

    private readonly ContentControl dialogo = new() { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };

    public DialogHost()
    {
        OpenDialogCommand = new Comando(parametro =>
        {
            dialogo.ContentTemplate = DialogContentTemplate;
            dialogo.Content = parametro ?? DataContext;
            IsOpen = true;
        });
        CloseDialogCommand = new Comando(_ => IsOpen = false);
        var fundo = new Border { Background = new SolidColorBrush(Colors.Black, 0.6), Child = dialogo, [!IsVisibleProperty] = this[!IsOpenProperty] };
        fundo.Tapped += (_, e) =>
        {
            if (e.Source == fundo)
                IsOpen = false;
        };
        Template = new FuncControlTemplate<DialogHost>((host, _) => new Panel
        {
            Children = { new ContentPresenter { [!ContentPresenter.ContentProperty] = host[!ContentProperty] }, fundo },
        });
    }

    protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
    {
        base.OnPropertyChanged(change);
        if (change.Property == IsOpenProperty)
        {
            ZIndex = IsOpen ? int.MaxValue : 0;
            if (!IsOpen)
                fechado?.TrySetResult();
        }
    }

    private static readonly List<DialogHost> Abertos = [];
    private TaskCompletionSource? fechado;

    /// <summary>The name Show finds this host by.</summary>
    public string? Identifier { get; set; }

    public static Task Show(DialogType dialogType, PopupConfigParams message, string dialogIdentifier, object? p4, object? p5)
    {
        var host = Abertos.Last(h => h.Identifier == dialogIdentifier);
        var ok = new Button { Content = "OK", Width = message.ButtonWidth, Height = message.ButtonHeight, FontSize = message.ButtonTextFontSize, HorizontalAlignment = HorizontalAlignment.Center };
        ok.Click += (_, _) => host.IsOpen = false;
        host.dialogo.ContentTemplate = null;
        host.dialogo.Content = new Border
        {
            Width = message.BorderWidth,
            Height = message.BorderHeight,
            CornerRadius = message.BorderCornerRadius,
            Background = dialogType == DialogType.Error ? Brushes.DarkRed : Brushes.Black,
            Padding = new Thickness(20),
            Child = new StackPanel
            {
                Spacing = 20,
                Children =
                {
                    new TextBlock { Text = message.TitleText, FontSize = message.TitleTextFontSize, Foreground = message.TitleTextForeground },
                    new TextBlock { Text = message.ContentText, FontSize = message.ContentTextFontSize, Foreground = message.ContentTextForeground, TextWrapping = TextWrapping.Wrap },
                    ok,
                },
            },
        };
        host.fechado = new TaskCompletionSource();
        host.IsOpen = true;
        return host.fechado.Task;
    }

    protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
    {
        base.OnAttachedToVisualTree(e);
        Abertos.Add(this);
    }

    protected override void OnDetachedFromVisualTree(VisualTreeAttachmentEventArgs e)
    {
        base.OnDetachedFromVisualTree(e);
        Abertos.Remove(this);
    }

    public IDataTemplate? DialogContentTemplate
    {
        get => GetValue(DialogContentTemplateProperty);
        set => SetValue(DialogContentTemplateProperty, value);
    }

    public bool IsOpen
    {
        get => GetValue(IsOpenProperty);
        set => SetValue(IsOpenProperty, value);
    }

    public ICommand OpenDialogCommand { get; }

    public ICommand CloseDialogCommand { get; }

    private sealed class Comando(Action<object?> executar) : ICommand
    {
        public event EventHandler? CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object? parameter) => true;

        public void Execute(object? parameter) => executar(parameter);
    }
}

public enum DialogType
{
    Info,
    Error,
}
