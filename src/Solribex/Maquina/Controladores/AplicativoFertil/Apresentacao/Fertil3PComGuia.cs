/*
 * Builds the fertilizer-application screen with guidance as a templated Avalonia control whose
 * values arrive through styled and direct properties. When the template is applied, it looks up
 * the named parts and wires their expand and collapse events so that opening one panel hides the
 * controls it competes with for space. Handlers from a previous template are removed before the
 * new parts are looked up, so reapplying a template never leaves doubled subscriptions. A
 * dispatcher timer, subscribed only while the control is in the visual tree, folds the top
 * navigation menu back ten seconds after its last expansion.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Threading;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Mapa3DLight.Avalonia;
using Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Componentes;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Components;
using Solribex.Maquina.Controladores.ControladorNavegacao.Apresentacao.Componentes;
using Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao.Controladores;
using Solribex.Mapa.Mensagens.Mapas.Dados;
using Solribex.Validation;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao
{
    public class Fertil3PComGuia : TemplatedControl
    {
        /// <summary>
        /// Created stopped; it only runs after BotaoSuperiorExpanded starts it, and
        /// OnCloseTimerTick stops it again, so each expansion yields at most one tick.
        /// </summary>
        private readonly DispatcherTimer closeMenuTimer = new()
        {
            Interval = TimeSpan.FromSeconds(CloseMenusInSeconds)
        };

        /// <summary>
        /// A compile-time constant, so its declaration after the timer field still supplies a valid
        /// interval when the initializer runs.
        /// </summary>
        private const int CloseMenusInSeconds = 10;

        private InfoTempoFertil panelTempo;
        private InfoDoseFertil3P panelDose;
        private VStatusButton botaoCorte;
        private InfoControladorStatus panelStatus;
        private ControleMapa cortroleMapa;
        private ControleSecoes controleSecoes;
        private MenuNavegacaoFertil botaoSuperior;
        private MenuDireitaGuia menuDireitaGuia;
        private Mapa3DLightComponent mapa3DLightComponent;
        private VButton botaoAlarme;
        private DialogHost popupImportarArquivos;

        /// <summary>
        /// Not inherited, and bound one-way by default, so the text flows from the view model into
        /// the template; "Nome da Configuracao" shows until a binding supplies a value.
        /// </summary>
        public static readonly StyledProperty<string> NomeConfiguracaoProperty =
            AvaloniaProperty.Register<Fertil3PComGuia, string>(
                nameof(NomeConfiguracao),
                "Nome da Configuracao",
                false,
                BindingMode.OneWay);

        public string NomeConfiguracao
        {
            get => GetValue(NomeConfiguracaoProperty);
            set => SetValue(NomeConfiguracaoProperty, value);
        }

        /// <summary>
        /// OneWayToSource makes a binding push the value held on this control out to its source, so
        /// the view model receives the map rather than supplying it.
        /// </summary>
        public static readonly StyledProperty<IMapa3DLight> MapaProperty = AvaloniaProperty.Register<Fertil3PComGuia, IMapa3DLight>(
            nameof(Mapa),
            defaultValue: null,
            false,
            BindingMode.OneWayToSource);

        public IMapa3DLight Mapa
        {
            get => GetValue(MapaProperty);
            set => SetValue(MapaProperty, value);
        }

        public static readonly StyledProperty<ModeloControladorFertil> ModeloControladorProperty = AvaloniaProperty.Register<Fertil3PComGuia, ModeloControladorFertil>(
            nameof(ModeloControlador),
            defaultValue: null,
            false,
            BindingMode.OneWay);

        public ModeloControladorFertil ModeloControlador
        {
            get => GetValue(ModeloControladorProperty);
            set => SetValue(ModeloControladorProperty, value);
        }

        public static readonly StyledProperty<ComandosFertilizacaoBasica> FertilizacaoBasicaProperty =
            AvaloniaProperty.Register<Fertil3PComGuia, ComandosFertilizacaoBasica>(
                nameof(FertilizacaoBasica),
                defaultValue: null,
                false,
                BindingMode.OneWay);

        public ComandosFertilizacaoBasica FertilizacaoBasica
        {
            get => GetValue(FertilizacaoBasicaProperty);
            set => SetValue(FertilizacaoBasicaProperty, value);
        }

        public static readonly StyledProperty<ICommand> AtualizarProperty = AvaloniaProperty.Register<Fertil3PComGuia, ICommand>(
            nameof(Atualizar),
            defaultValue: null,
            false,
            BindingMode.OneWay);

        public ICommand Atualizar
        {
            get => GetValue(AtualizarProperty);
            set => SetValue(AtualizarProperty, value);
        }

        /// <summary>
        /// Read in OnApplyTemplate to hand over the import popup's close command, so it must
        /// already be set when the template is applied.
        /// </summary>
        public static readonly StyledProperty<Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao.Controladores.ControladorVeiculoGuia> ModeloNavegacaoProperty =
            AvaloniaProperty.Register<Fertil3PComGuia, Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao.Controladores.ControladorVeiculoGuia>(
                nameof(ModeloNavegacao),
                defaultValue: null,
                false,
                BindingMode.OneWay);

        public Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao.Controladores.ControladorVeiculoGuia ModeloNavegacao
        {
            get => GetValue(ModeloNavegacaoProperty);
            set => SetValue(ModeloNavegacaoProperty, value);
        }

        /// <summary>
        /// A direct property backed by the alarmes field, whose accessor lambdas route through the
        /// CLR property below.
        /// </summary>
        public static readonly DirectProperty<Fertil3PComGuia, ObservableCollection<Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados.Alarme>> AlarmesProperty =
            AvaloniaProperty.RegisterDirect<Fertil3PComGuia, ObservableCollection<Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados.Alarme>>(
                nameof(Alarmes),
                alarmes => alarmes.Alarmes,
                (alarmes, value) => alarmes.Alarmes = value);

        private ObservableCollection<Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados.Alarme>? alarmes;

        public ObservableCollection<Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados.Alarme>? Alarmes
        {
            get => alarmes;
            // SetAndRaise stores the value and raises the property change only when the new
            // collection differs from the current one.
            set => SetAndRaise(AlarmesProperty, ref alarmes, value);
        }

        /// <summary>
        /// Two-way by default, so a dose edited inside the template is written back to the bound
        /// source; products 2 and 3 follow the same rule.
        /// </summary>
        public static readonly StyledProperty<float> DoseProduto1Property =
           AvaloniaProperty.Register<Fertil3PComGuia, float>(
               nameof(DoseProduto1), 0.0f,
               false,
               BindingMode.TwoWay);

        public float DoseProduto1
        {
            get => GetValue(DoseProduto1Property);
            set => SetValue(DoseProduto1Property, value);
        }

        public static readonly StyledProperty<float> DoseProduto2Property =
           AvaloniaProperty.Register<Fertil3PComGuia, float>(
               nameof(DoseProduto2), 0.0f,
               false,
               BindingMode.TwoWay);

        public float DoseProduto2
        {
            get => GetValue(DoseProduto2Property);
            set => SetValue(DoseProduto2Property, value);
        }

        public static readonly StyledProperty<float> DoseProduto3Property =
           AvaloniaProperty.Register<Fertil3PComGuia, float>(nameof(DoseProduto3), 0.0f, false, BindingMode.TwoWay);

        public float DoseProduto3
        {
            get => GetValue(DoseProduto3Property);
            set => SetValue(DoseProduto3Property, value);
        }

        protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);

            // Subscribing here and unsubscribing on detach keeps a control that has left the tree
            // from reacting to ticks.
            this.closeMenuTimer.Tick += this.OnCloseTimerTick;
        }

        protected override void OnDetachedFromVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnDetachedFromVisualTree(e);

            this.closeMenuTimer.Tick -= this.OnCloseTimerTick;
        }

        /// <summary>
        /// Runs each time a template is applied, so it first detaches from the parts found last
        /// time and then binds the parts of the new template.
        /// </summary>
        protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
        {
            base.OnApplyTemplate(e);

            var topLevel = TopLevel.GetTopLevel(this);

            // Each removal uses the same guard as its matching subscription further down, so
            // handlers are removed from exactly the parts they were added to.
            if (panelTempo != null && panelDose != null)
            {
                panelTempo.Expanded -= this.PanelTempoExpanded;
                panelTempo.Unexpanded -= this.PanelTempoUnexpanded;

                panelDose.Expanded -= this.PanelDoseExpanded;
                panelDose.Unexpanded -= this.PanelDoseUnexpanded;
            }

            // botaoCorte is part of the guard because the status handlers toggle it, although only
            // panelStatus raises the events.
            if (botaoCorte != null && panelStatus != null)
            {
                panelStatus.Expanded -= this.PanelStatusExpanded;
                panelStatus.Unexpanded -= this.PanelStatusUnexpanded;
            }

            // The guard also requires botaoSuperior and controleSecoes; ControleMapaExpanded and
            // ControleMapaUnexpanded write to controleSecoes.
            if (cortroleMapa != null && botaoSuperior != null && controleSecoes != null)
            {
                cortroleMapa.Expanded -= this.ControleMapaExpanded;
                cortroleMapa.Unexpanded -= this.ControleMapaUnexpanded;
            }

            if (menuDireitaGuia != null)
            {
                menuDireitaGuia.RealinharShown -= this.MenuDireitaGuiaRealinharShown;
            }

            if (mapa3DLightComponent != null)
                mapa3DLightComponent.Tapped -= Mapa3DLightComponentTapped;

            if (botaoSuperior != null)
                botaoSuperior.Expanded -= this.BotaoSuperiorExpanded;


            // The template must name its parts exactly as these PART_ strings; the alarm button is
            // looked up as PART_panelAlarme and the right-hand menu as PART_barraDireita.
            this.panelTempo = e.NameScope.Find<InfoTempoFertil>("PART_panelTempo");
            this.panelDose = e.NameScope.Find<InfoDoseFertil3P>("PART_panelDose");
            this.botaoAlarme = e.NameScope.Find<VButton>("PART_panelAlarme");
            this.botaoCorte = e.NameScope.Find<VStatusButton>("PART_botaoCorte");
            this.panelStatus = e.NameScope.Find<InfoControladorStatus>("PART_panelStatus");
            this.botaoSuperior = e.NameScope.Find<MenuNavegacaoFertil>("PART_botaoSuperior");
            this.controleSecoes = e.NameScope.Find<ControleSecoes>("PART_controleSecoes");
            this.cortroleMapa = e.NameScope.Find<ControleMapa>("PART_cortroleMapa");
            this.menuDireitaGuia = e.NameScope.Find<MenuDireitaGuia>("PART_barraDireita");
            this.mapa3DLightComponent = e.NameScope.Find<Mapa3DLightComponent>("PART_Mapa3DLightComponent");
            this.popupImportarArquivos = e.NameScope.Find<DialogHost>("PART_ImportarArquivosPopUp");

            // Only these eight parts are verified; menuDireitaGuia, mapa3DLightComponent and
            // popupImportarArquivos are optional and every use of them is null-guarded.
            Verify.Operation(this.panelTempo != null, nameof(this.panelTempo), "O template nao foi encontrado");
            Verify.Operation(this.panelDose != null, nameof(this.panelDose), "O template nao foi encontrado");
            Verify.Operation(this.botaoAlarme != null, nameof(this.botaoAlarme), "O template nao foi encontrado");
            Verify.Operation(this.botaoCorte != null, nameof(this.botaoCorte), "O template nao foi encontrado");
            Verify.Operation(this.panelStatus != null, nameof(this.panelStatus), "O template nao foi encontrado");
            Verify.Operation(this.botaoSuperior != null, nameof(this.botaoSuperior), "O template nao foi encontrado");
            Verify.Operation(this.controleSecoes != null, nameof(this.controleSecoes), "O template nao foi encontrado");
            Verify.Operation(this.cortroleMapa != null, nameof(this.cortroleMapa), "O template nao foi encontrado");

            if (panelTempo != null && panelDose != null)
            {
                panelTempo.Expanded += this.PanelTempoExpanded;
                panelTempo.Unexpanded += this.PanelTempoUnexpanded;
                panelDose.Expanded += this.PanelDoseExpanded;
                panelDose.Unexpanded += this.PanelDoseUnexpanded;
            }

            if (botaoCorte != null && panelStatus != null)
            {
                panelStatus.Expanded += this.PanelStatusExpanded;
                panelStatus.Unexpanded += this.PanelStatusUnexpanded;
            }

            if (cortroleMapa != null && botaoSuperior != null && controleSecoes != null)
            {
                cortroleMapa.Expanded += this.ControleMapaExpanded;
                cortroleMapa.Unexpanded += this.ControleMapaUnexpanded;
            }

            if (menuDireitaGuia != null)
            {
                menuDireitaGuia.RealinharShown += this.MenuDireitaGuiaRealinharShown;
            }

            if (mapa3DLightComponent != null)
                mapa3DLightComponent.Tapped += Mapa3DLightComponentTapped;

            // The popup's close command reaches the navigation model only when both exist at
            // template time; setting ModeloNavegacao afterwards does not repeat this handoff.
            if (popupImportarArquivos != null && ModeloNavegacao != null) ModeloNavegacao.ComandoCloseImportarPopup = popupImportarArquivos.CloseDialogCommand;

            if (botaoSuperior != null)
                botaoSuperior.Expanded += this.BotaoSuperiorExpanded;
        }

        /// <summary>
        /// Collapses the top menu and stops the timer, so it fires once per countdown instead of
        /// repeating every ten seconds.
        /// </summary>
        private void OnCloseTimerTick(object? sender, EventArgs e)
        {
            if (this.botaoSuperior != null)
                this.botaoSuperior.IsExpanded = false;
            this.closeMenuTimer.Stop();
        }

        /// <summary>
        /// Expanding the time panel hides the dose panel and the alarm button so the expanded panel
        /// has the space.
        /// </summary>
        private void PanelTempoExpanded(object? sender, RoutedEventArgs e)
        {
            this.panelDose.IsVisible = false;
            this.botaoAlarme.IsVisible = false;
        }

        /// <summary>
        /// Only the dose panel is made visible again; the alarm button's visibility is left as the
        /// expand handler set it.
        /// </summary>
        private void PanelTempoUnexpanded(object? sender, RoutedEventArgs e)
        {
            this.panelDose.IsVisible = true;
        }

        /// <summary>
        /// Mirror of PanelTempoExpanded: the dose panel takes the space and hides the time panel
        /// and the alarm button.
        /// </summary>
        private void PanelDoseExpanded(object? sender, RoutedEventArgs e)
        {
            this.panelTempo.IsVisible = false;
            this.botaoAlarme.IsVisible = false;
        }

        /// <summary>
        /// Restores the time panel only, in the same way that PanelTempoUnexpanded restores only
        /// the dose panel.
        /// </summary>
        private void PanelDoseUnexpanded(object? sender, RoutedEventArgs e)
        {
            this.panelTempo.IsVisible = true;
        }

        /// <summary>
        /// The cut button shares space with the status panel, so it is hidden while the panel is
        /// open and shown again on collapse.
        /// </summary>
        private void PanelStatusExpanded(object? sender, RoutedEventArgs e)
        {
            this.botaoCorte.IsVisible = false;
        }

        private void PanelStatusUnexpanded(object? sender, RoutedEventArgs e)
        {
            this.botaoCorte.IsVisible = true;
        }

        /// <summary>
        /// Hides the sections control and the realign menu; the null-conditional assignment is
        /// skipped when the template has no right-hand menu.
        /// </summary>
        private void ControleMapaExpanded(object? sender, RoutedEventArgs e)
        {
            this.controleSecoes.IsVisible = false;
            this.menuDireitaGuia?.MenuRealinharVisible = false;
        }

        /// <summary>
        /// Brings the sections control back; the realign menu is left hidden until the right-hand
        /// menu shows it again.
        /// </summary>
        private void ControleMapaUnexpanded(object? sender, RoutedEventArgs e)
        {
            this.controleSecoes.IsVisible = true;
        }

        /// <summary>
        /// Counterpart of ControleMapaExpanded: showing the realign menu collapses the map control,
        /// so the two never stay open together.
        /// </summary>
        private void MenuDireitaGuiaRealinharShown(object? sender, RoutedEventArgs e)
        {
            this.cortroleMapa.IsExpanded = false;
        }

        /// <summary>
        /// A tap on the map hides the right-hand menu, and does nothing when the template has none.
        /// </summary>
        private void Mapa3DLightComponentTapped(object? sender, TappedEventArgs e)
        {
            this.menuDireitaGuia?.MenuDireitaVisible = false;
        }

        /// <summary>
        /// Stopping before starting restarts the countdown, so each expansion gets a full ten
        /// seconds; expansions at 0 s and 7 s close the menu at 17 s, not at 10 s.
        /// </summary>
        private void BotaoSuperiorExpanded(object? sender, RoutedEventArgs e)
        {
            this.closeMenuTimer.Stop();
            this.closeMenuTimer.Start();
        }

    }
}
