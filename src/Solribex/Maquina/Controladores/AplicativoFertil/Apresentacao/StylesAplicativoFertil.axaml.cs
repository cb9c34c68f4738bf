/*
 * Loads the fertilizer application's style set from its XAML markup, passing an optional service
 * provider to both loader calls.
 */
using Avalonia.Markup.Xaml;
using CompiledAvaloniaXaml;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public partial class StylesAplicativoFertil : Avalonia.Styling.Styles
{
    public StylesAplicativoFertil(IServiceProvider? sp = null)
    {
        AvaloniaXamlLoader.Load(sp, this);
        CompiledViewLoader.PopulateStylesAplicativoFertil(sp, this);
    }
}
