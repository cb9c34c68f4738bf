using Avalonia.Markup.Xaml;

using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;

using Solribex.Apresentacao.Avalonia.Preview;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

/// <summary>
/// Apresentação para configuração posicional minami.
/// Usa o componente Fertil1PSemGuia do ControladorFertil.
/// </summary>
public partial class ApresentacaoConfiguracaoPosicionalMinami :
    UserControl<
        ModeloApresentacaoConfiguracaoPosicionalMinami,
        Void,
        Void>
{
    /// <summary>
    /// Loads the markup; the panel receives the whole model as FertilizacaoBasica, binds only
    /// Dose1, and gets no navigation controller.
    /// </summary>
    public ApresentacaoConfiguracaoPosicionalMinami() => InitializeComponent();
}
