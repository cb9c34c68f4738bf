using Avalonia.Controls;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Apresentacao.Avalonia.Headers;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public partial class ApresentacaoListaDeAlarmes : UserControl<ModeloApresentacaoListaDeAlarmes, Void, Void>
{
    public ApresentacaoListaDeAlarmes()
    {
        // Loads the paired .axaml layout; named controls stay unset until this runs.
        InitializeComponent();
    }
}
