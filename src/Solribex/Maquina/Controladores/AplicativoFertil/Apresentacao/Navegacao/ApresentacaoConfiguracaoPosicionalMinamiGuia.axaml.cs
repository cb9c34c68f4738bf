/*
 * Code-behind for an Avalonia user control tied to its presentation model; its only behavior is
 * building its markup content on construction.
 */
namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao {
public partial class ApresentacaoConfiguracaoPosicionalMinamiGuia : global::Solribex.Apresentacao.Avalonia.Preview.UserControl<global::Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao.ModeloApresentacaoConfiguracaoPosicionalMinamiGuia, Void, Void> {
    public ApresentacaoConfiguracaoPosicionalMinamiGuia()
    {
        // Without this call, the control's markup content would not be loaded.
        InitializeComponent(true);
    }
}
}
