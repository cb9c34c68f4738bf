/*
 * Code-behind for an Avalonia view whose generic base links it to its view model; it adds no
 * logic.
 */
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao
{
    public partial class ApresentacaoConfiguracaoIsobus : global::Solribex.Apresentacao.Avalonia.Preview.UserControl<ModeloApresentacaoConfiguracaoIsobus, Void, Void>
    {
        public ApresentacaoConfiguracaoIsobus()
        {
            // Loads the matching markup into this control.
            InitializeComponent();
        }
    }
}
