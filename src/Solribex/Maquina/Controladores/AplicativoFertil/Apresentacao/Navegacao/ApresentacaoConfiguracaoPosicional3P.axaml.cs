using System.Runtime.Versioning;
using Avalonia;
using Avalonia.Controls.Shapes;
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

public partial class ApresentacaoConfiguracaoPosicional3P : UserControl<ModeloApresentacaoConfiguracaoPosicional3P, Void, Void>
{
    public ApresentacaoConfiguracaoPosicional3P()
    {
        InitializeComponent();
    }
}
