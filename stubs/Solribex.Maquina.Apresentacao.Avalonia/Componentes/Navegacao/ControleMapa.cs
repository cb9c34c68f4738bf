// Stand-in: the shell's map controls; expanded, it offers the aerial view of the map it is given.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Solribex.Mapa.Mensagens.Mapas.Dados;

namespace Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;

public class ControleMapa : PainelExpansivel
{
    public static readonly StyledProperty<IMapa3DLight?> IMapaProperty =
        AvaloniaProperty.Register<ControleMapa, IMapa3DLight?>(nameof(IMapa));

    public static readonly StyledProperty<bool> AerialViewModeProperty =
        AvaloniaProperty.Register<ControleMapa, bool>(nameof(AerialViewMode), defaultBindingMode: BindingMode.TwoWay);

    public ControleMapa()
    {
        Header = "Mapa";
        Content = new CheckBox { Content = "Vista aérea", [!CheckBox.IsCheckedProperty] = this[!!AerialViewModeProperty] };
    }

    public IMapa3DLight? IMapa
    {
        get => GetValue(IMapaProperty);
        set => SetValue(IMapaProperty, value);
    }

    public bool AerialViewMode
    {
        get => GetValue(AerialViewModeProperty);
        set => SetValue(AerialViewModeProperty, value);
    }
}
