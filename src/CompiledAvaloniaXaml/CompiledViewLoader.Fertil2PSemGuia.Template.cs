/*
 * Builds the visual tree for a control template in code: a fixed 1280 by 800 grid inside a
 * Viewbox, so the whole screen scales as one unit to the space it is given. Every data binding
 * goes through DoControle, which resolves its path against the templated parent, so commands, the
 * controller model, the map and the alarms all come from the control the template is applied to.
 * Children with PART_ names are registered in the name scope taken from the service provider, so
 * they can be looked up by name after the template is built. The grid has three rows: a header, an
 * indicator strip, and a main area where several panels are layered over the map by ZIndex.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Media.Immutable;
using Avalonia.Platform;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Velocimetros;
using Solribex.Apresentacao.Mapa3DLight.Avalonia;
using Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Components;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter;
using Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Componentes;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;

namespace CompiledAvaloniaXaml
{
    public partial class CompiledViewLoader
    {
        private partial class ControlTemplateBuilder
        {
            /// <summary>
            /// Asset URI for the header logo; it is opened with AssetLoader and decoded into a new
            /// Bitmap each time the template is built.
            /// </summary>
            private const string CaminhoLogo = "avares://Solribex.Maquina.Apresentacao.Avalonia/Assets/solribexLogo.png";

            /// <summary>
            /// The source is the templated parent, not the DataContext, so a path like
            /// "ModeloControlador.DadosNavegacao.Velocidade" is walked one property at a time from
            /// that parent. BindingMode.Default leaves the direction to the target property's own
            /// default, so display-only bindings below pass OneWay explicitly.
            /// </summary>
            private static Binding DoControle(string caminho, BindingMode modo = BindingMode.Default) =>
                new Binding(caminho) { Mode = modo, RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent) };

            /// <summary>
            /// The service provider supplies both the name scope and the context that
            /// StaticResourceExtension needs to resolve resource keys.
            /// </summary>
            public static object BuildTemplate(IServiceProvider serviceProvider)
            {
                // The as cast yields null when no INameScope service is available, which is why
                // every Register call below uses ?.; the parts are still built and added to the
                // tree in that case.
                var nomes = serviceProvider.GetService(typeof(INameScope)) as INameScope;
                // Local helper that resolves a resource key through the same service provider; it
                // is used for the alarm button's bell icon.
                object RecursoEstatico(string chave) => new StaticResourceExtension(chave).ProvideValue(serviceProvider);

                // Uniform stretch in both directions keeps the 1280 by 800 aspect ratio and scales
                // up or down; for example, in a 640 by 400 host everything renders at half size.
                var raiz = new Viewbox
                {
                    Stretch = Stretch.Uniform,
                    StretchDirection = StretchDirection.Both
                };

                // Row heights 110 + 70 + 620 add up to exactly the 800 px height. Children with no
                // Grid.SetRow call go into row 0.
                var grade = new Grid
                {
                    Width = 1280,
                    Height = 800,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Background = new ImmutableSolidColorBrush(0xFF040404),
                    RowDefinitions = new RowDefinitions("110,70,620")
                };
                raiz.Child = grade;

                // Cabeçalho: menu, logo e velocímetro
                var cabecalho = new Grid
                {
                    ColumnDefinitions = new ColumnDefinitions("110,1060,110")
                };
                // The header has no row set, so it sits in row 0. Its columns, 110 + 1060 + 110,
                // fill the full 1280 px width.
                grade.Children.Add(cabecalho);

                var menu = new MenuNavegacaoFertil
                {
                    Name = "PART_botaoSuperior",
                    HorizontalAlignment = HorizontalAlignment.Left,
                    ZIndex = 1
                };
                Grid.SetColumn(menu, 0);
                // Spanning columns 0 and 1 lets the menu extend past its 110 px column into the
                // logo column, and its ZIndex of 1 draws it over the logo where the two overlap.
                Grid.SetColumnSpan(menu, 2);
                // All six navigation commands come from the FertilizacaoBasica object on the
                // templated parent and use the default binding mode.
                menu.Bind(MenuNavegacaoFertil.ComandoDoseProperty, DoControle("FertilizacaoBasica.ComandoDose"));
                menu.Bind(MenuNavegacaoFertil.ComandoAlarmeProperty, DoControle("FertilizacaoBasica.ComandoAlarme"));
                menu.Bind(MenuNavegacaoFertil.ComandoTanqueProperty, DoControle("FertilizacaoBasica.ComandoTanque"));
                menu.Bind(MenuNavegacaoFertil.ComandoCalibracaoProperty, DoControle("FertilizacaoBasica.ComandoCalibracao"));
                menu.Bind(MenuNavegacaoFertil.ComandoSimulacaoProperty, DoControle("FertilizacaoBasica.ComandoSimulacao"));
                menu.Bind(MenuNavegacaoFertil.ComandoVoltarProperty, DoControle("FertilizacaoBasica.ComandoVoltar"));
                nomes?.Register("PART_botaoSuperior", menu);
                cabecalho.Children.Add(menu);

                // The 500 px width is centred within the 1060 px middle column.
                var logo = new Image
                {
                    Width = 500,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Source = new Bitmap(AssetLoader.Open(new Uri(CaminhoLogo)))
                };
                Grid.SetColumn(logo, 1);
                cabecalho.Children.Add(logo);

                // Its height equals the 110 px header row, and it sits right-aligned in the last
                // column.
                var velocimetro = new BarGraphicSpeedometer
                {
                    Height = 110,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    Padding = new Thickness(10)
                };
                Grid.SetColumn(velocimetro, 2);
                // The number of decimal places is fixed at 1 rather than bound.
                velocimetro.SetValue(BarGraphicSpeedometer.VDecimalPlacesProperty, 1);
                // Both values are one-way because the speedometer only displays them: the maximum
                // comes from the configuration and the current speed from the navigation data.
                velocimetro.Bind(BarGraphicSpeedometer.MaxSpeedProperty, DoControle("ModeloControlador.Configuracao.VelocidadeMaxima", BindingMode.OneWay));
                velocimetro.Bind(BarGraphicSpeedometer.SpeedProperty, DoControle("ModeloControlador.DadosNavegacao.Velocidade", BindingMode.OneWay));
                cabecalho.Children.Add(velocimetro);

                // Indicadores
                var indicadores = new IndicadoresNavegacao
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Top,
                    ZIndex = 1,
                    Margin = new Thickness(10, 0, 10, 0)
                };
                // Row 1 is the 70 px strip below the header, and the 10 px side margins keep the
                // indicators off the screen edges.
                Grid.SetRow(indicadores, 1);

                // Each label is a fixed string from StringsFertil, while each value is bound.
                indicadores.SetValue(IndicadoresNavegacao.Nome1Property, StringsFertil.Data);
                var valorData = DoControle("ModeloControlador.StatusControlador.Tarefa.DataInicio", BindingMode.OneWay);
                // The converter turns the task's start date into display text; the label and
                // value pairs 1 to 4 must stay in matching order.
                valorData.Converter = ConvertersFertil.DataConverter;
                indicadores.Bind(IndicadoresNavegacao.Valor1Property, valorData);

                indicadores.SetValue(IndicadoresNavegacao.Nome2Property, StringsFertil.AreaAplicada);
                var valorArea = DoControle("ModeloControlador.Indicadores.AreaAplicada", BindingMode.OneWay);
                // StringFormat gives two decimals and a unit; for example, an area of 12.345 is
                // shown as 12.35 ha, using the current culture's decimal separator.
                valorArea.StringFormat = "{0:F2} ha";
                indicadores.Bind(IndicadoresNavegacao.Valor2Property, valorArea);

                indicadores.SetValue(IndicadoresNavegacao.Nome3Property, StringsFertil.Trabalhado);
                var valorRendimento = DoControle("ModeloControlador.Indicadores.Rendimento", BindingMode.OneWay);
                // Formatted like the area, but with the unit ha/h.
                valorRendimento.StringFormat = "{0:F2} ha/h";
                indicadores.Bind(IndicadoresNavegacao.Valor3Property, valorRendimento);

                indicadores.SetValue(IndicadoresNavegacao.Nome4Property, StringsFertil.TempoTotal);
                var valorTempo = DoControle("ModeloControlador.Indicadores.TempoTotal", BindingMode.OneWay);
                // The total time uses a converter rather than a format string to produce its text.
                valorTempo.Converter = ConvertersFertil.SecondToHourToStringConverter;
                indicadores.Bind(IndicadoresNavegacao.Valor4Property, valorTempo);
                grade.Children.Add(indicadores);

                // Painel direito: corte e status
                var painelDireito = new StackPanel
                {
                    VerticalAlignment = VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    Margin = new Thickness(10),
                    Spacing = 20,
                    ZIndex = 1
                };
                // Row 2 is the 620 px main area. This panel, the map, and every overlay that
                // follows share that row, and ZIndex decides which draws on top.
                Grid.SetRow(painelDireito, 2);
                grade.Children.Add(painelDireito);

                // The button shows CorteAtivo through a one-way VIsChecked binding while clicking
                // runs ComandoCorte, so its checked look follows the model rather than the click.
                var botaoCorte = new VStatusButton
                {
                    Name = "PART_botaoCorte",
                    Width = 120,
                    Height = 120,
                    CornerRadius = new CornerRadius(16)
                };
                nomes?.Register("PART_botaoCorte", botaoCorte);
                botaoCorte.SetValue(VStatusButton.DefaultIconTypeProperty, IconType.Corte);
                botaoCorte.Bind(Button.CommandProperty, DoControle("FertilizacaoBasica.ComandoCorte"));
                botaoCorte.Bind(VStatusButton.VIsCheckedProperty, DoControle("ModeloControlador.StatusControlador.CorteAtivo", BindingMode.OneWay));
                painelDireito.Children.Add(botaoCorte);

                // Starts hidden, and IsVisible has no binding; the panel is registered as
                // PART_panelStatus, so it can be found by that name.
                var painelStatus = new InfoControladorStatus
                {
                    Name = "PART_panelStatus",
                    IsVisible = false
                };
                nomes?.Register("PART_panelStatus", painelStatus);
                painelStatus.Bind(InfoControladorStatus.StatusControladorProperty, DoControle("ModeloControlador.StatusControlador"));
                painelDireito.Children.Add(painelStatus);

                // Botão de aplicação
                var painelAplicacao = new Panel
                {
                    Margin = new Thickness(0, 0, 10, 10),
                    HorizontalAlignment = HorizontalAlignment.Right,
                    VerticalAlignment = VerticalAlignment.Bottom
                };
                // Placed in the bottom-right corner of row 2, 10 px in from the right and bottom
                // edges.
                Grid.SetRow(painelAplicacao, 2);
                grade.Children.Add(painelAplicacao);

                // Unlike the cut button, this button has no Name and is not registered, so it
                // cannot be looked up by name.
                var botaoAplicacao = new VStatusButton
                {
                    Width = 120,
                    Height = 120
                };
                botaoAplicacao.Bind(Button.CommandProperty, DoControle("FertilizacaoBasica.ComandoAplicacao"));
                botaoAplicacao.CornerRadius = new CornerRadius(16);
                botaoAplicacao.SetValue(VStatusButton.DefaultIconTypeProperty, IconType.Padrao);
                botaoAplicacao.Bind(VStatusButton.VIsCheckedProperty, DoControle("ModeloControlador.StatusControlador.AplicacaoAtiva", BindingMode.OneWay));
                painelAplicacao.Children.Add(botaoAplicacao);

                // Mapa
                var gradeMapa = new Grid
                {
                    Height = 700,
                    VerticalAlignment = VerticalAlignment.Top,
                    Width = 1280,
                    ZIndex = -1
                };
                // At 700 px, this grid is 80 px taller than the 620 px row it sits in. Its ZIndex
                // of -1 places it beneath the panels that have ZIndex 1.
                Grid.SetRow(gradeMapa, 2);
                grade.Children.Add(gradeMapa);

                var mapa = new Mapa3DLightComponent
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch
                };
                // OneWayToSource makes the map component push its IMapa value into the templated
                // parent's Mapa property. ControleMapa, lower down, reads Mapa back, so the two
                // controls are connected through the parent.
                mapa.Bind(Mapa3DLightComponent.IMapaProperty, DoControle("Mapa", BindingMode.OneWayToSource));
                mapa.VerticalAlignment = VerticalAlignment.Stretch;
                gradeMapa.Children.Add(mapa);

                // Painel esquerdo: tempo, dose e alarme
                var painelEsquerdo = new StackPanel
                {
                    VerticalAlignment = VerticalAlignment.Top,
                    Margin = new Thickness(10),
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Spacing = 20,
                    ZIndex = 1
                };
                // This panel shares row 2 with the map, and its ZIndex of 1 draws it above.
                Grid.SetRow(painelEsquerdo, 2);
                grade.Children.Add(painelEsquerdo);

                var painelTempo = new InfoTempoFertil
                {
                    Name = "PART_panelTempo",
                    IsVisible = true
                };
                nomes?.Register("PART_panelTempo", painelTempo);
                // Both info panels receive the whole ModeloControlador object rather than
                // individual values.
                painelTempo.Bind(InfoTempoFertil.ModeloControladorProperty, DoControle("ModeloControlador"));
                painelEsquerdo.Children.Add(painelTempo);

                var painelDose = new InfoDoseFertil2P
                {
                    Name = "PART_panelDose",
                    IsVisible = true
                };
                nomes?.Register("PART_panelDose", painelDose);
                painelDose.Bind(InfoDoseFertil2P.ModeloControladorProperty, DoControle("ModeloControlador"));
                painelEsquerdo.Children.Add(painelDose);

                // Starts hidden, with its click bound to the parent's Atualizar command.
                var botaoAlarme = new VButton
                {
                    IsVisible = false,
                    Name = "PART_panelAlarme"
                };
                nomes?.Register("PART_panelAlarme", botaoAlarme);
                botaoAlarme.Bind(Button.CommandProperty, DoControle("Atualizar"));
                // The same bell resource is used for the normal and pressed states; only the icon
                // foreground changes, 0xFF43B6DB normally and black when pressed.
                botaoAlarme.SetValue(VButton.VNormalIconOneProperty, RecursoEstatico("sino"));
                botaoAlarme.SetValue(VButton.VPressedIconOneProperty, RecursoEstatico("sino"));
                // A 72 by 54 icon inside a 120 by 120 button, the same outer size as the other
                // square buttons.
                botaoAlarme.VIconOneHeight = 54;
                botaoAlarme.VIconOneWidth = 72;
                botaoAlarme.SetValue(VButton.VIconPressedForegroundProperty, new ImmutableSolidColorBrush(0xFF000000));
                botaoAlarme.SetValue(VButton.VIconNormalForegroundProperty, new ImmutableSolidColorBrush(0xFF43B6DB));
                botaoAlarme.Height = 120;
                botaoAlarme.Width = 120;
                botaoAlarme.SetValue(VButton.VBorderThicknessProperty, new Thickness(2));
                botaoAlarme.SetValue(VButton.VCornerRadiusProperty, new CornerRadius(16));
                // The d suffix passes a double rather than an int as the boxed value.
                botaoAlarme.SetValue(VButton.VFontSizeProperty, 32d);
                botaoAlarme.SetValue(VButton.VFontWeightProperty, FontWeight.SemiBold);
                botaoAlarme.SetValue(VButton.VNormalBackgroundProperty, new ImmutableSolidColorBrush(0xFF000000));
                botaoAlarme.SetValue(VButton.VNormalBorderBrushProperty, new ImmutableSolidColorBrush(0xFF9DFDFF));
                botaoAlarme.SetValue(VButton.VNormalForegroundProperty, new ImmutableSolidColorBrush(0xFF9DFDFF));
                botaoAlarme.SetValue(VButton.VPressedBackgroundProperty, new ImmutableSolidColorBrush(0xFF43B6DB));
                botaoAlarme.SetValue(VButton.VPressedForegroundProperty, new ImmutableSolidColorBrush(0xFF000000));
                botaoAlarme.SetValue(VButton.VTextHorizontalAlignmentProperty, HorizontalAlignment.Center);
                botaoAlarme.SetValue(VButton.VTextVerticalAlignmentProperty, VerticalAlignment.Center);
                botaoAlarme.VerticalAlignment = VerticalAlignment.Bottom;
                painelEsquerdo.Children.Add(botaoAlarme);

                // Controle do mapa
                var controleMapa = new ControleMapa
                {
                    Name = "PART_cortroleMapa",
                    Margin = new Thickness(10, 0, 0, 10),
                    VerticalAlignment = VerticalAlignment.Bottom
                };
                // The registered name must match the Name string exactly, character for character,
                // for a lookup to succeed.
                nomes?.Register("PART_cortroleMapa", controleMapa);
                Grid.SetRow(controleMapa, 2);
                // Reads the Mapa value that the map component pushes to the parent.
                controleMapa.Bind(ControleMapa.IMapaProperty, DoControle("Mapa"));
                grade.Children.Add(controleMapa);

                // Controle das seções
                var controleSecoes = new ControleSecoes
                {
                    Name = "PART_controleSecoes",
                    ZIndex = -1,
                    Margin = new Thickness(0, 0, 0, 10)
                };
                nomes?.Register("PART_controleSecoes", controleSecoes);
                Grid.SetRow(controleSecoes, 2);
                // Sections and the section command both come from the parent; the sections binding
                // uses the default mode.
                controleSecoes.Bind(ControleSecoes.SecoesProperty, DoControle("ModeloControlador.StatusControlador.Secoes"));
                controleSecoes.Bind(ControleSecoes.CommandProperty, DoControle("FertilizacaoBasica.ComandoSecao"));
                // A binding with a constant Source and no path hands the string "7" to the target,
                // and the binding converts it to the property's type.
                controleSecoes.Bind(ControleSecoes.QuantidadeVisivelProperty, new Binding { Source = "7" });
                controleSecoes.SetValue(ControleSecoes.CalcularEnableProperty, false);
                // An alpha of 00 makes the background fully transparent, so the map shows through
                // behind the section controls.
                controleSecoes.Background = new ImmutableSolidColorBrush(0x00FFFFFF);
                controleSecoes.HorizontalAlignment = HorizontalAlignment.Center;
                controleSecoes.VerticalAlignment = VerticalAlignment.Bottom;
                grade.Children.Add(controleSecoes);

                // Alarmes
                var alarmes = new AlarmeNavegacao();
                // The spans reach past the grid's last row and column, so the alarm overlay covers
                // the whole grid. It is added last among the children.
                Grid.SetRowSpan(alarmes, 4);
                Grid.SetColumnSpan(alarmes, 4);
                // The item limit is fixed at 4, and the StringsFertil ResourceManager is passed so
                // alarm texts can be looked up there.
                alarmes.SetValue(AlarmeNavegacao.MaxItemsProperty, 4);
                alarmes.SetValue(AlarmeNavegacao.TraducoesProperty, StringsFertil.ResourceManager);
                alarmes.Bind(AlarmeNavegacao.AlarmesProperty, DoControle("Alarmes"));
                grade.Children.Add(alarmes);

                // The Viewbox, not the grid, is returned as the template root, so the scaling
                // applies to the whole tree.
                return raiz;
            }
        }
    }
}
