using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Converters;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao
{
    public partial class ApresentacaoListaDeAlarmes : Solribex.Apresentacao.Avalonia.Preview.UserControl<ModeloApresentacaoListaDeAlarmes, Void, Void>
    {
        private partial class AlarmListViewBuilder
        {
            /// <summary>
            /// This builds one alarm row without markup and returns its root Border. All bindings
            /// are relative paths, so they resolve against the DataContext the row is given.
            /// </summary>
            public static object BuildAlarmListView(System.IServiceProvider serviceProvider)
            {
                var escopoDeNomes = new NameScope();

                // Only the bottom edge has thickness, so the gradient brush appears as a 2-pixel
                // line under the row and nowhere else.
                var linha = new Border
                {
                    BorderThickness = new Thickness(0, 0, 0, 2),
                    Height = 82,
                    Width = 1184
                };
                // The name scope is attached to the root. Names registered below can then be
                // looked up from the returned row.
                NameScope.SetNameScope(linha, escopoDeNomes);

                var gradiente = new LinearGradientBrush
                {
                    EndPoint = new RelativePoint(0, 0, RelativeUnit.Relative),
                    StartPoint = new RelativePoint(1, 0, RelativeUnit.Relative)
                };
                // Both ends are fully transparent and the middle is opaque, so the separator fades
                // out towards each edge. Because the stops are symmetric, drawing from right to
                // left looks the same as left to right.
                gradiente.GradientStops.Add(new GradientStop(Color.FromUInt32(0x00FFFFFF), 0));
                gradiente.GradientStops.Add(new GradientStop(Color.FromUInt32(0xFF43B6DB), 0.5));
                gradiente.GradientStops.Add(new GradientStop(Color.FromUInt32(0x00FFFFFF), 1));
                linha.BorderBrush = gradiente;

                var painel = new StackPanel { Orientation = Orientation.Horizontal };
                linha.Child = painel;

                var descricao = new TextBlock
                {
                    Padding = new Thickness(10, 0, 10, 0),
                    FontSize = 28,
                    FontWeight = FontWeight.Medium,
                    TextAlignment = TextAlignment.Center,
                    Foreground = new ImmutableSolidColorBrush(Colors.White),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    TextWrapping = TextWrapping.Wrap,
                    VerticalAlignment = VerticalAlignment.Center,
                    Width = 335.25
                };
                // Long descriptions wrap inside the fixed 335.25 width instead of pushing the
                // following columns.
                descricao.Bind(TextBlock.TextProperty, new Binding("Descricao"));
                painel.Children.Add(descricao);

                painel.Children.Add(CriarRotulo("Data", 28, 275.25));
                painel.Children.Add(CriarRotulo("Hora", 28, 275.25));

                // This is a fixed-width column that stretches vertically, so the fixed-size badge
                // inside can centre itself.
                var areaPrioridade = new Border
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Width = 295.25
                };
                painel.Children.Add(areaPrioridade);

                var seloPrioridade = new Border
                {
                    CornerRadius = new CornerRadius(6),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Padding = new Thickness(16.5, 7, 16.5, 7),
                    Width = 230,
                    Height = 50,
                    VerticalAlignment = VerticalAlignment.Center
                };
                // Prioridade drives the badge three ways: background here, then text colour and
                // text below. All three update together when the value changes.
                seloPrioridade.Bind(Border.BackgroundProperty, new Binding("Prioridade") { Converter = ConvertersFertil.PrioridadeToBackgroundConverter });
                areaPrioridade.Child = seloPrioridade;

                var textoPrioridade = new TextBlock
                {
                    FontSize = 24,
                    FontWeight = FontWeight.Medium,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Name = "TextoPrioridade",
                    Opacity = 1,
                    VerticalAlignment = VerticalAlignment.Center
                };
                textoPrioridade.Bind(TextBlock.ForegroundProperty, new Binding("Prioridade") { Converter = ConvertersFertil.PrioridadeToForegroundConverter });
                // Shows the raw priority value as the badge text.
                textoPrioridade.Bind(TextBlock.TextProperty, new Binding("Prioridade"));
                // The registered key must stay equal to the Name set above, or lookups by that
                // name find nothing.
                escopoDeNomes.Register("TextoPrioridade", textoPrioridade);
                seloPrioridade.Child = textoPrioridade;

                painel.Children.Add(CriarRotulo("Estado", 32, 295.25));

                return linha;
            }

            /// <summary>
            /// Builds a fixed-width white column bound to a property path. Both the control and its
            /// content are centred, so the text sits in the middle of the column rather than at its
            /// left edge.
            /// </summary>
            private static Label CriarRotulo(string caminho, double tamanhoFonte, double largura)
            {
                var rotulo = new Label
                {
                    FontSize = tamanhoFonte,
                    FontWeight = FontWeight.Medium,
                    Foreground = new ImmutableSolidColorBrush(Colors.White),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    HorizontalContentAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    VerticalContentAlignment = VerticalAlignment.Center,
                    Width = largura
                };
                rotulo.Bind(ContentControl.ContentProperty, new Binding(caminho));
                return rotulo;
            }
        }
    }
}
