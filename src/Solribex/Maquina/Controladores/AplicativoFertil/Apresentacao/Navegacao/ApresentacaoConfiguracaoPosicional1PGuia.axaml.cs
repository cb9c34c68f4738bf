/*
 * Avalonia code-behind for a view typed to its presentation model class, with no logic of its own.
 */
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;
using Solribex.Apresentacao.Avalonia.Preview;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

public partial class ApresentacaoConfiguracaoPosicional1PGuia : UserControl<ModeloApresentacaoConfiguracaoPosicional1PGuia, Void, Void>
{
    public ApresentacaoConfiguracaoPosicional1PGuia()
    {
        // Builds the controls declared in the paired markup file.
        InitializeComponent();
    }
}
