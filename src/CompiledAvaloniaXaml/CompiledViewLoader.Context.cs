/*
 * Shared support for the code-built panel views. It holds the assembly base URI and a context
 * factory used by every builder, and the entry point that adds all panels' styles and templates to
 * an application style set. It has a loader that takes the first template out of a source .axaml,
 * and the data templates for the import pop-ups. It also has the read-only property descriptors
 * that compiled binding paths use to walk view-model members. Builders push parents onto the
 * context and register named parts in its name scope; a template instance passes its own scope so
 * each instance keeps its names apart.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data.Core;
using Avalonia.LogicalTree;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Styling;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Components;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao.Controladores;

namespace CompiledAvaloniaXaml
{
    public partial class CompiledViewLoader
    {
        /// <summary>
        /// All asset URIs here are resolved against this assembly base. For example,
        /// ConstruirTemplate("Fertil3PSemGuia.axaml") loads the base followed by that file name.
        /// </summary>
        private const string BaseUri = "avares://Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao/";

        /// <summary>
        /// The service context the builders use for their root and name scope; a template passes
        /// its own name scope so that each instance registers its parts there.
        /// </summary>
        private static XamlIlContext.Context<Styles> CreateContext(IServiceProvider? serviceProvider, INameScope? nameScope = null)
        {
            // The context starts with an empty parent collection; callers set the root and push
            // parents themselves.
            var context = new XamlIlContext.Context<Styles>(serviceProvider, [], BaseUri);
            // Without an explicit scope the context keeps the one it created. The Fertil1PComGuia
            // style passes a fresh NameScope for every template instance, so two instances can
            // each register PART_botaoCorte without clashing.
            context.AvaloniaNameScope = nameScope ?? context.AvaloniaNameScope;
            return context;
        }

        /// <summary>
        /// Adds the code-built styles and templates of the panels to the app's styles, which also
        /// give their templates the resources they look up.
        /// </summary>
        public static void PopulateStylesAplicativoFertil(IServiceProvider? serviceProvider, Styles styles)
        {
            // One context serves every panel below, so their deferred templates later build with
            // this root and this parent chain.
            var context = CreateContext(serviceProvider);
            // The styles collection is both the root and the first parent, so StaticResource
            // lookups made while building walk up to it.
            context.RootObject = context.IntermediateRoot = styles;
            context.PushParent(styles);
            // Each panel receives the context as its service provider. The calls run in this
            // order, so the panels' styles are added to the collection in this order.
            PopulateStylesFertil1PSemGuia(context, styles);
            PopulateStylesFertil2PSemGuia(context, styles);
            PopulateStylesFertil3PSemGuia(context, styles);
            PopulateStylesFertil1PComGuia(context, styles);
            PopulateStylesFertil3PComGuia(context, styles);
            // The indicators control gets its template here instead of from a panel method. Each
            // templated instance calls IndicatorsLayoutBuilder.BuildLayout with a null provider
            // and gets its own layout.
            styles.Add(new Style(x => x.OfType<IndicadoresNavegacaoFertil>())
            {
                Setters =
                {
                    new Setter(TemplatedControl.TemplateProperty,
                        new FuncControlTemplate((_, _) => (Control)IndicatorsLayoutBuilder.BuildLayout(null!))),
                },
            });
        }

        /// <summary>Builds the first template of a source .axaml that holds styles.</summary>
        private static Control ConstruirTemplate(string arquivo)
        {
            // The file is loaded at run time and must hold a Style at index 0 whose first setter
            // carries a ControlTemplate. Any other shape fails with an invalid cast or an
            // out-of-range index.
            var estilos = (Styles)AvaloniaXamlLoader.Load(new Uri(BaseUri + arquivo));
            // The template is built without a templated parent, and only the resulting control is
            // returned. A caller that needs the named parts registers them itself, as
            // Fertil3PSemGuiaBuilder does.
            return ((ControlTemplate)((Setter)((Style)estilos[0]).Setters[0]).Value!).Build(null!)!.Result;
        }

        /// <summary>The template of Fertil3PSemGuia, from its source Fertil3PSemGuia.axaml.</summary>
        private static class Fertil3PSemGuiaBuilder
        {
            /// <summary>
            /// Returns the loaded tree itself rather than a TemplateResult. Its named parts go into
            /// whatever scope the caller's provider hands out.
            /// </summary>
            public static object BuildView(IServiceProvider serviceProvider)
            {
                var arvore = ConstruirTemplate("Fertil3PSemGuia.axaml");
                // The provider must return an INameScope; without one the first registration below
                // fails.
                var nomes = (INameScope)serviceProvider.GetService(typeof(INameScope))!;
                // GetSelfAndLogicalDescendants includes the root, so a named root is registered
                // too. Elements without a name are skipped. Registering a name already held by a
                // different element in that scope throws.
                foreach (var parte in arvore.GetSelfAndLogicalDescendants().OfType<StyledElement>().Where(e => e.Name is not null))
                    nomes.Register(parte.Name!, parte);
                return arvore;
            }
        }

        private partial class ViewBuilder
        {
            /// <summary>The import popup of Fertil1PComGuia, from its source Fertil1PComGuia.axaml.</summary>
            public static object BuildImportPopupTemplate(IServiceProvider serviceProvider) =>
                new FuncDataTemplate<object?>((_, _) => ConstruirTemplate("Fertil1PComGuia.axaml"), false);
        }

        private partial class PageBuildClosure
        {
            /// <summary>The import popup of Fertil3PComGuia.</summary>
            public static object BuildImportPopupTemplate(IServiceProvider serviceProvider) =>
                new FuncDataTemplate<object?>((_, _) => (Control)BuildImportPopup(serviceProvider), false);
        }

        /// <summary>The import popup of Fertil2PComGuia, which the panel keeps under its key.</summary>
        public static IDataTemplate PopUpImportarArquivos2P { get; } =
            new FuncDataTemplate<object?>((_, _) => (Control)ViewBuilderClosure.BuildImportPopup(null!), false);

        internal partial class XmlNamespaceInfoProvider
        {
            /// <summary>
            /// The single instance is created in the static constructor, so it exists before any
            /// member of the type is first used.
            /// </summary>
            static XmlNamespaceInfoProvider() => Singleton = new XmlNamespaceInfoProvider();

            /// <summary>
            /// The table is created empty on first read and the same instance is returned
            /// afterwards.
            /// </summary>
            public IReadOnlyDictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>> XmlNamespaces =>
                _xmlNamespaces ??= new Dictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>>();
        }

        /// <summary>The steps of the compiled binding paths of the code-built trees.</summary>
        private static class XamlIlHelpers
        {
            /// <summary>
            /// Makes a read-only descriptor. The getter casts the source to TDono, so a source of
            /// another type throws InvalidCastException. There is no setter, and TValor is reported
            /// as the value type. The INotifyPropertyChanged accessor used with these descriptors
            /// matches change events by this name, so the name must match the view-model property.
            /// </summary>
            private static ClrPropertyInfo Info<TDono, TValor>(string nome, Func<TDono, TValor> ler) =>
                new(nome, o => ler((TDono)o), null, typeof(TValor));

            /// <summary>
            /// Narrows Info to ICommand members of ComandosFertilizacaoBasica, the object the
            /// template reaches through the panel's FertilizacaoBasica property.
            /// </summary>
            private static ClrPropertyInfo Comando(string nome, Func<ComandosFertilizacaoBasica, ICommand> ler) => Info(nome, ler);

            /// <summary>
            /// Each command descriptor is one step after FertilizacaoBasica. For example, the
            /// menu's ComandoDose binding walks FertilizacaoBasica then ComandoDose.
            /// </summary>
            public static IPropertyInfo DoseCommandInfo() => Comando("ComandoDose", c => c.ComandoDose);
            public static IPropertyInfo AlarmCommandInfo() => Comando("ComandoAlarme", c => c.ComandoAlarme);
            public static IPropertyInfo TankCommandInfo() => Comando("ComandoTanque", c => c.ComandoTanque);
            public static IPropertyInfo CalibrationCommandInfo() => Comando("ComandoCalibracao", c => c.ComandoCalibracao);
            public static IPropertyInfo SimulationCommandInfo() => Comando("ComandoSimulacao", c => c.ComandoSimulacao);
            public static IPropertyInfo BackCommandInfo() => Comando("ComandoVoltar", c => c.ComandoVoltar);
            public static IPropertyInfo CutCommandInfo() => Comando("ComandoCorte", c => c.ComandoCorte);
            public static IPropertyInfo StatusButtonCommandInfo() => Comando("ComandoAplicacao", c => c.ComandoAplicacao);
            public static IPropertyInfo SectionsCommandInfo() => Comando("ComandoSecao", c => c.ComandoSecao);

            /// <summary>
            /// The Owner descriptors are first steps from ModeloControladorFertil, and the matching
            /// value descriptors are the second step. For example, MaxSpeedOwnerInfo then
            /// MaxSpeedInfo reads Configuracao.VelocidadeMaxima.
            /// </summary>
            public static IPropertyInfo MaxSpeedOwnerInfo() => Info("Configuracao", (ModeloControladorFertil m) => m.Configuracao);
            public static IPropertyInfo MaxSpeedInfo() => Info("VelocidadeMaxima", (ConfiguracaoFertil c) => c.VelocidadeMaxima);
            public static IPropertyInfo SpeedOwnerInfo() => Info("DadosNavegacao", (ModeloControladorFertil m) => m.DadosNavegacao);
            public static IPropertyInfo TimeOwnerInfo() => Info("Indicadores", (ModeloControladorFertil m) => m.Indicadores);

            /// <summary>The value of a speed (DadosNavegacao) or of a time (Indicadores).</summary>
            public static IPropertyInfo ValueInfo() => Info("Valor", (object o) => o switch
            {
                DadosNavegacaoFertil dados => dados.Velocidade,
                IndicadoresFertil indicadores => indicadores.TempoTotal,
                _ => (float?)null,
            });

            /// <summary>
            /// The status steps chain ModeloControladorFertil to StatusControlador to a member.
            /// CutActiveInfo, StatusButtonActiveInfo and SectionsInfo each read one field of that
            /// status.
            /// </summary>
            public static IPropertyInfo ControllerStatusInfo() => Info("StatusControlador", (ModeloControladorFertil m) => m.StatusControlador);
            public static IPropertyInfo TaskInfo() => Info("Tarefa", (StatusControladorFertil s) => s.Tarefa);
            public static IPropertyInfo StartDateInfo() => Info("DataInicio", (TarefaFertil t) => t.DataInicio);
            public static IPropertyInfo CutActiveInfo() => Info("CorteAtivo", (StatusControladorFertil s) => s.CorteAtivo);
            public static IPropertyInfo StatusButtonActiveInfo() => Info("AplicacaoAtiva", (StatusControladorFertil s) => s.AplicacaoAtiva);
            public static IPropertyInfo SectionsInfo() => Info("Secoes", (StatusControladorFertil s) => s.Secoes);
            /// <summary>
            /// Reads the same Indicadores step as TimeOwnerInfo. The indicator bindings pass
            /// through it before reading AreaEstimada, AreaAplicada, Rendimento or TempoTotal.
            /// </summary>
            public static IPropertyInfo WorkStatsInfo() => TimeOwnerInfo();
            public static IPropertyInfo AppliedAreaInfo() => Info("AreaAplicada", (IndicadoresFertil i) => i.AreaAplicada);
            public static IPropertyInfo WorkRateInfo() => Info("Rendimento", (IndicadoresFertil i) => i.Rendimento);

            // The steps of Fertil1PComGuia's template and of the import popup of Fertil3PComGuia.
            public static IPropertyInfo GuideInfo() => Info("Guia", (ControladorVeiculoGuia g) => g.Guia);
            /// <summary>
            /// The guidance steps read from ControladorVeiculoGuia, reached through the panel's
            /// ModeloNavegacao property. For example, ModeloNavegacao then Guia then Distancia
            /// feeds the lightbar's distance.
            /// </summary>
            public static IPropertyInfo DistanceInfo() => Info("Distancia", (DadosGuia d) => d.Distancia);
            public static IPropertyInfo GuideSettingsInfo() => Info("Configuracao", (ControladorVeiculoGuia g) => g.Configuracao);
            public static IPropertyInfo LightbarSpacingInfo() => Info("DistanciaEntrePontosBarraDeLuz", (ConfiguracaoGuia c) => c.DistanciaEntrePontosBarraDeLuz);
            public static IPropertyInfo LinesInfo() => Info("Linhas", (ControladorVeiculoGuia g) => g.Linhas);
            public static IPropertyInfo CurrentLineInfo() => Info("LinhaAtual", (LinhasGuia l) => l.LinhaAtual);
            /// <summary>
            /// The template reads Vazio under a negated path, so the right-hand menu is enabled
            /// only while the lines are not empty.
            /// </summary>
            public static IPropertyInfo NoLinesInfo() => Info("Vazio", (LinhasGuia l) => l.Vazio);
            public static IPropertyInfo ImportingLinesInfo() => Info("ImportandoLinhas", (ControladorVeiculoGuia g) => g.ImportandoLinhas);
            public static IPropertyInfo GpsInfoCommandInfo() => Comando("ComandoInformacaoGps", c => c.ComandoInformacaoGps);
            /// <summary>
            /// Reads the same Velocidade that ValueInfo returns for DadosNavegacaoFertil, but it is
            /// typed to that class alone, so other sources throw in the cast.
            /// </summary>
            public static IPropertyInfo SpeedInfo() => Info("Velocidade", (DadosNavegacaoFertil d) => d.Velocidade);
            public static IPropertyInfo EstimatedAreaInfo() => Info("AreaEstimada", (IndicadoresFertil i) => i.AreaEstimada);
            public static IPropertyInfo TotalTimeInfo() => Info("TempoTotal", (IndicadoresFertil i) => i.TempoTotal);

            /// <summary>The target of a MultiBinding's parts.</summary>
            public static object MultiBindingPartTarget() => Visual.IsVisibleProperty;

            public static IPropertyInfo DialogStringsInfo() => Info("DialogStrings", (ControladorVeiculoGuia g) => g.DialogStrings);
            public static IPropertyInfo BotaoMaisCommandInfo() => Info("BotaoMaisCommand", (ControladorVeiculoGuia g) => g.BotaoMaisCommand);
            public static IPropertyInfo DialogIsCheckedInfo() => Info("DialogIsChecked", (ControladorVeiculoGuia g) => g.DialogIsChecked);
            public static IPropertyInfo BotaoMenosCommandInfo() => Info("BotaoMenosCommand", (ControladorVeiculoGuia g) => g.BotaoMenosCommand);
            public static IPropertyInfo NomeArquivoInfo() => Info("NomeArquivo", (ControladorVeiculoGuia g) => g.NomeArquivo);
            public static IPropertyInfo BotaoMais2CommandInfo() => Info("BotaoMais2Command", (ControladorVeiculoGuia g) => g.BotaoMais2Command);
            public static IPropertyInfo NameIsCheckedInfo() => Info("NameIsChecked", (ControladorVeiculoGuia g) => g.NameIsChecked);
            public static IPropertyInfo BotaoMenos2CommandInfo() => Info("BotaoMenos2Command", (ControladorVeiculoGuia g) => g.BotaoMenos2Command);
            public static IPropertyInfo NavegacaoFertilCommandInfo() => Info("NavegacaoFertilCommand", (ControladorVeiculoGuia g) => g.NavegacaoFertilCommand);
        }
    }
}
