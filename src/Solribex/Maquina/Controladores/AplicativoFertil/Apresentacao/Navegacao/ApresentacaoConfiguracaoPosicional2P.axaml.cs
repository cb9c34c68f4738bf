/*
 * Avalonia code-behind typed to its presentation model class, whose constructor only loads the
 * markup.
 */
using Avalonia.Markup.Xaml;

using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;
using Solribex.Apresentacao.Avalonia.Preview;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

public partial class ApresentacaoConfiguracaoPosicional2P : UserControl<ModeloApresentacaoConfiguracaoPosicional2P, Void, Void>
{
    public ApresentacaoConfiguracaoPosicional2P()
    {
        // Without this call the view shows none of its declared controls.
        InitializeComponent();
    }
}
