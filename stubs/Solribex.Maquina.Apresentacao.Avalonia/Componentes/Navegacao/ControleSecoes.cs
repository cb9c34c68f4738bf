// Stand-in: the shell's section bar: one button a section, green when on; pressing one runs the
// command with the section's index.
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Media;

namespace Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;

public class ControleSecoes : UserControl
{
    public static readonly StyledProperty<IEnumerable<bool>?> SecoesProperty =
        AvaloniaProperty.Register<ControleSecoes, IEnumerable<bool>?>(nameof(Secoes));

    public static readonly StyledProperty<ICommand?> CommandProperty =
        AvaloniaProperty.Register<ControleSecoes, ICommand?>(nameof(Command));

    public static readonly StyledProperty<int> QuantidadeVisivelProperty =
        AvaloniaProperty.Register<ControleSecoes, int>(nameof(QuantidadeVisivel), int.MaxValue);

    public static readonly StyledProperty<bool> CalcularEnableProperty =
        AvaloniaProperty.Register<ControleSecoes, bool>(nameof(CalcularEnable));

    public IEnumerable<bool>? Secoes { get => GetValue(SecoesProperty); set => SetValue(SecoesProperty, value); }

    public ICommand? Command { get => GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

    public int QuantidadeVisivel { get => GetValue(QuantidadeVisivelProperty); set => SetValue(QuantidadeVisivelProperty, value); }

    public bool CalcularEnable { get => GetValue(CalcularEnableProperty); set => SetValue(CalcularEnableProperty, value); }

    protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
    {
        base.OnPropertyChanged(change);
        if (change.Property == SecoesProperty || change.Property == CommandProperty || change.Property == QuantidadeVisivelProperty)
        {
            var barra = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };
            barra.Children.AddRange((Secoes ?? []).Take(QuantidadeVisivel).Select((ligada, i) => new Button
            {
                Content = $"S{i + 1}",
                Width = 60,
                Height = 40,
                Background = ligada ? Brushes.ForestGreen : Brushes.DimGray,
                Command = Command,
                CommandParameter = i,
            }));
            Content = barra;
        }
    }
}
