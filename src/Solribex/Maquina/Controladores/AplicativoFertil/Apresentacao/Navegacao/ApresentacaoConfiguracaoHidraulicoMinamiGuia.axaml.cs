/*
 * Code-behind for an Avalonia control whose generic base ties it to its view model; it holds no
 * logic of its own.
 */
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao
{
    public partial class ApresentacaoConfiguracaoHidraulicoMinamiGuia : global::Solribex.Apresentacao.Avalonia.Preview.UserControl<ModeloApresentacaoConfiguracaoHidraulicoMinamiGuia, Void, Void>
    {
        public ApresentacaoConfiguracaoHidraulicoMinamiGuia()
        {
            // Builds the control tree from the paired markup file.
            InitializeComponent();
        }
    }
}
