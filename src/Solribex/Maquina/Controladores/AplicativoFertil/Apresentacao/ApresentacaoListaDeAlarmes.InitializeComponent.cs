/*
 * Builds this control's view through the code-built tree, with the control itself as the root.
 */
using System;
using Solribex.Apresentacao.Avalonia;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public partial class ApresentacaoListaDeAlarmes : Solribex.Apresentacao.Avalonia.Preview.UserControl<ModeloApresentacaoListaDeAlarmes,
    Void, Void>
{
    /// <summary>
    /// Each AlarmListViewBuilder factory in PopulateComponent receives this null service provider.
    /// </summary>
    private void InitializeComponent() => PopulateComponent(null!, this);
}
