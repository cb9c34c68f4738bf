/*
 * Builds the visuals of an alarm list in code: a row template bound to an alarm's fields, vector
 * icons for paging and sort order, a converter, a filter item template and the panel that holds
 * the rows. Each Build method ignores its IServiceProvider and returns a new object on every call,
 * so each row or icon gets its own control tree. A row is a bottom-bordered Border around a
 * horizontal StackPanel of five columns: description, date, time, priority badge and state. Every
 * binding is by property name against the row's DataContext, which the builder never sets, so the
 * host supplies it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Converters;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao
{
    public partial class ApresentacaoListaDeAlarmes : Solribex.Apresentacao.Avalonia.Preview.UserControl<ModeloApresentacaoListaDeAlarmes, Void, Void>
    {
        private partial class AlarmListViewBuilder
        {
            /// <summary>
            /// Creates one alarm row; the result is typed object, so the caller casts it to the
            /// Border it actually is.
            /// </summary>
            public static object BuildAlarmListView(System.IServiceProvider serviceProvider)
            {
                // Each row gets its own name scope, so every row can register the name
                // "TextoPrioridade" without clashing with other rows.
                var escopoDeNomes = new NameScope();

                // Only the bottom edge is 2 thick, so the brush shows as an underline. The fixed
                // column widths add up to 335.25 + 200 + 200 + 295.25 + 150 = 1180.5, which fits
                // inside the 1184 width.
                var linha = new Border
                {
                    BorderThickness = new Thickness(0, 0, 0, 2),
                    Height = 82,
                    Width = 1184
                };
                // The scope is attached to the row's root, so a name lookup starting from that
                // root finds the priority text registered below.
                NameScope.SetNameScope(linha, escopoDeNomes);

                // The gradient runs horizontally from right to left. Because the stops are
                // symmetric, reversing the direction would not change how it looks.
                var gradiente = new LinearGradientBrush
                {
                    EndPoint = new RelativePoint(0, 0, RelativeUnit.Relative),
                    StartPoint = new RelativePoint(1, 0, RelativeUnit.Relative)
                };
                // The colours are ARGB. Alpha 00 at both ends and FF at the middle stop make the
                // underline solid in the centre and fade out toward both edges.
                gradiente.GradientStops.Add(new GradientStop(Color.FromUInt32(0x00FFFFFF), 0));
                gradiente.GradientStops.Add(new GradientStop(Color.FromUInt32(0xFF43B6DB), 0.5));
                gradiente.GradientStops.Add(new GradientStop(Color.FromUInt32(0x00FFFFFF), 1));
                linha.BorderBrush = gradiente;

                var painel = new StackPanel { Orientation = Orientation.Horizontal };
                linha.Child = painel;

                // The description column wraps long text into more lines and keeps a fixed width,
                // so the columns after it stay aligned from row to row.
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
                // The text comes from the Descricao property of the row's DataContext.
                descricao.Bind(TextBlock.TextProperty, new Binding("Descricao"));
                painel.Children.Add(descricao);

                // Date and time share font size 28 and width 200. The state column at 95 uses a
                // larger font, 32, in a narrower width, 150.
                painel.Children.Add(CriarRotulo("Data", 28, 200));
                painel.Children.Add(CriarRotulo("Hora", 28, 200));

                // This fixed-width, stretching column gives the 230-wide badge room to sit
                // centred, with about 32.6 on each side of 295.25.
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
                // The badge colour is chosen from Prioridade by a converter. The text colour at 90
                // uses a separate converter on the same value, so the two can be paired per
                // priority.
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
                // The badge label shows the Prioridade value itself, converted to text by the
                // binding.
                textoPrioridade.Bind(TextBlock.TextProperty, new Binding("Prioridade"));
                // The name is set on the control and also registered in the row's scope, which is
                // what makes it reachable through the scope lookup.
                escopoDeNomes.Register("TextoPrioridade", textoPrioridade);
                seloPrioridade.Child = textoPrioridade;

                painel.Children.Add(CriarRotulo("Estado", 32, 150));

                return linha;
            }

            // Page and order icons: the chevrons and arrows of the alarm banner's styles.
            public static object BuildFirstPageIcon(System.IServiceProvider serviceProvider) => StreamGeometry.Parse("M5.41602 13.9927L15.3184 4.09033C16.0801 3.38721 16.0801 2.15674 15.3184 1.45361C14.6152 0.691895 13.3848 0.691895 12.6816 1.45361L1.43164 12.7036C0.669922 13.4067 0.669922 14.6372 1.43164 15.3403L12.6816 26.5903C13.0332 26.9419 13.502 27.1177 14.0293 27.1177C14.498 27.1177 14.9668 26.9419 15.3184 26.5903C16.0801 25.8872 16.0801 24.6567 15.3184 23.9536L5.41602 13.9927ZM16.666 13.9927L26.5684 4.09033C27.3301 3.38721 27.3301 2.15674 26.5684 1.45361C25.8652 0.691895 24.6348 0.691895 23.9316 1.45361L12.6816 12.7036C11.9199 13.4067 11.9199 14.6372 12.6816 15.3403L23.9316 26.5903C24.2832 26.9419 24.752 27.1177 25.2793 27.1177C25.748 27.1177 26.2168 26.9419 26.5684 26.5903C27.3301 25.8872 27.3301 24.6567 26.5684 23.9536L16.666 13.9927Z");

            public static object BuildPreviousPageIcon(System.IServiceProvider serviceProvider) => StreamGeometry.Parse("M13.6543 27.1177C13.127 27.1177 12.6582 26.9419 12.3066 26.5903L1.05664 15.3403C0.294922 14.6372 0.294922 13.4067 1.05664 12.7036L12.3066 1.45361C13.0098 0.691895 14.2402 0.691895 14.9434 1.45361C15.7051 2.15674 15.7051 3.38721 14.9434 4.09033L5.04102 13.9927L14.9434 23.9536C15.7051 24.6567 15.7051 25.8872 14.9434 26.5903C14.5918 26.9419 14.123 27.1177 13.6543 27.1177Z");

            public static object BuildNextPageIcon(System.IServiceProvider serviceProvider) => StreamGeometry.Parse("M2.4043 27.1177C1.87695 27.1177 1.4082 26.9419 1.05664 26.5903C0.294922 25.8872 0.294922 24.6567 1.05664 23.9536L10.959 13.9927L1.05664 4.09033C0.294922 3.38721 0.294922 2.15674 1.05664 1.45361C1.75977 0.691895 2.99023 0.691895 3.69336 1.45361L14.9434 12.7036C15.7051 13.4067 15.7051 14.6372 14.9434 15.3403L3.69336 26.5903C3.3418 26.9419 2.87305 27.1177 2.4043 27.1177Z");

            public static object BuildLastPageIcon(System.IServiceProvider serviceProvider) => StreamGeometry.Parse("M15.3184 12.7036L4.06836 1.45361C3.36523 0.691895 2.13477 0.691895 1.43164 1.45361C0.669922 2.15674 0.669922 3.38721 1.43164 4.09033L11.334 13.9927L1.43164 23.9536C0.669922 24.6567 0.669922 25.8872 1.43164 26.5903C1.7832 26.9419 2.25195 27.1177 2.7793 27.1177C3.24805 27.1177 3.7168 26.9419 4.06836 26.5903L15.3184 15.3403C16.0801 14.6372 16.0801 13.4067 15.3184 12.7036ZM26.5684 12.7036L15.3184 1.45361C14.6152 0.691895 13.3848 0.691895 12.6816 1.45361C11.9199 2.15674 11.9199 3.38721 12.6816 4.09033L22.584 13.9927L12.6816 23.9536C11.9199 24.6567 11.9199 25.8872 12.6816 26.5903C13.0332 26.9419 13.502 27.1177 14.0293 27.1177C14.498 27.1177 14.9668 26.9419 15.3184 26.5903L26.5684 15.3403C27.3301 14.6372 27.3301 13.4067 26.5684 12.7036Z");

            /// <summary>
            /// This is a 7-wide, 8-tall filled triangle with its apex at the top. The descending
            /// icon below has the same shape flipped, with its apex at the bottom.
            /// </summary>
            public static object BuildAscendingIcon(System.IServiceProvider serviceProvider) => StreamGeometry.Parse("M0,8 L7,8 L3.5,0 Z");

            public static object BuildDescendingIcon(System.IServiceProvider serviceProvider) => StreamGeometry.Parse("M0,0 L7,0 L3.5,8 Z");

            /// <summary>
            /// A new converter instance is returned on each request rather than a shared one.
            /// </summary>
            public static object BuildAllFieldsValidConverter(System.IServiceProvider serviceProvider) => new AllFieldsValidConverter();

            /// <summary>One alarm type in the filter's list: its name in the list's font.</summary>
            public static object BuildAlarmTypeItem(System.IServiceProvider serviceProvider)
            {
                var texto = new TextBlock { FontSize = 26, Foreground = new ImmutableSolidColorBrush(Colors.White) };
                // The path "." binds to the DataContext itself, so each item shows the alarm type
                // object as text.
                texto.Bind(TextBlock.TextProperty, new Binding("."));
                return texto;
            }

            /// <summary>The rows stack from the top of the table.</summary>
            public static object BuildAlarmListPanel(System.IServiceProvider serviceProvider) => new StackPanel();

            /// <summary>
            /// Builds a white, medium-weight label bound to the given property path, with a fixed
            /// width and a caller-chosen font size. Setting both the control's alignment and its
            /// content alignment to centre keeps the value centred within that width.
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
                // The label's Content takes the bound value, so whatever the property holds is
                // shown as the cell.
                rotulo.Bind(ContentControl.ContentProperty, new Binding(caminho));
                return rotulo;
            }
        }
    }
}
