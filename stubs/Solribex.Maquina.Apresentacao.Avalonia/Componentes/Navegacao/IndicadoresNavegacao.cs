// Stand-in: the shell's indicator strip: four names, each over its value.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Media;

namespace Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;

public class IndicadoresNavegacao : UserControl
{
    public static readonly StyledProperty<string?> Nome1Property = Registrar(nameof(Nome1));
    public static readonly StyledProperty<string?> Nome2Property = Registrar(nameof(Nome2));
    public static readonly StyledProperty<string?> Nome3Property = Registrar(nameof(Nome3));
    public static readonly StyledProperty<string?> Nome4Property = Registrar(nameof(Nome4));
    public static readonly StyledProperty<string?> Valor1Property = Registrar(nameof(Valor1));
    public static readonly StyledProperty<string?> Valor2Property = Registrar(nameof(Valor2));
    public static readonly StyledProperty<string?> Valor3Property = Registrar(nameof(Valor3));
    public static readonly StyledProperty<string?> Valor4Property = Registrar(nameof(Valor4));

    private static StyledProperty<string?> Registrar(string nome) =>
        AvaloniaProperty.Register<IndicadoresNavegacao, string?>(nome);

    public IndicadoresNavegacao()
    {
        var linha = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 40 };
        foreach (var (nome, valor) in new[] { (Nome1Property, Valor1Property), (Nome2Property, Valor2Property), (Nome3Property, Valor3Property), (Nome4Property, Valor4Property) })
        {
            linha.Children.Add(new StackPanel
            {
                Children =
                {
                    new TextBlock { FontSize = 16, Foreground = Brushes.Gray, [!TextBlock.TextProperty] = this[!nome] },
                    new TextBlock { FontSize = 24, Foreground = Brushes.White, [!TextBlock.TextProperty] = this[!valor] },
                },
            });
        }
        Content = linha;
    }

    public string? Nome1 { get => GetValue(Nome1Property); set => SetValue(Nome1Property, value); }
    public string? Nome2 { get => GetValue(Nome2Property); set => SetValue(Nome2Property, value); }
    public string? Nome3 { get => GetValue(Nome3Property); set => SetValue(Nome3Property, value); }
    public string? Nome4 { get => GetValue(Nome4Property); set => SetValue(Nome4Property, value); }
    public string? Valor1 { get => GetValue(Valor1Property); set => SetValue(Valor1Property, value); }
    public string? Valor2 { get => GetValue(Valor2Property); set => SetValue(Valor2Property, value); }
    public string? Valor3 { get => GetValue(Valor3Property); set => SetValue(Valor3Property, value); }
    public string? Valor4 { get => GetValue(Valor4Property); set => SetValue(Valor4Property, value); }
}
