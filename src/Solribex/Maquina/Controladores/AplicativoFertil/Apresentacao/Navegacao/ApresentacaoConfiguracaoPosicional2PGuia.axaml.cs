/*
 * Code-behind for an Avalonia user control typed to a navigation view model; it only loads its
 * markup.
 */
namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

public partial class ApresentacaoConfiguracaoPosicional2PGuia : Solribex.Apresentacao.Avalonia.Preview.UserControl<Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao.ModeloApresentacaoConfiguracaoPosicional2PGuia, Void, Void>
{
    public ApresentacaoConfiguracaoPosicional2PGuia()
    {
        // Builds the controls declared in the paired markup; without this call the control stays
        // empty.
        this.InitializeComponent();
    }
}
