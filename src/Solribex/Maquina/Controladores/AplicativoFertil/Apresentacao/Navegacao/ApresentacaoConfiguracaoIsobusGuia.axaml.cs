using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

/// <summary>
///   A apresentação da configuracao fertil isobus com guia
/// </summary>
public partial class ApresentacaoConfiguracaoIsobusGuia : UserControl<ModeloApresentacaoConfiguracaoIsobusGuia>
{

    /// <summary>
    ///   Initializes a new instance of the <see cref="ApresentacaoConfiguracaoIsobusGuia" /> class.
    /// </summary>
    public ApresentacaoConfiguracaoIsobusGuia()
    {
        // Builds the Fertil3PComGuia child from the AXAML, with bindings compiled against the view
        // model type; FertilizacaoBasica receives the view model itself.
        this.InitializeComponent();
    }
}
