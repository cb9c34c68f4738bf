/*
 * Avalonia code-behind for a view whose generic base ties it to
 * ModeloApresentacaoConfiguracaoHidraulico3PGuia, with Void in the other two type slots; its only
 * work is building its markup.
 */
using Avalonia.Controls;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Navegacao;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao.Controladores;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Navegacao;

public partial class ApresentacaoConfiguracaoHidraulico3PGuia :
    UserControl<ModeloApresentacaoConfiguracaoHidraulico3PGuia, Void, Void>
{
    /// <summary>
    /// Loads the paired .axaml markup; without this call the view's controls are never created.
    /// </summary>
    public ApresentacaoConfiguracaoHidraulico3PGuia() => InitializeComponent();
}
