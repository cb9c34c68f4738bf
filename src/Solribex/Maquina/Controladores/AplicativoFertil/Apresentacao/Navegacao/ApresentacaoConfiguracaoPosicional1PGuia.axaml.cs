using System.Diagnostics.CodeAnalysis;
using Avalonia.Markup.Xaml;

using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;
using Solribex.Apresentacao.Avalonia.Preview;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

public class ApresentacaoConfiguracaoPosicional1PGuia : UserControl<ModeloApresentacaoConfiguracaoPosicional1PGuia, Void, Void>
{
    public ApresentacaoConfiguracaoPosicional1PGuia()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading the markup; the constructor relies on the default, so it always
    /// loads.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
