using Avalonia.Markup.Xaml;

using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;

using Solribex.Apresentacao.Avalonia.Preview;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

/// <summary>
/// Apresentação para configuração posicional 3P com guia.
/// Usa o componente Fertil3PComGuia do ControladorFertil.
/// </summary>
public partial class ApresentacaoConfiguracaoPosicional3PGuia :
    UserControl<
        ModeloApresentacaoConfiguracaoPosicional3PGuia,
        Void,
        Void>
{
    /// <summary>
    /// Loads the markup that builds the panel; compiled bindings require the model to expose Mapa,
    /// Controlador, ControladorNavegacao, Alarmes and Dose1 to Dose3.
    /// </summary>
    public ApresentacaoConfiguracaoPosicional3PGuia() => InitializeComponent();
}
