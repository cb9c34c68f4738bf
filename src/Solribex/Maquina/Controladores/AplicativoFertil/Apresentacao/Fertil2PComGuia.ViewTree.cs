/*
 * Builds, in code, the control tree for a templated control: a fixed 1280x800 layout inside a
 * Viewbox, plus two helpers that send area-applied map messages. Most controls get their data
 * through bindings to the templated parent, via TemplatedParentBinding. Controls that others must
 * find are added to the caller's name scope through Register. ElementBinding then links controls
 * to each other by those names, so visibility and enablement of one part follow state exposed by
 * another. BuildViewTree only constructs and binds controls; the data arrives once the bindings
 * resolve against the templated parent and the name scope.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Threading;
using Solribex.Apresentacao.Avalonia;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.Velocimetros;
using Solribex.Apresentacao.Graficos.Avalonia;
using Solribex.Apresentacao.Mapa3DLight.Avalonia;
using Solribex.Mapa.Mensagens;
using Solribex.Mapa.Mensagens.Mapas.Dados;
using Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Components;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter;
using Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Componentes;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Controladores.ControladorNavegacao.Apresentacao.Componentes;
using Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao.Cadastro;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public partial class Fertil2PComGuia
{
    /// <summary>
    /// One RelativeSource instance, shared by every templated-parent binding built here, including
    /// the inline Binding objects that set converters or string formats.
    /// </summary>
    private static readonly RelativeSource TemplatedParentSource = new(RelativeSourceMode.TemplatedParent);

    /// <summary>
    /// Sends the auxiliary area-applied layer to the map, using the auxiliary function, line
    /// arguments, line id and polygons. It shares the Pontos list with the principal layer.
    /// </summary>
    private static async Task EnviarMapaMensagemAuxiliar(ModeloControladorNavegacao modeloNavegacao)
    {
        // The message is built by MensagemMapa3DLight.GetMensagemMapa and awaited through the
        // shared Default command instance. The call finishes when ReceberMensagemAsync completes.
        await CommandEnviarMapaModeloControladorNavegacao.Default.ReceberMensagemAsync(
            MensagemMapa3DLight.GetMensagemMapa(NomeMapas.MapaAreaAplicadaAreaAplicadaAuxiliar,
                modeloNavegacao.FertilizacaoBasica.DadosAreaAplicada.FuncaoMapaAuxiliar,
                modeloNavegacao.FertilizacaoBasica.DadosAreaAplicada.ArgumentosLinhaAuxiliar,
                modeloNavegacao.FertilizacaoBasica.DadosAreaAplicada.IdLinhaAuxiliar,
                modeloNavegacao.FertilizacaoBasica.DadosAreaAplicada.Pontos,
                modeloNavegacao.DadosSetoresAreasAplicadas.PoligonosAuxiliar, 1.5F));
    }

    /// <summary>
    /// Same message shape as the auxiliary version, but it uses the principal map name and the
    /// non-auxiliary function, arguments, id and polygons. The final float argument is the same in
    /// both.
    /// </summary>
    private static async Task EnviarMapaMensagemPrincipal(ModeloControladorNavegacao modeloNavegacao)
    {
        await CommandEnviarMapaModeloControladorNavegacao.Default.ReceberMensagemAsync(
            MensagemMapa3DLight.GetMensagemMapa(NomeMapas.MapaAreaAplicada,
                modeloNavegacao.FertilizacaoBasica.DadosAreaAplicada.FuncaoMapa,
                modeloNavegacao.FertilizacaoBasica.DadosAreaAplicada.ArgumentosLinha,
                modeloNavegacao.FertilizacaoBasica.DadosAreaAplicada.IdLinha,
                modeloNavegacao.FertilizacaoBasica.DadosAreaAplicada.Pontos,
                modeloNavegacao.DadosSetoresAreasAplicadas.Poligonos, 1.5f));
    }

    /// <summary>
    /// Resolves the path against the control whose template contains these elements.
    /// BindingMode.Default defers to the default mode of the target property.
    /// </summary>
    private static Binding TemplatedParentBinding(string path, BindingMode mode = BindingMode.Default) =>
        new(path) { Mode = mode, RelativeSource = TemplatedParentSource };

    /// <summary>
    /// Builds an element-name binding by running the reflection binding markup extension with a
    /// hand-made XAML context. The context's AvaloniaNameScope is set to the given scope, so the
    /// name is looked up there. A leading "!" in the path is Avalonia's boolean negation, so
    /// "!IsExpanded" yields true while the element is collapsed.
    /// </summary>
    private static BindingBase ElementBinding(INameScope nameScope, string elementName, string path, BindingMode mode = BindingMode.Default) =>
        new ReflectionBindingExtension(path) { Mode = mode, ElementName = elementName }.ProvideValue(new CompiledAvaloniaXaml.XamlIlContext.Context<Control>(null, [], "avares://Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao/") { AvaloniaNameScope = nameScope });

    /// <summary>
    /// Every name passed to ElementBinding must match a name passed here exactly. Otherwise the
    /// lookup in the scope finds nothing and the binding never gets a value.
    /// </summary>
    private static void Register(INameScope nameScope, StyledElement element, string name)
    {
        element.Name = name;
        // Setting Name alone does not put the element into this scope. The explicit Register call
        // is what makes it findable by ElementBinding.
        nameScope.Register(name, element);
    }

    /// <summary>
    /// Creates each control, sets its layout properties and bindings, and adds it to its parent,
    /// returning the Viewbox root. Some ElementBinding calls name parts registered further down,
    /// for example PART_barraDireita and PART_cortroleMapa. Renaming a part means updating both its
    /// Register call and every binding that refers to it.
    /// </summary>
    private static Control BuildViewTree(INameScope nameScope)
    {
        // Uniform stretch scales the fixed-size grid to the available space without distortion.
        // StretchDirection.Both allows it to grow as well as shrink.
        var viewbox = new Viewbox
        {
            Stretch = Stretch.Uniform,
            StretchDirection = StretchDirection.Both
        };

        // The row heights 110 + 70 + 620 add up to the grid Height of 800. The rows are the top
        // bar, the indicators and the map area.
        var grid = new Grid
        {
            Height = 800,
            HorizontalAlignment = HorizontalAlignment.Stretch,
            RowDefinitions = new RowDefinitions("110,70,620"),
            VerticalAlignment = VerticalAlignment.Stretch,
            Width = 1280
        };
        viewbox.Child = grid;

        // Barra de luz
        var lightbar = new LightbarUI
        {
            ExponentialArrowColorCalculation = true,
            MinimumDistanceInCm = 1f,
            NumberOfDigits = 2,
            UseMeter = true
        };
        // OneWay because the guidance distance only flows from the model to the display.
        lightbar.Bind(LightbarUI.DistanceProperty,
            TemplatedParentBinding("ModeloNavegacao.Guia.Distancia", BindingMode.OneWay));
        // No explicit mode is given, so the property's own default binding mode decides whether
        // edits flow back to the configuration.
        lightbar.Bind(LightbarUI.DistanciaEntrePontosBarraDeLuzProperty,
            TemplatedParentBinding("ModeloNavegacao.Configuracao.DistanciaEntrePontosBarraDeLuz"));
        // The Border sits in row 0, because no row is set and a grid child defaults to 0. It is
        // centered at 717 wide, so it shares that row with gridSuperior.
        var borderLightbar = new Border
        {
            Height = 110,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Top,
            Width = 717,
            Child = lightbar
        };
        // Children added later are drawn above earlier ones with the same ZIndex. The order of Add
        // calls therefore matters wherever elements overlap.
        grid.Children.Add(borderLightbar);

        // Barra superior
        var gridSuperior = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("110,1060,110")
        };
        // The side columns are 110 + 1060 + 110 = 1280, which matches the outer width. The 110 px
        // corners hold the menu start and the speedometer.
        Grid.SetRow(gridSuperior, 0);
        grid.Children.Add(gridSuperior);

        // ZIndex 1 keeps the menu above the lightbar Border, which overlaps the same top row.
        var menu = new MenuNavegacaoFertil
        {
            HorizontalAlignment = HorizontalAlignment.Left,
            ZIndex = 1
        };
        // Each menu command comes from FertilizacaoBasica on the templated parent, except the SHP
        // import command.
        menu.Bind(MenuNavegacaoFertil.ComandoAlarmeProperty, TemplatedParentBinding("FertilizacaoBasica.ComandoAlarme"));
        menu.Bind(MenuNavegacaoFertil.ComandoCalibracaoProperty, TemplatedParentBinding("FertilizacaoBasica.ComandoCalibracao"));
        menu.Bind(MenuNavegacaoFertil.ComandoDoseProperty, TemplatedParentBinding("FertilizacaoBasica.ComandoDose"));
        // The import command is the popup's own OpenDialogCommand, so pressing the menu item opens
        // the DialogHost registered near the end of this method.
        menu.Bind(MenuNavegacaoFertil.ComandoImportarShpProperty, ElementBinding(nameScope, "PART_ImportarArquivosPopUp", "OpenDialogCommand"));
        menu.Bind(MenuNavegacaoFertil.ComandoInformacaoGpsProperty, TemplatedParentBinding("FertilizacaoBasica.ComandoInformacaoGps"));
        menu.Bind(MenuNavegacaoFertil.ComandoSimulacaoProperty, TemplatedParentBinding("FertilizacaoBasica.ComandoSimulacao"));
        menu.Bind(MenuNavegacaoFertil.ComandoTanqueProperty, TemplatedParentBinding("FertilizacaoBasica.ComandoTanque"));
        menu.Bind(MenuNavegacaoFertil.ComandoVoltarProperty, TemplatedParentBinding("FertilizacaoBasica.ComandoVoltar"));
        // Spanning columns 0 and 1 gives the menu 110 + 1060 px. This leaves only column 2 for the
        // speedometer.
        Grid.SetColumn(menu, 0);
        Grid.SetColumnSpan(menu, 2);
        Register(nameScope, menu, "PART_botaoSuperior");
        gridSuperior.Children.Add(menu);

        // One decimal place is kept for the displayed speed. The Padding of 10 insets the bars
        // inside the 110 px tall corner.
        var velocimetro = new BarGraphicSpeedometer
        {
            Height = 110,
            HorizontalAlignment = HorizontalAlignment.Right,
            Padding = new Thickness(10),
            VDecimalPlaces = 1
        };
        Grid.SetColumn(velocimetro, 2);
        // The maximum and current speed both flow one way, from the controller configuration and
        // its navigation data.
        velocimetro.Bind(BarGraphicSpeedometer.MaxSpeedProperty,
            TemplatedParentBinding("ModeloControlador.Configuracao.VelocidadeMaxima", BindingMode.OneWay));
        velocimetro.Bind(BarGraphicSpeedometer.SpeedProperty,
            TemplatedParentBinding("ModeloControlador.DadosNavegacao.Velocidade", BindingMode.OneWay));
        gridSuperior.Children.Add(velocimetro);

        // Indicadores
        var indicadores = new IndicadoresNavegacaoFertil
        {
            HorizontalAlignment = HorizontalAlignment.Left,
            Nome1 = StringsFertil.Data,
            Nome2 = StringsFertil.AreaAplicada,
            Nome3 = StringsNavegacao.Linha,
            Nome4 = StringsFertil.Trabalhado,
            Nome5 = StringsFertil.TempoTotal,
            Unit2 = "ha",
            Unit4 = "ha/h",
            VerticalAlignment = VerticalAlignment.Center,
            ZIndex = 1
        };
        // Row 1 is the 70 px strip below the top bar. Nome1 to Nome5 pair with Valor1 to Valor5 by
        // number.
        Grid.SetRow(indicadores, 1);
        // The task start date goes through DataConverter before display.
        indicadores.Bind(IndicadoresNavegacaoFertil.Valor1Property,
            new Binding("ModeloControlador.StatusControlador.Tarefa.DataInicio")
            {
                Mode = BindingMode.OneWay,
                RelativeSource = TemplatedParentSource,
                Converter = ConvertersFertil.DataConverter
            });
        // F2 formats to two decimals, for example an area of 12.345 is shown as 12.35, next to the
        // "ha" unit.
        indicadores.Bind(IndicadoresNavegacaoFertil.Valor2Property,
            new Binding("ModeloControlador.Indicadores.AreaAplicada")
            {
                Mode = BindingMode.OneWay,
                RelativeSource = TemplatedParentSource,
                StringFormat = "{0:F2}"
            });
        indicadores.Bind(IndicadoresNavegacaoFertil.Valor3Property,
            TemplatedParentBinding("ModeloNavegacao.Linhas.LinhaAtual", BindingMode.OneWay));
        indicadores.Bind(IndicadoresNavegacaoFertil.Valor4Property,
            new Binding("ModeloControlador.Indicadores.Rendimento")
            {
                Mode = BindingMode.OneWay,
                RelativeSource = TemplatedParentSource,
                StringFormat = "{0:F2}"
            });
        // The total time is passed through SecondToHourToStringConverter, and the result is shown
        // as the fifth indicator.
        indicadores.Bind(IndicadoresNavegacaoFertil.Valor5Property,
            new Binding("ModeloControlador.Indicadores.TempoTotal")
            {
                Mode = BindingMode.OneWay,
                RelativeSource = TemplatedParentSource,
                Converter = ConvertersFertil.SecondToHourToStringConverter
            });
        grid.Children.Add(indicadores);

        // Painel direito
        var painelDireito = new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Right,
            Margin = new Thickness(10),
            Spacing = 20,
            VerticalAlignment = VerticalAlignment.Top,
            ZIndex = 1
        };
        Grid.SetRow(painelDireito, 2);
        // The right panel is shown only while the right menu is not showing its content. The "!"
        // negates MenuDireitaVisible.
        painelDireito.Bind(Visual.IsVisibleProperty, ElementBinding(nameScope, "PART_barraDireita", "!MenuDireitaVisible"));
        grid.Children.Add(painelDireito);

        // VIsChecked reflects whether cutting is active, while the button's Command sends the
        // toggle request. The checked state therefore only changes when the controller status
        // changes.
        var botaoCorte = new VStatusButton
        {
            CornerRadius = new CornerRadius(16),
            DefaultIconType = IconType.Corte,
            Height = 120,
            Width = 120
        };
        botaoCorte.Bind(Button.CommandProperty, TemplatedParentBinding("FertilizacaoBasica.ComandoCorte"));
        botaoCorte.Bind(VStatusButton.VIsCheckedProperty,
            TemplatedParentBinding("ModeloControlador.StatusControlador.CorteAtivo", BindingMode.OneWay));
        Register(nameScope, botaoCorte, "PART_botaoCorte");
        painelDireito.Children.Add(botaoCorte);

        // The panel starts hidden. Its IsExpanded state is read by barraDireita further down.
        var panelStatus = new InfoControladorStatus
        {
            IsVisible = false
        };
        panelStatus.Bind(InfoControladorStatus.StatusControladorProperty,
            TemplatedParentBinding("ModeloControlador.StatusControlador"));
        Register(nameScope, panelStatus, "PART_panelStatus");
        painelDireito.Children.Add(panelStatus);

        // Menu direito
        var barraDireita = new MenuDireitaGuia
        {
            ButtonMargin = new Thickness(0, 60, 10, 0),
            Height = 600,
            VerticalAlignment = VerticalAlignment.Bottom
        };
        Grid.SetRow(barraDireita, 2);
        // The right menu's toggle button is hidden while the status panel is expanded.
        barraDireita.Bind(MenuDireitaGuia.BotaoMenuDireitaVisibleProperty,
            ElementBinding(nameScope, "PART_panelStatus", "!IsExpanded", BindingMode.OneWay));
        // The realign button stops receiving hits while the map control is in aerial view mode.
        barraDireita.Bind(MenuDireitaGuia.BotaoRealinharHitTestVisibleProperty,
            ElementBinding(nameScope, "PART_cortroleMapa", "!AerialViewMode", BindingMode.OneWay));
        // The right menu is enabled only when the line list is not empty.
        barraDireita.Bind(MenuDireitaGuia.MenuDireitaEnabledProperty,
            TemplatedParentBinding("!ModeloNavegacao.Linhas.Vazio"));
        // The whole navigation model is handed to the menu. Its MenuDireitaVisible and
        // MenuRealinharVisible properties drive the visibility of other parts.
        barraDireita.Bind(MenuDireitaGuia.ModeloControladorVeiculoProperty,
            TemplatedParentBinding("ModeloNavegacao"));
        Register(nameScope, barraDireita, "PART_barraDireita");
        grid.Children.Add(barraDireita);

        // Botão de aplicação
        var painelAplicacao = new Panel
        {
            HorizontalAlignment = HorizontalAlignment.Right,
            Margin = new Thickness(0, 0, 16, 16),
            VerticalAlignment = VerticalAlignment.Bottom
        };
        Grid.SetRow(painelAplicacao, 2);
        // The application button hides together with the right panel whenever the right menu
        // content is visible.
        painelAplicacao.Bind(Visual.IsVisibleProperty, ElementBinding(nameScope, "PART_barraDireita", "!MenuDireitaVisible"));
        grid.Children.Add(painelAplicacao);

        var botaoAplicacao = new VStatusButton
        {
            CornerRadius = new CornerRadius(16),
            DefaultIconType = IconType.Aplicacao,
            Height = 120,
            Width = 120
        };
        // This follows the same command plus read-only checked-state pattern as the cut button,
        // here for application.
        botaoAplicacao.Bind(Button.CommandProperty, TemplatedParentBinding("FertilizacaoBasica.ComandoAplicacao"));
        botaoAplicacao.Bind(VStatusButton.VIsCheckedProperty,
            TemplatedParentBinding("ModeloControlador.StatusControlador.AplicacaoAtiva", BindingMode.OneWay));
        painelAplicacao.Children.Add(botaoAplicacao);

        // Mapa
        var gridMapa = new Grid
        {
            Height = 700,
            VerticalAlignment = VerticalAlignment.Top,
            Width = 1280,
            ZIndex = -1
        };
        // ZIndex -1 draws the map beneath every overlay placed in row 2. Its Height of 700 is
        // larger than the 620 px row it sits in.
        Grid.SetRow(gridMapa, 2);
        grid.Children.Add(gridMapa);

        var mapa = new Mapa3DLightComponent
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch
        };
        // OneWayToSource pushes the component's map instance up into the templated parent's Mapa
        // property. ControleMapa later binds to that same property to receive it.
        mapa.Bind(Mapa3DLightComponent.IMapaProperty, TemplatedParentBinding("Mapa", BindingMode.OneWayToSource));
        Register(nameScope, mapa, "PART_Mapa3DLightComponent");
        gridMapa.Children.Add(mapa);

        // Painel esquerdo
        var painelEsquerdo = new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Left,
            Margin = new Thickness(10),
            Spacing = 20,
            VerticalAlignment = VerticalAlignment.Top,
            ZIndex = 1
        };
        // The left column stacks the time and dose panels and the alarm button, 20 px apart.
        Grid.SetRow(painelEsquerdo, 2);
        grid.Children.Add(painelEsquerdo);

        var panelTempo = new InfoTempoFertil
        {
            IsVisible = true
        };
        panelTempo.Bind(InfoTempoFertil.ModeloControladorProperty, TemplatedParentBinding("ModeloControlador"));
        Register(nameScope, panelTempo, "PART_panelTempo");
        painelEsquerdo.Children.Add(panelTempo);

        var panelDose = new InfoDoseFertil2P
        {
            IsVisible = true
        };
        panelDose.Bind(InfoDoseFertil2P.ModeloControladorProperty, TemplatedParentBinding("ModeloControlador"));
        Register(nameScope, panelDose, "PART_panelDose");
        painelEsquerdo.Children.Add(panelDose);

        // The colors are ARGB literals. A 0xFF prefix is fully opaque.
        var panelAlarme = new VButton
        {
            Height = 120,
            IsVisible = false,
            VBorderThickness = new Thickness(2),
            VCornerRadius = new CornerRadius(16),
            VFontSize = 32,
            VFontWeight = FontWeight.SemiBold,
            VIconNormalForeground = new ImmutableSolidColorBrush(0xFF43B6DB),
            VIconOneHeight = 54,
            VIconOneWidth = 72,
            VIconPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VNormalBackground = new ImmutableSolidColorBrush(0xFF000000),
            VNormalBorderBrush = new ImmutableSolidColorBrush(0xFF9DFDFF),
            VNormalForeground = new ImmutableSolidColorBrush(0xFF9DFDFF),
            VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
            VPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Bottom,
            Width = 120
        };
        // The button runs the templated parent's Atualizar command. It starts hidden, so something
        // outside this method has to make it visible.
        panelAlarme.Bind(Button.CommandProperty, TemplatedParentBinding("Atualizar"));
        // GetResourceObservable looks up the "sino" icon through the element's resource chain and
        // updates if the lookup result changes. This lets it resolve once the button is attached
        // to a tree that defines the resource.
        panelAlarme.Bind(VButton.VNormalIconOneProperty, panelAlarme.GetResourceObservable("sino"));
        panelAlarme.Bind(VButton.VPressedIconOneProperty, panelAlarme.GetResourceObservable("sino"));
        Register(nameScope, panelAlarme, "PART_panelAlarme");
        painelEsquerdo.Children.Add(panelAlarme);

        // Controle do mapa
        var controleMapa = new ControleMapa
        {
            Margin = new Thickness(10, 0, 0, 10),
            VerticalAlignment = VerticalAlignment.Bottom
        };
        Grid.SetRow(controleMapa, 2);
        // No explicit mode is given, so the control receives the map that Mapa3DLightComponent
        // published through its OneWayToSource binding.
        controleMapa.Bind(ControleMapa.IMapaProperty, TemplatedParentBinding("Mapa"));
        // This registered name is referenced by earlier bindings on barraDireita and by the
        // section control's visibility below.
        Register(nameScope, controleMapa, "PART_cortroleMapa");
        grid.Children.Add(controleMapa);

        // Controle das seções
        var controleSecoes = new ControleSecoes
        {
            Background = new ImmutableSolidColorBrush(0x00FFFFFF),
            CalcularEnable = false,
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 0, 0, 10),
            QuantidadeVisivel = 7,
            VerticalAlignment = VerticalAlignment.Bottom,
            ZIndex = -1
        };
        // CalcularEnable is false and QuantidadeVisivel is 7. The 0x00 alpha background makes the
        // control transparent, so the map behind it shows through.
        Grid.SetRow(controleSecoes, 2);
        controleSecoes.Bind(ControleSecoes.CommandProperty, TemplatedParentBinding("FertilizacaoBasica.ComandoSecao"));
        controleSecoes.Bind(ControleSecoes.SecoesProperty, TemplatedParentBinding("ModeloControlador.StatusControlador.Secoes"));
        Register(nameScope, controleSecoes, "PART_controleSecoes");
        // Visible only when both conditions hold: the map control is not expanded and the realign
        // menu is not shown. If either one is true, BoolConverters.And returns false and the
        // sections hide.
        controleSecoes.Bind(Visual.IsVisibleProperty, new MultiBinding
        {
            Converter = BoolConverters.And,
            Bindings =
            {
                ElementBinding(nameScope, "PART_cortroleMapa", "!IsExpanded"),
                ElementBinding(nameScope, "PART_barraDireita", "!MenuRealinharVisible")
            }
        });
        grid.Children.Add(controleSecoes);

        // Importação de arquivos
        var importarArquivosPopUp = new DialogHost
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center
        };
        // The dialog content template comes from the "PopUpImportarArquivos" resource, resolved
        // through the resource chain like the alarm icons.
        importarArquivosPopUp.Bind(DialogHost.DialogContentTemplateProperty,
            importarArquivosPopUp.GetResourceObservable("PopUpImportarArquivos"));
        // Spanning rows 1 and 2 centers the dialog over the indicators and map area instead of the
        // full height.
        Grid.SetRow(importarArquivosPopUp, 1);
        Grid.SetRowSpan(importarArquivosPopUp, 2);
        Register(nameScope, importarArquivosPopUp, "PART_ImportarArquivosPopUp");
        grid.Children.Add(importarArquivosPopUp);

        var textoImportando = new TextBlock
        {
            FontSize = 32,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            HorizontalAlignment = HorizontalAlignment.Center,
            Text = "Importando linhas...",
            VerticalAlignment = VerticalAlignment.Center
        };
        // The status text covers the same rows as the import popup.
        Grid.SetRow(textoImportando, 1);
        Grid.SetRowSpan(textoImportando, 2);
        // The text shows only while ModeloNavegacao.ImportandoLinhas is true. No converter is
        // used, so the bound value must be boolean.
        textoImportando.Bind(Visual.IsVisibleProperty, TemplatedParentBinding("ModeloNavegacao.ImportandoLinhas"));
        grid.Children.Add(textoImportando);

        // Alarmes
        var alarmes = new AlarmeNavegacao
        {
            MaxItems = 2,
            Traducoes = StringsFertil.ResourceManager
        };
        // Alarms come from the templated parent. StringsFertil.ResourceManager supplies their
        // translations, and at most two are shown at once.
        alarmes.Bind(AlarmeNavegacao.AlarmesProperty, TemplatedParentBinding("Alarmes"));
        // The spans of 4 exceed the grid's three rows and single column, so the alarm area covers
        // the whole layout. Being added last, it draws above every earlier child with ZIndex 0.
        Grid.SetColumnSpan(alarmes, 4);
        Grid.SetRowSpan(alarmes, 4);
        grid.Children.Add(alarmes);

        // The Viewbox is returned, not the grid, so the caller gets the scaled root.
        return viewbox;
    }
}
