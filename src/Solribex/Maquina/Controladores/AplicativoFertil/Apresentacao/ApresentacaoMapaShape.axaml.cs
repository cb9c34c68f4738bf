/*
 * Code-behind for an Avalonia control whose generic base takes ModeloApresentacaoMapaShape, a
 * ConfiguracaoProdutoDoses array and a string; construction loads its XAML markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public partial class ApresentacaoMapaShape : UserControl<
    ModeloApresentacaoMapaShape,
    ConfiguracaoProdutoDoses[],
    string>
{
    public ApresentacaoMapaShape()
    {
        // Loading here means the markup's children exist as soon as construction returns.
        InitializeComponent();
    }

    /// <summary>
    /// Fills this instance from its matching .axaml file.
    /// </summary>
    private void InitializeComponent() => AvaloniaXamlLoader.Load(this);
}
