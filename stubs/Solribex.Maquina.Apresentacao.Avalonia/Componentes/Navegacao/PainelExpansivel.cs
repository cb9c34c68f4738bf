// Stand-in: the shell's expandable panels. An Avalonia Expander that also reports collapsing as
// Unexpanded, as the screens listen for it.
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;

public abstract class PainelExpansivel : Expander
{
    public event EventHandler<RoutedEventArgs>? Unexpanded;

    /// <summary>Drawn as an Expander, with the theme's Expander template.</summary>
    protected override Type StyleKeyOverride => typeof(Expander);

    protected override void OnCollapsed(RoutedEventArgs e)
    {
        base.OnCollapsed(e);
        Unexpanded?.Invoke(this, e);
    }
}
