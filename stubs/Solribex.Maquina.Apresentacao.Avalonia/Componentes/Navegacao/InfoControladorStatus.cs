// Stand-in: the shell's controller status panel; expanded, it shows the status it is given.
using Avalonia;

namespace Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;

public class InfoControladorStatus : PainelExpansivel
{
    public static readonly StyledProperty<object?> StatusControladorProperty =
        AvaloniaProperty.Register<InfoControladorStatus, object?>(nameof(StatusControlador));

    public InfoControladorStatus()
    {
        Header = "Status";
        this[!ContentProperty] = this[!StatusControladorProperty];
    }

    public object? StatusControlador
    {
        get => GetValue(StatusControladorProperty);
        set => SetValue(StatusControladorProperty, value);
    }
}
