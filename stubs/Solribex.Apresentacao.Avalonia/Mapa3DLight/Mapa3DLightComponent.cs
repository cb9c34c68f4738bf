// Stand-in: the maker's map renderer. A plain dark surface that hands itself on as the map through
// IMapa, as the screens expect.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Media;
using Solribex.Mapa.Mensagens.Mapas.Dados;

namespace Solribex.Apresentacao.Mapa3DLight.Avalonia
{
    public class Mapa3DLightComponent : Control, IMapa3DLight
    {
        public static readonly StyledProperty<IMapa3DLight?> IMapaProperty =
            AvaloniaProperty.Register<Mapa3DLightComponent, IMapa3DLight?>(nameof(IMapa), defaultBindingMode: BindingMode.OneWayToSource);

        public Mapa3DLightComponent() => IMapa = this;

        public IMapa3DLight? IMapa
        {
            get => GetValue(IMapaProperty);
            set => SetValue(IMapaProperty, value);
        }

        public override void Render(DrawingContext context) =>
            context.FillRectangle(new SolidColorBrush(0xFF10241A), new Rect(Bounds.Size));
    }
}

namespace Solribex.Mapa.Mensagens.Mapas.Dados
{
    /// <summary>The map the screens draw on.</summary>
    public interface IMapa3DLight;
}
