// Stand-in: the maker's map renderer. A plain dark surface that hands itself on as the map through
// IMapa, as the screens expect, and draws the track and the polygons of the map messages it is
// sent, fitted to its bounds (Centralizar) and zoomed about its centre. Each map name keeps its
// latest message.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Media;
using Solribex.Mapa.Mensagens;
using Solribex.Mapa.Mensagens.Mapas.Dados;

namespace Solribex.Apresentacao.Mapa3DLight.Avalonia
{
    public class Mapa3DLightComponent : Control, IMapa3DLight
    {
        public static readonly StyledProperty<IMapa3DLight?> IMapaProperty =
            AvaloniaProperty.Register<Mapa3DLightComponent, IMapa3DLight?>(nameof(IMapa), defaultBindingMode: BindingMode.OneWayToSource);

        private readonly Dictionary<NomeMapas, MensagemMapa3DLight> mensagens = [];
        private double zoom = 1;

        public Mapa3DLightComponent() => IMapa = this;

        /// <summary>The maps shown now, which the map messages reach.</summary>
        public static List<Mapa3DLightComponent> Abertos { get; } = [];

        /// <summary>The latest message of each map.</summary>
        public IReadOnlyDictionary<NomeMapas, MensagemMapa3DLight> Mensagens => mensagens;

        public void ReceberMensagem(MensagemMapa3DLight mensagem)
        {
            mensagens[mensagem.Mapa] = mensagem;
            InvalidateVisual();
        }

        /// <summary>The zoom of the view: above 1 nearer, below 1 farther.</summary>
        public double Escala => zoom;

        public void Zoom(double fator)
        {
            zoom *= fator;
            InvalidateVisual();
        }

        public void Centralizar()
        {
            zoom = 1;
            InvalidateVisual();
        }

        protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);
            Abertos.Add(this);
        }

        protected override void OnDetachedFromVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnDetachedFromVisualTree(e);
            Abertos.Remove(this);
        }

        public IMapa3DLight? IMapa
        {
            get => GetValue(IMapaProperty);
            set => SetValue(IMapaProperty, value);
        }

        public override void Render(DrawingContext context)
        {
            context.FillRectangle(new SolidColorBrush(0xFF10241A), new Rect(Bounds.Size));
            var todos = mensagens.Values.SelectMany(m => m.Pontos.Concat(m.Poligonos.SelectMany(p => p))).ToList();
            if (todos.Count == 0)
                return;
            var (minX, maxX, minY, maxY) = (todos.Min(p => p.X), todos.Max(p => p.X), todos.Min(p => p.Y), todos.Max(p => p.Y));
            var escala = Math.Min(Bounds.Width / Math.Max(maxX - minX, 1), Bounds.Height / Math.Max(maxY - minY, 1)) * 0.9 * zoom;
            var centro = new Point((minX + maxX) / 2, (minY + maxY) / 2);
            Point Tela(Point p) => new((p.X - centro.X) * escala + Bounds.Width / 2, Bounds.Height / 2 - (p.Y - centro.Y) * escala);
            foreach (var mensagem in mensagens.Values)
            {
                foreach (var (poligono, i) in mensagem.Poligonos.Select((p, i) => (p, i)).Where(p => p.p.Count > 2))
                {
                    var geometria = new StreamGeometry();
                    using (var desenho = geometria.Open())
                    {
                        desenho.BeginFigure(Tela(poligono[0]), true);
                        foreach (var ponto in poligono.Skip(1))
                            desenho.LineTo(Tela(ponto));
                        desenho.EndFigure(true);
                    }
                    var cor = mensagem.Cores is { } cores && i < cores.Count ? Color.FromArgb(cores[i].Alpha, cores[i].Red, cores[i].Green, cores[i].Blue) : Colors.LimeGreen;
                    context.DrawGeometry(new SolidColorBrush(cor, 0.6), null, geometria);
                }
                var caneta = new Pen(Brushes.White, mensagem.Espessura);
                for (var i = 1; i < mensagem.Pontos.Count; i++)
                    context.DrawLine(caneta, Tela(mensagem.Pontos[i - 1]), Tela(mensagem.Pontos[i]));
            }
        }
    }
}

namespace Solribex.Mapa.Mensagens.Mapas.Dados
{
    /// <summary>The map the screens draw on.</summary>
    public interface IMapa3DLight
    {
        void ReceberMensagem(MensagemMapa3DLight mensagem);

        void Zoom(double fator);

        /// <summary>Fits the map to what it draws.</summary>
        void Centralizar();
    }

    public enum NomeMapas
    {
        MapaAreaAplicada,
        MapaAreaAplicadaAreaAplicadaAuxiliar,
    }
}

namespace Solribex.Mapa.Mensagens
{
    /// <summary>What a map is sent to draw: a track of points and the polygons of the applied area.</summary>
    public sealed record MensagemMapa3DLight(
        NomeMapas Mapa,
        string Funcao,
        IReadOnlyList<float> ArgumentosLinha,
        int IdLinha,
        IReadOnlyList<Point> Pontos,
        IReadOnlyList<IReadOnlyList<Point>> Poligonos,
        float Espessura)
    {
        /// <summary>The colour of each polygon; green where none is given.</summary>
        public IReadOnlyList<Solribex.Mathematics.Model.Drawing.Color>? Cores { get; init; }

        public static MensagemMapa3DLight GetMensagemMapa(NomeMapas mapa, string funcao, IReadOnlyList<float> argumentosLinha, int idLinha,
            IReadOnlyList<Point> pontos, IReadOnlyList<IReadOnlyList<Point>> poligonos, float espessura) =>
            new(mapa, funcao, argumentosLinha, idLinha, pontos, poligonos, espessura);
    }
}
