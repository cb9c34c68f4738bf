/*
 * Avalonia view whose generic base pairs it with ModeloApresentacaoMapaDoseTeorica and an array of
 * ConfiguracaoProdutoDoses, with Void as the third type argument.
 */
using Avalonia;
using Avalonia.Markup.Xaml;

using Solribex.Apresentacao.Avalonia.Preview;

using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public partial class ApresentacaoMapaDoseTeorica : UserControl<ModeloApresentacaoMapaDoseTeorica, ConfiguracaoProdutoDoses[], Void>
{
    /// <summary>
    /// Builds the control's markup at construction, so its visual elements exist before use.
    /// </summary>
    public ApresentacaoMapaDoseTeorica() => this.InitializeComponent(true);
}
