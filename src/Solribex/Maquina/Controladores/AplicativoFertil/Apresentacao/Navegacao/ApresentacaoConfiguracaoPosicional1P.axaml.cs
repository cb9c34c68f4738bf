namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;

/// <summary>
///   A apresentação da configuracao fertil posicional 1P
/// </summary>
public partial class ApresentacaoConfiguracaoPosicional1P : UserControl<ModeloApresentacaoConfiguracaoPosicional1P>
{

    /// <summary>
    ///   Initializes a new instance of the <see cref="ApresentacaoConfiguracaoPosicional1P" /> class.
    /// </summary>
    public ApresentacaoConfiguracaoPosicional1P()
    {
        // Builds the Fertil1PSemGuia child from the AXAML; unlike the ISOBUS screen, it binds no
        // navigation controller and only the first product dose.
        this.InitializeComponent();
    }
}
