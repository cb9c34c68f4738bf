/*
 * Code-behind for the guide variant of the view, typed with
 * ModeloApresentacaoConfiguracaoHidraulico1PGuia; apart from that model type it is built the same
 * way as the plain view.
 */
namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;

/// <summary>
/// Interação lógica para a view ApresentacaoConfiguracaoHidraulico1PGuia
/// </summary>
public partial class ApresentacaoConfiguracaoHidraulico1PGuia : UserControl<ModeloApresentacaoConfiguracaoHidraulico1PGuia, Void, Void>
{
    public ApresentacaoConfiguracaoHidraulico1PGuia()
    {
        // Builds the control from its own axaml markup; skipping this call leaves the control
        // empty.
        this.InitializeComponent();
    }
}
