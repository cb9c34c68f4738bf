/*
 * Adds a control to the alarm-list view after its markup loads: it comes from an Avalonia
 * resource, sits top-left with a fixed margin, shows only while the latest AlarmeAtivo value is
 * true, and goes into the panel inside the root Viewbox.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Apresentacao.Avalonia.Headers;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public partial class ApresentacaoListaDeAlarmes : UserControl<ModeloApresentacaoListaDeAlarmes, Void, Void>
{
    public ApresentacaoListaDeAlarmes()
    {
        // Must run first, because the root Content read below only exists once the markup has
        // loaded.
        InitializeComponent();
        // The active-alarm banner (ApresentacaoListaDeAlarmes.axaml) beside the filters, shown
        // while there are active alarms.
        var banner = (Control)AvaloniaXamlLoader.Load(new Uri("avares://Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao/ApresentacaoListaDeAlarmes.axaml"));
        banner.Margin = new Thickness(48, 84, 0, 0);
        banner.HorizontalAlignment = HorizontalAlignment.Left;
        banner.VerticalAlignment = VerticalAlignment.Top;
        // The ^ operator binds to the latest value an observable or task property emits.
        banner.Bind(IsVisibleProperty, new Binding("AlarmeAtivo^"));
        ((Panel)((Viewbox)Content!).Child!).Children.Add(banner);
    }
}
