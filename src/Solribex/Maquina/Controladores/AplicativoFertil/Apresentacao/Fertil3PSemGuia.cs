/*
 * Drives a templated fertilizer screen for three products. Styled and direct properties carry the
 * configuration name, map, controller model, fertilization commands, refresh command, alarms and
 * three doses between the bound source and the template. Each time a template is applied, the
 * control unhooks handlers from the previous parts, looks up the named parts and checks them. It
 * then hooks expand and collapse events so that opening one panel hides the parts it would
 * overlap, and closing it shows them again. A dispatcher timer collapses the top navigation menu a
 * fixed time after it expands, and its tick handler is hooked only while the control sits in the
 * visual tree.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Threading;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Componentes;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;
using Solribex.Mapa.Mensagens.Mapas.Dados;
using Solribex.Validation;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao
{
    public partial class Fertil3PSemGuia
    {
        public static readonly StyledProperty<string>  NomeConfiguracaoProperty =
            AvaloniaProperty.Register<Fertil3PSemGuia, string>(nameof(NomeConfiguracao),  defaultValue: "Nome da Configuracao");
        /// <summary>
        /// The default binding mode is OneWayToSource, so a binding receives the map instance the
        /// control holds rather than pushing one in.
        /// </summary>
        public static readonly StyledProperty<IMapa3DLight?>  MapaProperty =
            AvaloniaProperty.Register<Fertil3PSemGuia, IMapa3DLight?>(nameof(Mapa), defaultBindingMode:BindingMode.OneWayToSource);
        public static readonly StyledProperty<ModeloControladorFertil?>  ModeloControladorProperty =
            AvaloniaProperty.Register<Fertil3PSemGuia, ModeloControladorFertil?>(nameof(ModeloControlador));
        public static readonly StyledProperty<ComandosFertilizacaoBasica?> FertilizacaoBasicaProperty =
            AvaloniaProperty.Register<Fertil3PSemGuia, ComandosFertilizacaoBasica?>(nameof(FertilizacaoBasica));
        public static readonly StyledProperty<ICommand> AtualizarProperty =
            AvaloniaProperty.Register<Fertil3PSemGuia, ICommand>(nameof(Atualizar));
        /// <summary>
        /// A direct property backed by the alarmes field instead of the styled value store; the
        /// getter and setter lambdas route through the CLR property.
        /// </summary>
        public static readonly DirectProperty<Fertil3PSemGuia,ObservableCollection< Alarme>> AlarmesProperty =
            AvaloniaProperty.RegisterDirect<Fertil3PSemGuia, ObservableCollection<  Alarme >>(nameof(Alarmes), o => o.Alarmes,setter: (o, v) => o.Alarmes = v);

        public string NomeConfiguracao
        {
            get => GetValue(NomeConfiguracaoProperty);
            set => SetValue(NomeConfiguracaoProperty, value);
        }

       
        public IMapa3DLight? Mapa
        {
            get => GetValue(MapaProperty);
            set => SetValue(MapaProperty, value);
        }
        public ModeloControladorFertil? ModeloControlador
        {
            get => GetValue<ModeloControladorFertil?>(ModeloControladorProperty);
            set => SetValue( ModeloControladorProperty, value);
        }

        public ComandosFertilizacaoBasica? FertilizacaoBasica
        {
            get => GetValue<ComandosFertilizacaoBasica?>(FertilizacaoBasicaProperty); 
            set => SetValue( FertilizacaoBasicaProperty, value);
        }
        public ObservableCollection<Alarme> Alarmes
        {
            // SetAndRaise assigns the field and raises a property change only when the new value
            // differs from the current one.
            get => alarmes; set => SetAndRaise(AlarmesProperty, ref alarmes, value);
        }

        private ObservableCollection<Alarme> alarmes;
        public float DoseProduto1
        {
            get => GetValue(DoseProduto1Property);
            set => SetValue(DoseProduto1Property, value);
        }
        public float DoseProduto2
        {
            get => GetValue(DoseProduto2Property);
            set => SetValue(DoseProduto2Property, value);
        }
        public float DoseProduto3
        {
            get => GetValue(DoseProduto3Property);
            set => SetValue(DoseProduto3Property, value);
        }
        /// <summary>
        /// All three doses bind TwoWay by default, so values edited inside the template flow back
        /// to the bound source; unset doses read 0.
        /// </summary>
        public static readonly StyledProperty<float> DoseProduto1Property =
            AvaloniaProperty.Register<Fertil3PSemGuia, float>(nameof(DoseProduto1), defaultBindingMode:BindingMode.TwoWay);
        public static readonly StyledProperty<float> DoseProduto2Property =
            AvaloniaProperty.Register<Fertil3PSemGuia, float>(nameof(DoseProduto2), defaultBindingMode:BindingMode.TwoWay);
        public static readonly StyledProperty<float> DoseProduto3Property =
            AvaloniaProperty.Register<Fertil3PSemGuia, float>(nameof(DoseProduto3), defaultBindingMode:BindingMode.TwoWay);
        

        public ICommand? Atualizar
        {
            get => GetValue(AtualizarProperty);
            set => SetValue(AtualizarProperty, value);
        }
        
        
         /// <summary>
         /// The tick handler is attached here and removed on detach, so a tick arriving while the
         /// control is out of the visual tree does not collapse the menu.
         /// </summary>
         protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);
            closeMenuTimer.Tick += OnCloseTimerTick;
        }

        protected override void OnDetachedFromVisualTree(VisualTreeAttachmentEventArgs e)
         {
             base.OnDetachedFromVisualTree(e);
             closeMenuTimer.Tick -= OnCloseTimerTick;
         }
        
         protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
        {
            base.OnApplyTemplate(e);
            // A template can be applied more than once, so handlers are removed from the previous
            // parts first. This stops the old parts from toggling visibility and keeps a handler
            // from being subscribed twice. The guards match those used when attaching.
            if (panelTempo != null && panelDose != null)
            {
                panelTempo.Expanded -= PanelTempoExpanded;
                panelTempo.Unexpanded -= PanelTempoUnexpanded;
                panelDose.Expanded -= PanelDoseExpanded;
                panelDose.Unexpanded -= PanelDoseUnexpanded;

            }
            if (botaoCorte != null && panelStatus != null)
            {
                panelStatus.Expanded -= PanelStatusExpanded;
                panelStatus.Unexpanded -= PanelStatusUnexpanded;
            }
            if (cortroleMapa != null && botaoSuperior != null && controleSecoes != null )
            {
                cortroleMapa.Expanded -= ControleMapaExpanded;
                cortroleMapa.Unexpanded -= ControleMapaUnexpanded;
            }
            if (botaoSuperior != null)
            {
                botaoSuperior.Expanded -= BotaoSuperiorExpanded;
            }
            // Parts are found by their PART_ names in the template's name scope; a name that is
            // not present gives null.
            panelTempo = e.NameScope.Find<InfoTempoFertil>("PART_panelTempo");

            panelDose = e.NameScope.Find<InfoDoseFertil3P>("PART_panelDose");
            botaoAlarme = e.NameScope.Find<VButton>("PART_panelAlarme");

            botaoCorte = e.NameScope.Find<VStatusButton>("PART_botaoCorte");
            panelStatus = e.NameScope.Find<InfoControladorStatus>("PART_panelStatus");
            botaoSuperior = e.NameScope.Find<Components.MenuNavegacaoFertil>("PART_botaoSuperior");
            controleSecoes = e.NameScope.Find<ControleSecoes>("PART_controleSecoes");
            cortroleMapa = e.NameScope.Find<ControleMapa>("PART_cortroleMapa");
            
            
            // Each lookup is checked with Verify.Operation, passing the field name and a not-found
            // message.
            Verify.Operation(panelTempo!=null, nameof(panelTempo), "O template nao foi encontrado");
            Verify.Operation(panelDose!=null, nameof(panelDose), "O template nao foi encontrado");
            Verify.Operation(botaoAlarme!=null, nameof(botaoAlarme), "O template nao foi encontrado");
            Verify.Operation(botaoCorte!=null, nameof(botaoCorte), "O template nao foi encontrado");
            Verify.Operation(panelStatus!=null, nameof(panelStatus), "O template nao foi encontrado");
            Verify.Operation(botaoSuperior!=null, nameof(botaoSuperior), "O template nao foi encontrado");
            Verify.Operation(controleSecoes!=null, nameof(controleSecoes), "O template nao foi encontrado");
            Verify.Operation(cortroleMapa!=null, nameof(cortroleMapa), "O template nao foi encontrado");

            // A group of handlers is hooked only when the parts in its guard were found. The
            // status group's guard also needs botaoCorte, which its handlers hide and show. The
            // map group's guard also includes botaoSuperior and controleSecoes.
            if (panelTempo != null && panelDose != null)
            {
                panelTempo.Expanded += PanelTempoExpanded;
                panelTempo.Unexpanded += PanelTempoUnexpanded;
                panelDose.Expanded += PanelDoseExpanded;
                panelDose.Unexpanded += PanelDoseUnexpanded;
            }
            if (botaoCorte != null && panelStatus != null)
            {
                panelStatus.Expanded += PanelStatusExpanded;
                panelStatus.Unexpanded += PanelStatusUnexpanded;
            }
            if (cortroleMapa != null && botaoSuperior != null && controleSecoes != null )
            {
                cortroleMapa.Expanded += ControleMapaExpanded;
                cortroleMapa.Unexpanded += ControleMapaUnexpanded;
            }
            if (botaoSuperior != null)
            {
                botaoSuperior.Expanded += BotaoSuperiorExpanded;
            }
           
        }

        /// <summary>
        /// Seconds the top menu stays expanded before the timer closes it.
        /// </summary>
        const int CloseMenusInSeconds = 10;

        /// <summary>
        /// Created stopped; it only runs after BotaoSuperiorExpanded starts it.
        /// </summary>
        private readonly DispatcherTimer closeMenuTimer = new DispatcherTimer
        {
            Interval = TimeSpan.FromSeconds(CloseMenusInSeconds)
        };
        
         private InfoTempoFertil? panelTempo;

        private InfoDoseFertil3P? panelDose;
        private VStatusButton? botaoCorte;
        private InfoControladorStatus? panelStatus;
        private ControleMapa? cortroleMapa;
        private ControleSecoes? controleSecoes;
        private Components.MenuNavegacaoFertil? botaoSuperior;
        private VButton? botaoAlarme;
        
        /// <summary>
        /// Fires once per expansion: it collapses the top menu, then stops the timer so the tick
        /// does not repeat every interval.
        /// </summary>
        private void OnCloseTimerTick(object? sender, EventArgs e)
        {
            if (botaoSuperior != null)
                botaoSuperior.IsExpanded = false;
            closeMenuTimer.Stop();
        }
        /// <summary>
        /// The time and dose panels share space. Expanding the time panel hides the dose panel and
        /// the alarm button, and collapsing it shows only the dose panel again.
        /// </summary>
        private void PanelTempoExpanded(object? sender, RoutedEventArgs e)
        {
            panelDose!.IsVisible = false; 
            botaoAlarme!.IsVisible = false; 
        }
        private void PanelTempoUnexpanded(object? sender, RoutedEventArgs e)
        {
            panelDose!.IsVisible = true;
        }
        /// <summary>
        /// Mirror of the time-panel handlers; the null-forgiving access relies on OnApplyTemplate
        /// having found the parts before these events were hooked.
        /// </summary>
        private void PanelDoseExpanded(object? sender, RoutedEventArgs e)
        {
            panelTempo!.IsVisible = false;
            botaoAlarme!.IsVisible = false; 
        }
        private void PanelDoseUnexpanded(object? sender, RoutedEventArgs e)
        {
            panelTempo!.IsVisible = true;
        }
        /// <summary>
        /// While the status panel is expanded, the cut button is hidden.
        /// </summary>
        private void PanelStatusExpanded(object? sender, RoutedEventArgs e)
        {
            botaoCorte!.IsVisible = false;
        }
        private void PanelStatusUnexpanded(object? sender, RoutedEventArgs e)
        {
            botaoCorte!.IsVisible = true ;
        }
        /// <summary>
        /// Expanding the map control hides the section control; collapsing restores it.
        /// </summary>
        private void ControleMapaExpanded(object? sender, RoutedEventArgs e)
        {
            controleSecoes!.IsVisible = false;
        }
        private void ControleMapaUnexpanded(object? sender, RoutedEventArgs e)
        {
            controleSecoes!.IsVisible = true ;
        }
        /// <summary>
        /// Stop then Start restarts the countdown. Expanding at 0 s closes the menu at 10 s, but
        /// expanding again at 7 s moves the close to 17 s.
        /// </summary>
        private void BotaoSuperiorExpanded(object? sender, RoutedEventArgs e)
        {
            closeMenuTimer.Stop();
            closeMenuTimer.Start();
        }
    }
}
