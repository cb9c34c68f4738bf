/*
 * Sets up an application page that adds alarm and alert popup layers and shows the time and dose
 * panels only while the controller reports positive values.
 */
using Avalonia;
using Solribex.Maquina.Apresentacao.Avalonia.Paginas;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public partial class Fertil3PSemGuia : AbstractPaginaAplicacaoRedes<ModeloControladorFertil>
{
    static Fertil3PSemGuia()
    {
        // The handler is registered once in the static constructor and applies to every instance
        // when its controller property changes.
        ModeloControladorProperty.Changed.AddClassHandler<Fertil3PSemGuia>((o, v) => o.OnControladorChanged(v));
    }

    public override void PreencherApresentacao()
    {
        AddLayer<AlarmeModalPopupPage>(PART_alarmeModalPopupPage);
        AddLayer<AlertMessagePopupPage>(PART_alertMessagePopupPage);

        // Visibility updates only on property-change notifications, so each panel keeps its markup
        // visibility until its property is first raised; a TempoTotal of 0 hides the time panel,
        // while 5 shows it.
        Controlador.PropertyChanged += (o, e) =>
        {
            if (e.PropertyName == nameof(Controlador.TempoTotal) && PART_panelTempo is not null)
                PART_panelTempo.IsVisible = Controlador.TempoTotal > 0;
            if (e.PropertyName == nameof(Controlador.AreaAplicada) && PART_panelDose is not null)
                PART_panelDose.IsVisible = Controlador.AreaAplicada > 0;
        };

        CapturaObservadorEventosButtonMapa(Controlador);
    }
}
