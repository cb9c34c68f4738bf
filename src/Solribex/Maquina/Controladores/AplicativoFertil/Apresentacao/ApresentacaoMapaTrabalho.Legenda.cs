/*
 * Builds one legend row: a colour swatch, a value range "from … to …", and a hidden marker pair
 * with an error percentage. The swatch and both values are relative bindings ("Cor",
 * "ValorInicial", "ValorFinal"), so they resolve against whatever DataContext the returned grid
 * inherits or is given. The markers and the percentage start hidden. Their name scope lets other
 * code find the percentage text by name inside one row.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Threading;
using System;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao
{
    public partial class ApresentacaoMapaTrabalho : UserControl<ModeloApresentacaoMapaTrabalho, Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador.IdentidadeTipoControladorFertil, Void>
    {


        /// <summary>
        /// Each call returns a new, independent grid. The caller decides where it goes and which
        /// item it is bound to.
        /// </summary>
        private Grid CriarLinhaLegenda()
        {
            // Even columns hold content and odd columns are fixed spacers: 0 swatch, 2 start
            // value, 4 "to" text, 6 end value, 8 markers, 10 percentage. Changing a column count
            // or order means updating every Grid.SetColumn below.
            var grade = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(new GridLength(16, GridUnitType.Pixel)),
                    new ColumnDefinition(new GridLength(130, GridUnitType.Pixel)),
                    new ColumnDefinition(new GridLength(16, GridUnitType.Pixel)),
                    new ColumnDefinition(new GridLength(84, GridUnitType.Pixel)),
                    new ColumnDefinition(new GridLength(16, GridUnitType.Pixel)),
                    new ColumnDefinition(new GridLength(130, GridUnitType.Pixel)),
                    new ColumnDefinition(new GridLength(14, GridUnitType.Pixel)),
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(new GridLength(14, GridUnitType.Pixel)),
                    new ColumnDefinition(GridLength.Auto)
                },
                HorizontalAlignment = HorizontalAlignment.Center,
                RowDefinitions = new RowDefinitions
                {
                    new RowDefinition(GridLength.Auto)
                },
                Margin = new Thickness(0, 8, 0, 0)
            };

            // Each row gets its own name scope, so "PorcentagemErroDaDose" can be registered in
            // every row without a duplicate-name clash. A lookup through this grid's scope reaches
            // only this row's text block.
            var escopoNomes = new NameScope();
            NameScope.SetNameScope(grade, escopoNomes);

            var cor = new Border
            {
                CornerRadius = new CornerRadius(4),
                Height = 32,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Width = 32
            };
            // The converter is looked up among this control's resources at build time, so
            // "ConverterColorToBrush" must be reachable from here before the row is created.
            cor.Bind(Border.BackgroundProperty, new Binding("Cor")
            {
                Converter = (IValueConverter)this.FindResource("ConverterColorToBrush")
            });
            Grid.SetColumn(cor, 0);
            grade.Children.Add(cor);

            var valorInicial = new TextBlock
            {
                FontSize = 32,
                FontWeight = FontWeight.Normal,
                Foreground = Brushes.White,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            // F2 always shows two decimals, so 12.5 becomes "12.50". The decimal separator follows
            // the binding's culture.
            valorInicial.Bind(TextBlock.TextProperty, new Binding("ValorInicial") { StringFormat = "{0:F2}" });
            Grid.SetColumn(valorInicial, 2);
            grade.Children.Add(valorInicial);

            var ate = new TextBlock
            {
                FontSize = 32,
                FontWeight = FontWeight.Normal,
                Foreground = Brushes.White,
                TextAlignment = TextAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                Text = StringsFertil.Ate,
                VerticalAlignment = VerticalAlignment.Center
            };
            Grid.SetColumn(ate, 4);
            grade.Children.Add(ate);

            var valorFinal = new TextBlock
            {
                FontSize = 32,
                FontWeight = FontWeight.Normal,
                Foreground = Brushes.White,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            valorFinal.Bind(TextBlock.TextProperty, new Binding("ValorFinal") { StringFormat = "{0:F2}" });
            Grid.SetColumn(valorFinal, 6);
            grade.Children.Add(valorFinal);

            // The gradient runs top to bottom, from fully transparent (alpha 00) to the opaque
            // accent colour. The upper marker is therefore solid near the row's middle and fades
            // toward the top edge.
            var gradienteSuperior = new LinearGradientBrush
            {
                EndPoint = new RelativePoint(0, 1, RelativeUnit.Relative),
                StartPoint = new RelativePoint(0, 0, RelativeUnit.Relative)
            };
            gradienteSuperior.GradientStops.Add(new GradientStop(Color.FromUInt32(0x00FFFFFF), 0));
            gradienteSuperior.GradientStops.Add(new GradientStop(Color.FromUInt32(0xFF43B6DB), 1));
            // With no width and only a right border of 3, this renders as an 18-pixel-tall,
            // 3-pixel vertical line at the top of column 8.
            var marcadorSuperior = new Border
            {
                IsVisible = false,
                BorderThickness = new Thickness(0, 0, 3, 0),
                Height = 18,
                Margin = new Thickness(0, 1.5, 0, 0),
                VerticalAlignment = VerticalAlignment.Top,
                BorderBrush = gradienteSuperior
            };
            Grid.SetColumn(marcadorSuperior, 8);
            grade.Children.Add(marcadorSuperior);

            // Start and end points are swapped relative to the upper gradient. The lower marker
            // fades toward the bottom edge, mirroring the upper one around the row's centre.
            var gradienteInferior = new LinearGradientBrush
            {
                EndPoint = new RelativePoint(0, 0, RelativeUnit.Relative),
                StartPoint = new RelativePoint(0, 1, RelativeUnit.Relative)
            };
            gradienteInferior.GradientStops.Add(new GradientStop(Color.FromUInt32(0x00FFFFFF), 0));
            gradienteInferior.GradientStops.Add(new GradientStop(Color.FromUInt32(0xFF43B6DB), 1));
            var marcadorInferior = new Border
            {
                IsVisible = false,
                BorderThickness = new Thickness(0, 0, 3, 0),
                Height = 18,
                Margin = new Thickness(0, 0, 0, 1.5),
                VerticalAlignment = VerticalAlignment.Bottom,
                BorderBrush = gradienteInferior
            };
            Grid.SetColumn(marcadorInferior, 8);
            grade.Children.Add(marcadorInferior);

            // The fixed width of 74 keeps column 10 from changing size as the percentage text
            // changes. The initial text uses a comma as the decimal separator, unlike the
            // culture-driven F2 values.
            var porcentagemErroDaDose = new TextBlock
            {
                IsVisible = false,
                Name = "PorcentagemErroDaDose",
                Width = 74,
                FontSize = 32,
                FontWeight = FontWeight.Normal,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                Foreground = Brushes.White,
                TextAlignment = TextAlignment.Center,
                Text = "0,0%"
            };
            // Setting Name alone does not make the element findable. Registering it in this row's
            // scope is what allows a lookup by "PorcentagemErroDaDose".
            escopoNomes.Register("PorcentagemErroDaDose", porcentagemErroDaDose);
            Grid.SetColumn(porcentagemErroDaDose, 10);
            grade.Children.Add(porcentagemErroDaDose);

            // Nothing is shown yet for the markers or the percentage. Other code must set
            // IsVisible and Text on them after this returns.
            return grade;
        }
    }
}
