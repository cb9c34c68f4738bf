/*
 * Code-behind for a user control typed to the three-product hydraulic configuration view model; it
 * only loads its markup.
 */
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao
{
    public partial class ApresentacaoConfiguracaoHidraulico3P : UserControl<ModeloApresentacaoConfiguracaoHidraulico3P, Void, Void>
    {
        public ApresentacaoConfiguracaoHidraulico3P()
        {
            this.InitializeComponent();
        }
    }
}
