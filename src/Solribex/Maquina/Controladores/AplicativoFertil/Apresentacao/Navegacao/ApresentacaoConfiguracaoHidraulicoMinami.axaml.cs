/*
 * Same pattern as the 3P guide view, but typed to ModeloApresentacaoConfiguracaoHidraulicoMinami,
 * with Void in the remaining two type slots.
 */
using Avalonia.Controls;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

public partial class ApresentacaoConfiguracaoHidraulicoMinami :
    UserControl<ModeloApresentacaoConfiguracaoHidraulicoMinami, Void, Void>
{
    /// <summary>
    /// Builds the controls from the paired .axaml file; without it the view stays empty.
    /// </summary>
    public ApresentacaoConfiguracaoHidraulicoMinami() => InitializeComponent();
}
