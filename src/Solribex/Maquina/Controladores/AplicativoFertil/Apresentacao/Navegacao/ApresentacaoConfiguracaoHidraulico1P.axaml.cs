/*
 * Code-behind for a view whose generic base is typed with
 * ModeloApresentacaoConfiguracaoHidraulico1P; the class adds no behaviour beyond building itself
 * from its markup.
 */
namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;

/// <summary>
/// Interação lógica para a view ApresentacaoConfiguracaoHidraulico1P
/// </summary>
public partial class ApresentacaoConfiguracaoHidraulico1P : UserControl<ModeloApresentacaoConfiguracaoHidraulico1P, Void, Void>
{
    public ApresentacaoConfiguracaoHidraulico1P()
    {
        // Loads the paired axaml markup, so any elements it names exist only after this call.
        this.InitializeComponent();
    }
}
