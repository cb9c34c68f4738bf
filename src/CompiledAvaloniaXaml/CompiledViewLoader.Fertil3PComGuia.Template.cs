/*
 * Builds the visual tree for a guidance screen entirely in code and returns its root: a Viewbox
 * that scales a fixed 1280×800 grid. The grid holds a light bar and top menu with a speedometer,
 * an indicator strip, left and right side panels, a 3D map with its controls, a file-import
 * dialog, an import-progress text and an alarm overlay. Plain values go through Definir at
 * Template priority. Data comes from bindings to the templated parent (DoPai) or to other named
 * elements in the same name scope (DoElemento). Registrar names each element that such element
 * bindings, or outside code, refer to. The map instance flows from the map component into the
 * parent's "Mapa" and from there into the map controls.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.Velocimetros;
using Solribex.Apresentacao.Graficos.Avalonia;
using Solribex.Apresentacao.Mapa3DLight.Avalonia;
using Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Components;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter;
using Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Componentes;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorNavegacao.Apresentacao.Componentes;
using Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao;

namespace CompiledAvaloniaXaml;

public partial class CompiledViewLoader
{
    private partial class PageBuildClosure
    {
        /// <summary>
        /// Returns the Viewbox root typed as object. The provider may be null, because the name
        /// scope lookup uses a null-conditional call. Every element is created, parented and
        /// configured in one pass, and the order of Children.Add calls sets default drawing order
        /// among siblings with equal ZIndex.
        /// </summary>
        public static object BuildTree(IServiceProvider serviceProvider)
        {
            // Every named element is registered here so that ElementName bindings such as
            // "PART_barraDireita" can find it. When no scope comes from the provider, a fresh
            // NameScope is attached to the root below, so those lookups still resolve within
            // this tree.
            var nomes = serviceProvider?.GetService(typeof(INameScope)) as INameScope;

            #region Raiz

            var viewbox = new Viewbox();
            // Assigning inside the call keeps nomes non-null for every Registrar and DoElemento
            // call below, and Registrar calls Register without a null check.
            if (nomes == null)
                NameScope.SetNameScope(viewbox, nomes = new NameScope());
            // Uniform with Both scales the fixed grid up or down while keeping its aspect ratio.
            // For example, in 640×480 of space the scale is min(640/1280, 480/800) = 0.5, giving a
            // 640×400 area.
            Definir(viewbox, Viewbox.StretchProperty, Stretch.Uniform);
            Definir(viewbox, Viewbox.StretchDirectionProperty, StretchDirection.Both);

            var grade = new Grid();
            viewbox.Child = grade;
            Definir(grade, Layoutable.HeightProperty, 800d);
            Definir(grade, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            // The rows add up to 110 + 70 + 620 = 800, matching the grid height. Row 0 holds the
            // light bar and top menu, row 1 the indicators, and row 2 the map and overlays.
            grade.RowDefinitions = new RowDefinitions("110,70,620");
            Definir(grade, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Stretch);
            Definir(grade, Layoutable.WidthProperty, 1280d);

            #endregion

            #region Barra de luz

            // Sets no Grid.Row, so the border sits in row 0. It is 110 tall to fill that row and
            // centered at 717 wide between the menu and the speedometer.
            var bordaBarraDeLuz = new Border();
            grade.Children.Add(bordaBarraDeLuz);
            Definir(bordaBarraDeLuz, Layoutable.HeightProperty, 110d);
            Definir(bordaBarraDeLuz, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            Definir(bordaBarraDeLuz, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Top);
            Definir(bordaBarraDeLuz, Layoutable.WidthProperty, 717d);

            var barraDeLuz = new LightbarUI();
            bordaBarraDeLuz.Child = barraDeLuz;
            // Distance is read one-way from the parent's guidance data. The point spacing uses
            // BindingMode.Default, so its direction is whatever LightbarUI declares for that
            // property.
            barraDeLuz.Bind(LightbarUI.DistanceProperty, DoPai("ModeloNavegacao.Guia.Distancia", BindingMode.OneWay));
            barraDeLuz.Bind(LightbarUI.DistanciaEntrePontosBarraDeLuzProperty, DoPai("ModeloNavegacao.Configuracao.DistanciaEntrePontosBarraDeLuz"));
            barraDeLuz.ExponentialArrowColorCalculation = true;
            barraDeLuz.MinimumDistanceInCm = 1f;
            barraDeLuz.NumberOfDigits = 2;
            barraDeLuz.UseMeter = true;

            #endregion

            #region Menu superior

            // Columns add up to 110 + 1060 + 110 = 1280, the full grid width, with the speedometer
            // alone in the last 110-px column.
            var gradeSuperior = new Grid();
            grade.Children.Add(gradeSuperior);
            gradeSuperior.ColumnDefinitions = new ColumnDefinitions("110,1060,110");
            Definir(gradeSuperior, Grid.RowProperty, 0);

            // Spans columns 0–1 (1170 px) and uses ZIndex 1 to draw over siblings in this grid.
            // Every command except the import command comes from the parent. The import command is
            // the OpenDialogCommand of the DialogHost created in the import region further down.
            var menu = new MenuNavegacaoFertil();
            gradeSuperior.Children.Add(menu);
            menu.Bind(MenuNavegacaoFertil.ComandoAlarmeProperty, DoPai("FertilizacaoBasica.ComandoAlarme"));
            menu.Bind(MenuNavegacaoFertil.ComandoCalibracaoProperty, DoPai("FertilizacaoBasica.ComandoCalibracao"));
            menu.Bind(MenuNavegacaoFertil.ComandoDoseProperty, DoPai("FertilizacaoBasica.ComandoDose"));
            menu.Bind(MenuNavegacaoFertil.ComandoImportarShpProperty, DoElemento(nomes, "PART_ImportarArquivosPopUp", "OpenDialogCommand"));
            menu.Bind(MenuNavegacaoFertil.ComandoInformacaoGpsProperty, DoPai("FertilizacaoBasica.ComandoInformacaoGps"));
            menu.Bind(MenuNavegacaoFertil.ComandoSimulacaoProperty, DoPai("FertilizacaoBasica.ComandoSimulacao"));
            menu.Bind(MenuNavegacaoFertil.ComandoTanqueProperty, DoPai("FertilizacaoBasica.ComandoTanque"));
            menu.Bind(MenuNavegacaoFertil.ComandoVoltarProperty, DoPai("FertilizacaoBasica.ComandoVoltar"));
            Definir(menu, Grid.ColumnProperty, 0);
            Definir(menu, Grid.ColumnSpanProperty, 2);
            Definir(menu, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Left);
            Definir(menu, Visual.ZIndexProperty, 1);
            Registrar(nomes, menu, "PART_botaoSuperior");

            // Height 110 matches row 0, and the maximum and current speed are both read one-way
            // from the parent's controller model.
            var velocimetro = new BarGraphicSpeedometer();
            gradeSuperior.Children.Add(velocimetro);
            Definir(velocimetro, Grid.ColumnProperty, 2);
            Definir(velocimetro, Layoutable.HeightProperty, 110d);
            Definir(velocimetro, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right);
            velocimetro.Bind(BarGraphicSpeedometer.MaxSpeedProperty, DoPai("ModeloControlador.Configuracao.VelocidadeMaxima", BindingMode.OneWay));
            Definir(velocimetro, TemplatedControl.PaddingProperty, new Thickness(10d, 10d, 10d, 10d));
            velocimetro.Bind(BarGraphicSpeedometer.SpeedProperty, DoPai("ModeloControlador.DadosNavegacao.Velocidade", BindingMode.OneWay));
            Definir(velocimetro, BarGraphicSpeedometer.VDecimalPlacesProperty, 1);

            #endregion

            #region Indicadores

            // Names 1–5 pair with values 1–5 bound below. Only slots 2 and 4 get units, so the
            // date, line and total-time slots show no unit text.
            var indicadores = new IndicadoresNavegacaoFertil();
            grade.Children.Add(indicadores);
            Definir(indicadores, Grid.RowProperty, 1);
            Definir(indicadores, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Left);
            Definir(indicadores, IndicadoresNavegacaoFertil.Nome1Property, StringsFertil.Data);
            Definir(indicadores, IndicadoresNavegacaoFertil.Nome2Property, StringsFertil.AreaAplicada);
            Definir(indicadores, IndicadoresNavegacaoFertil.Nome3Property, StringsNavegacao.Linha);
            Definir(indicadores, IndicadoresNavegacaoFertil.Nome4Property, StringsFertil.Trabalhado);
            Definir(indicadores, IndicadoresNavegacaoFertil.Nome5Property, StringsFertil.TempoTotal);
            Definir(indicadores, IndicadoresNavegacaoFertil.Unit2Property, "ha");
            Definir(indicadores, IndicadoresNavegacaoFertil.Unit4Property, "ha/h");

            // Each value binding is built as a separate object so its Converter or StringFormat
            // can be set before Bind applies it.
            var valorData = DoPai("ModeloControlador.StatusControlador.Tarefa.DataInicio", BindingMode.OneWay);
            valorData.Converter = ConvertersFertil.DataConverter;
            indicadores.Bind(IndicadoresNavegacaoFertil.Valor1Property, valorData);

            var valorArea = DoPai("ModeloControlador.Indicadores.AreaAplicada", BindingMode.OneWay);
            // F2 gives two decimals, so an area of 3.14159 displays as "3.14" followed by the "ha"
            // unit.
            valorArea.StringFormat = "{0:F2}";
            indicadores.Bind(IndicadoresNavegacaoFertil.Valor2Property, valorArea);

            // Bound raw, with neither converter nor format, so the line value is shown as the
            // binding renders it.
            indicadores.Bind(IndicadoresNavegacaoFertil.Valor3Property, DoPai("ModeloNavegacao.Linhas.LinhaAtual", BindingMode.OneWay));

            var valorRendimento = DoPai("ModeloControlador.Indicadores.Rendimento", BindingMode.OneWay);
            valorRendimento.StringFormat = "{0:F2}";
            indicadores.Bind(IndicadoresNavegacaoFertil.Valor4Property, valorRendimento);

            var valorTempo = DoPai("ModeloControlador.Indicadores.TempoTotal", BindingMode.OneWay);
            valorTempo.Converter = ConvertersFertil.SecondToHourToStringConverter;
            indicadores.Bind(IndicadoresNavegacaoFertil.Valor5Property, valorTempo);

            Definir(indicadores, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center);
            Definir(indicadores, Visual.ZIndexProperty, 1);

            #endregion

            #region Painel direito

            // Visible only while the right bar's MenuDireitaVisible is false, because "!" negates
            // the path. The application panel below uses the same condition, so both hide together
            // when the right menu opens.
            var painelDireito = new StackPanel();
            grade.Children.Add(painelDireito);
            Definir(painelDireito, Grid.RowProperty, 2);
            Definir(painelDireito, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right);
            painelDireito.Bind(Visual.IsVisibleProperty, DoElemento(nomes, "PART_barraDireita", "!MenuDireitaVisible"));
            Definir(painelDireito, Layoutable.MarginProperty, new Thickness(10d, 10d, 10d, 10d));
            Definir(painelDireito, StackPanel.SpacingProperty, 20d);
            Definir(painelDireito, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Top);
            Definir(painelDireito, Visual.ZIndexProperty, 1);

            // The command and the checked state come from separate parent paths. The checked state
            // is one-way, so clicking does not write CorteAtivo back; it only runs the command.
            var botaoCorte = new VStatusButton();
            painelDireito.Children.Add(botaoCorte);
            botaoCorte.Bind(Button.CommandProperty, DoPai("FertilizacaoBasica.ComandoCorte"));
            Definir(botaoCorte, TemplatedControl.CornerRadiusProperty, new CornerRadius(16d, 16d, 16d, 16d));
            Definir(botaoCorte, VStatusButton.DefaultIconTypeProperty, IconType.Corte);
            Definir(botaoCorte, Layoutable.HeightProperty, 120d);
            botaoCorte.Bind(VStatusButton.VIsCheckedProperty, DoPai("ModeloControlador.StatusControlador.CorteAtivo", BindingMode.OneWay));
            Definir(botaoCorte, Layoutable.WidthProperty, 120d);
            Registrar(nomes, botaoCorte, "PART_botaoCorte");

            // Starts hidden but is still named, because the right bar's BotaoMenuDireitaVisible
            // binds to the negation of this element's IsExpanded.
            var painelStatus = new InfoControladorStatus();
            painelDireito.Children.Add(painelStatus);
            Definir(painelStatus, Visual.IsVisibleProperty, false);
            painelStatus.Bind(InfoControladorStatus.StatusControladorProperty, DoPai("ModeloControlador.StatusControlador"));
            Registrar(nomes, painelStatus, "PART_panelStatus");

            // Placed directly in the root grid's row 2 rather than the right panel, bottom-aligned
            // at 600 of the row's 620 px. The realign-button hit test follows the map controls'
            // AerialViewMode, negated, and that element is created later in this method.
            var barraDireita = new MenuDireitaGuia();
            grade.Children.Add(barraDireita);
            barraDireita.Bind(MenuDireitaGuia.BotaoMenuDireitaVisibleProperty, DoElemento(nomes, "PART_panelStatus", "!IsExpanded", BindingMode.OneWay));
            barraDireita.Bind(MenuDireitaGuia.BotaoRealinharHitTestVisibleProperty, DoElemento(nomes, "PART_cortroleMapa", "!AerialViewMode", BindingMode.OneWay));
            Definir(barraDireita, MenuDireitaGuia.ButtonMarginProperty, new Thickness(0d, 60d, 10d, 0d));
            Definir(barraDireita, Grid.RowProperty, 2);
            Definir(barraDireita, Layoutable.HeightProperty, 600d);
            // Disables the right menu whenever the parent's line list reports Vazio as true.
            barraDireita.Bind(MenuDireitaGuia.MenuDireitaEnabledProperty, DoPai("!ModeloNavegacao.Linhas.Vazio"));
            barraDireita.Bind(MenuDireitaGuia.ModeloControladorVeiculoProperty, DoPai("ModeloNavegacao"));
            Definir(barraDireita, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom);
            Registrar(nomes, barraDireita, "PART_barraDireita");

            // A separate bottom-right Panel keeps the application button apart from the
            // top-aligned right stack, with a 10-px gap to the right and bottom edges.
            var painelAplicacao = new Panel();
            grade.Children.Add(painelAplicacao);
            Definir(painelAplicacao, Grid.RowProperty, 2);
            Definir(painelAplicacao, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right);
            painelAplicacao.Bind(Visual.IsVisibleProperty, DoElemento(nomes, "PART_barraDireita", "!MenuDireitaVisible"));
            Definir(painelAplicacao, Layoutable.MarginProperty, new Thickness(0d, 0d, 10d, 10d));
            Definir(painelAplicacao, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom);

            var botaoAplicacao = new VStatusButton();
            painelAplicacao.Children.Add(botaoAplicacao);
            botaoAplicacao.Bind(Button.CommandProperty, DoPai("FertilizacaoBasica.ComandoAplicacao"));
            Definir(botaoAplicacao, TemplatedControl.CornerRadiusProperty, new CornerRadius(16d, 16d, 16d, 16d));
            Definir(botaoAplicacao, VStatusButton.DefaultIconTypeProperty, IconType.Play);
            Definir(botaoAplicacao, Layoutable.HeightProperty, 120d);
            // As with the cut button, the checked look mirrors AplicacaoAtiva one-way while the
            // click runs the parent's command.
            botaoAplicacao.Bind(VStatusButton.VIsCheckedProperty, DoPai("ModeloControlador.StatusControlador.AplicacaoAtiva", BindingMode.OneWay));
            Definir(botaoAplicacao, Layoutable.WidthProperty, 120d);

            #endregion

            #region Mapa

            // Top-aligned at 700 tall and 1280 wide. ZIndex -1 draws the map behind every other
            // row-2 child, since those use ZIndex 0 or 1.
            var gradeMapa = new Grid();
            grade.Children.Add(gradeMapa);
            Definir(gradeMapa, Grid.RowProperty, 2);
            Definir(gradeMapa, Layoutable.HeightProperty, 700d);
            Definir(gradeMapa, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Top);
            Definir(gradeMapa, Layoutable.WidthProperty, 1280d);
            Definir(gradeMapa, Visual.ZIndexProperty, -1);

            var mapa = new Mapa3DLightComponent();
            gradeMapa.Children.Add(mapa);
            Definir(mapa, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            // OneWayToSource makes the component push its own IMapa value into the parent's Mapa.
            // ControleMapa then binds to that same path to receive the instance, so the map
            // controls act on this map through the parent.
            mapa.Bind(Mapa3DLightComponent.IMapaProperty, DoPai("Mapa", BindingMode.OneWayToSource));
            Definir(mapa, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Stretch);
            Registrar(nomes, mapa, "PART_Mapa3DLightComponent");

            #endregion

            #region Painel esquerdo

            // The left stack mirrors the right one: a 10-px margin, 20-px spacing, top alignment
            // and ZIndex 1 above the map.
            var painelEsquerdo = new StackPanel();
            grade.Children.Add(painelEsquerdo);
            Definir(painelEsquerdo, Grid.RowProperty, 2);
            Definir(painelEsquerdo, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Left);
            Definir(painelEsquerdo, Layoutable.MarginProperty, new Thickness(10d, 10d, 10d, 10d));
            Definir(painelEsquerdo, StackPanel.SpacingProperty, 20d);
            Definir(painelEsquerdo, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Top);
            Definir(painelEsquerdo, Visual.ZIndexProperty, 1);

            // Both info panels receive the whole controller model rather than single values, and
            // each is explicitly set visible at Template priority.
            var painelTempo = new InfoTempoFertil();
            painelEsquerdo.Children.Add(painelTempo);
            Definir(painelTempo, Visual.IsVisibleProperty, true);
            painelTempo.Bind(InfoTempoFertil.ModeloControladorProperty, DoPai("ModeloControlador"));
            Registrar(nomes, painelTempo, "PART_panelTempo");

            var painelDose = new InfoDoseFertil3P();
            painelEsquerdo.Children.Add(painelDose);
            Definir(painelDose, Visual.IsVisibleProperty, true);
            painelDose.Bind(InfoDoseFertil3P.ModeloControladorProperty, DoPai("ModeloControlador"));
            Registrar(nomes, painelDose, "PART_panelDose");

            // A named button that starts hidden and runs the parent's "Atualizar" command. Normal
            // and pressed states each get their own brushes and the same "sino" icon resource.
            var painelAlarme = new VButton();
            painelEsquerdo.Children.Add(painelAlarme);
            painelAlarme.Bind(Button.CommandProperty, DoPai("Atualizar"));
            Definir(painelAlarme, Layoutable.HeightProperty, 120d);
            Definir(painelAlarme, Visual.IsVisibleProperty, false);
            Definir(painelAlarme, VButton.VBorderThicknessProperty, new Thickness(2d, 2d, 2d, 2d));
            Definir(painelAlarme, VButton.VCornerRadiusProperty, new CornerRadius(16d, 16d, 16d, 16d));
            Definir(painelAlarme, VButton.VFontSizeProperty, 32d);
            Definir(painelAlarme, VButton.VFontWeightProperty, FontWeight.SemiBold);
            // Explicit IBrush type arguments are needed because the value is an
            // ImmutableSolidColorBrush, while Definir's T must match the property's value type.
            Definir<IBrush>(painelAlarme, VButton.VIconNormalForegroundProperty, new ImmutableSolidColorBrush(0xFF43B6DBu));
            painelAlarme.VIconOneHeight = 54d;
            painelAlarme.VIconOneWidth = 72d;
            Definir<IBrush>(painelAlarme, VButton.VIconPressedForegroundProperty, new ImmutableSolidColorBrush(0xFF000000u));
            Definir<IBrush>(painelAlarme, VButton.VNormalBackgroundProperty, new ImmutableSolidColorBrush(0xFF000000u));
            Definir<IBrush>(painelAlarme, VButton.VNormalBorderBrushProperty, new ImmutableSolidColorBrush(0xFF9DFDFFu));
            Definir<IBrush>(painelAlarme, VButton.VNormalForegroundProperty, new ImmutableSolidColorBrush(0xFF9DFDFFu));
            // The resource comes back as object, so it is set through SetValue directly rather
            // than Definir, still at Template priority.
            painelAlarme.SetValue(VButton.VNormalIconOneProperty, RecursoEstatico("sino", serviceProvider), BindingPriority.Template);
            Definir<IBrush>(painelAlarme, VButton.VPressedBackgroundProperty, new ImmutableSolidColorBrush(0xFF43B6DBu));
            Definir<IBrush>(painelAlarme, VButton.VPressedForegroundProperty, new ImmutableSolidColorBrush(0xFF000000u));
            painelAlarme.SetValue(VButton.VPressedIconOneProperty, RecursoEstatico("sino", serviceProvider), BindingPriority.Template);
            Definir(painelAlarme, VButton.VTextHorizontalAlignmentProperty, HorizontalAlignment.Center);
            Definir(painelAlarme, VButton.VTextVerticalAlignmentProperty, VerticalAlignment.Center);
            Definir(painelAlarme, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom);
            Definir(painelAlarme, Layoutable.WidthProperty, 120d);
            Registrar(nomes, painelAlarme, "PART_panelAlarme");

            #endregion

            #region Controles do mapa

            // The name "PART_cortroleMapa" is also used by the element bindings on the right bar
            // and in the section visibility MultiBinding, so renaming it means changing all three
            // places.
            var controleMapa = new ControleMapa();
            grade.Children.Add(controleMapa);
            Definir(controleMapa, Grid.RowProperty, 2);
            controleMapa.Bind(ControleMapa.IMapaProperty, DoPai("Mapa"));
            Definir(controleMapa, Layoutable.MarginProperty, new Thickness(10d, 0d, 0d, 10d));
            Definir(controleMapa, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom);
            Registrar(nomes, controleMapa, "PART_cortroleMapa");

            var controleSecoes = new ControleSecoes();
            grade.Children.Add(controleSecoes);
            // Alpha byte 0x00 makes this background fully transparent, so the map shows through
            // behind the section strip.
            Definir<IBrush>(controleSecoes, TemplatedControl.BackgroundProperty, new ImmutableSolidColorBrush(0x00FFFFFFu));
            Definir(controleSecoes, ControleSecoes.CalcularEnableProperty, false);
            controleSecoes.Bind(ControleSecoes.CommandProperty, DoPai("FertilizacaoBasica.ComandoSecao"));
            Definir(controleSecoes, Grid.RowProperty, 2);
            Definir(controleSecoes, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            Definir(controleSecoes, Layoutable.MarginProperty, new Thickness(0d, 0d, 0d, 10d));
            // A Binding whose Source is the string "7" and which has no path, so the target
            // receives that constant rather than a value from the parent.
            controleSecoes.Bind(ControleSecoes.QuantidadeVisivelProperty, new Binding { Source = "7" });
            controleSecoes.Bind(ControleSecoes.SecoesProperty, DoPai("ModeloControlador.StatusControlador.Secoes"));
            Definir(controleSecoes, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom);
            // ZIndex -1 is equal to the map grid's, and this control is added later, so it draws
            // above the map but below the ZIndex 0 and 1 overlays.
            Definir(controleSecoes, Visual.ZIndexProperty, -1);
            Registrar(nomes, controleSecoes, "PART_controleSecoes");

            // And yields true only if every input is true. With the map controls not expanded and
            // the realign menu hidden, the inputs are true and true, so the sections show; either
            // one becoming true hides them.
            var secoesVisiveis = new MultiBinding { Converter = BoolConverters.And };
            secoesVisiveis.Bindings.Add(DoElemento(nomes, "PART_cortroleMapa", "!IsExpanded"));
            secoesVisiveis.Bindings.Add(DoElemento(nomes, "PART_barraDireita", "!MenuRealinharVisible"));
            controleSecoes.Bind(Visual.IsVisibleProperty, secoesVisiveis);

            #endregion

            #region Importacao de arquivos

            // Spans rows 1–2 and is centered there. Its dialog content comes from the
            // "PopUpImportarArquivos" static resource, and the top menu opens it through its
            // OpenDialogCommand.
            var importarArquivos = new DialogHost();
            grade.Children.Add(importarArquivos);
            importarArquivos.SetValue(DialogHost.DialogContentTemplateProperty, RecursoEstatico("PopUpImportarArquivos", serviceProvider), BindingPriority.Template);
            Definir(importarArquivos, Grid.RowProperty, 1);
            Definir(importarArquivos, Grid.RowSpanProperty, 2);
            Definir(importarArquivos, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            Definir(importarArquivos, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center);
            Registrar(nomes, importarArquivos, "PART_ImportarArquivosPopUp");

            // Occupies the same centered area as the import dialog and is shown only while the
            // parent's ImportandoLinhas is true; the text itself is fixed.
            var textoImportando = new TextBlock();
            grade.Children.Add(textoImportando);
            Definir(textoImportando, TextBlock.FontSizeProperty, 32d);
            Definir<IBrush>(textoImportando, TextBlock.ForegroundProperty, new ImmutableSolidColorBrush(0xFFFFFFFFu));
            Definir(textoImportando, Grid.RowProperty, 1);
            Definir(textoImportando, Grid.RowSpanProperty, 2);
            Definir(textoImportando, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            textoImportando.Bind(Visual.IsVisibleProperty, DoPai("ModeloNavegacao.ImportandoLinhas"));
            Definir(textoImportando, TextBlock.TextProperty, "Importando linhas...");
            Definir(textoImportando, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center);

            #endregion

            #region Alarmes

            // Added last, so among siblings with equal ZIndex the alarm overlay draws on top. It
            // shows at most 2 alarms and takes translated texts from StringsFertil's
            // ResourceManager.
            var alarmes = new AlarmeNavegacao();
            grade.Children.Add(alarmes);
            alarmes.Bind(AlarmeNavegacao.AlarmesProperty, DoPai("Alarmes"));
            // These spans reach beyond the root grid's three rows and single column, so the
            // overlay covers the whole grid.
            Definir(alarmes, Grid.ColumnSpanProperty, 4);
            Definir(alarmes, Grid.RowSpanProperty, 4);
            Definir(alarmes, AlarmeNavegacao.MaxItemsProperty, 2);
            Definir(alarmes, AlarmeNavegacao.TraducoesProperty, StringsFertil.ResourceManager);

            #endregion

            // The caller receives the root, which also carries the new NameScope when the provider
            // supplied none.
            return viewbox;
        }

        /// <summary>
        /// Template priority outranks ordinary style setters, so styles cannot override these
        /// values. A local value or an animation still does.
        /// </summary>
        private static void Definir<T>(AvaloniaObject alvo, StyledProperty<T> propriedade, T valor)
        {
            alvo.SetValue(propriedade, valor, BindingPriority.Template);
        }

        /// <summary>
        /// Sets Name before registering, so the element's own Name and its entry in the scope
        /// agree, and element bindings that use this name find this instance.
        /// </summary>
        private static void Registrar(INameScope nomes, StyledElement elemento, string nome)
        {
            elemento.Name = nome;
            nomes.Register(nome, elemento);
        }

        /// <summary>
        /// TemplatedParent makes paths resolve on the control whose template this tree is, not on a
        /// DataContext. A leading "!" negates a boolean path, and Default defers to the target
        /// property's own binding mode.
        /// </summary>
        private static Binding DoPai(string caminho, BindingMode modo = BindingMode.Default)
        {
            return new Binding(caminho)
            {
                Mode = modo,
                RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent)
            };
        }

        /// <summary>
        /// Produces the binding through ReflectionBindingExtension, so the path is resolved by
        /// reflection at run time. A leading "!" in the path negates it, as in the IsVisible
        /// bindings.
        /// </summary>
        private static BindingBase DoElemento(INameScope nomes, string nomeElemento, string caminho, BindingMode modo = BindingMode.Default)
        {
            // The element name is looked up in the tree's name scope at bind time, so the target
            // can be registered after this binding is created.
            return new ReflectionBindingExtension(caminho) { Mode = modo, ElementName = nomeElemento }.ProvideValue(CreateContext(null, nomes));
        }

        /// <summary>
        /// Resolves the key once, at build time, through the caller's service provider, and returns
        /// the result as an untyped object that the callers set with SetValue.
        /// </summary>
        private static object RecursoEstatico(string chave, IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension(chave).ProvideValue(serviceProvider);
        }
    }
}
