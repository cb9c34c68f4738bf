/*
 * Supplies the pieces a work-map screen's markup asks for at load time: vector icon geometries,
 * value converters and a templated text label. PopulateTrampoline either hands the control to
 * populateOverride or builds the view tree with a fresh root service provider. Each Build method in
 * ResourceBuilder takes a service provider and returns a new object, so every caller gets its own
 * instance rather than a shared one. Converters and the text label are tagged with their markup line and column
 * through RegistrarOrigem. The label is built inside a context from CreateContext, and its parent
 * push, target-property setting and init calls must stay in the order shown.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Diagnostics;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using CompiledAvaloniaXaml;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloFertil.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Apresentacao.Avalonia.Preview;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public partial class ApresentacaoMapaTrabalho : UserControl<ModeloApresentacaoMapaTrabalho, IdentidadeTipoControladorFertil, Void>
{
    /// <summary>A replacement for the tree builder; none is set, so BuildViewTree builds the screen.</summary>
    private static Action<ApresentacaoMapaTrabalho>? populateOverride;

    private void InitializeComponent() => PopulateTrampoline(this);

    private static void PopulateTrampoline(ApresentacaoMapaTrabalho controle)
    {
        // When populateOverride is set it fully replaces the default build, and the early return
        // keeps the tree from being built twice.
        if (populateOverride != null)
        {
            populateOverride(controle);
            return;
        }

        // The root service provider is created with no parent, so services come only from what the
        // runtime helper supplies plus the control passed in.
        BuildViewTree(XamlIlRuntimeHelpers.CreateRootServiceProviderV3(null), controle);
    }

    private partial class ResourceBuilder
    {
        /// <summary>
        /// Fixed absolute path stamped on every element that RegistrarOrigem tags; it is a constant
        /// and does not follow the file if the project moves.
        /// </summary>
        private const string ArquivoXaml =
            "C:\\Gitlab-Runner\\workspaces\\bash\\builds\\dDoxCnU6M\\1\\maquina\\controladores\\fertil\\src\\AplicativoFertil.Apresentacao\\ApresentacaoMapaTrabalho.axaml";

        private static void RegistrarOrigem(object elemento, int linha, int coluna)
        {
            XamlSourceInfo.SetXamlSourceInfo(elemento, new XamlSourceInfo(linha, coluna, ArquivoXaml));
        }

        /// <summary>
        /// Builds the per-call context that markup extensions and bindings need, with the service
        /// provider, a one-element object array and the avares URI of the markup resource.
        /// </summary>
        public static CompiledAvaloniaXaml.XamlIlContext.Context<ApresentacaoMapaTrabalho> CreateContext(IServiceProvider serviceProvider)
        {
            var contexto = new CompiledAvaloniaXaml.XamlIlContext.Context<ApresentacaoMapaTrabalho>(
                serviceProvider,
                new object[] { CompiledViewLoader.XmlNamespaceInfoProvider.Singleton },
                "avares://Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao/ApresentacaoMapaTrabalho.axaml");

            // With a null provider the ?. yields null and the pattern fails, so RootObject stays
            // unset instead of throwing.
            if (serviceProvider?.GetService(typeof(IRootObjectProvider)) is IRootObjectProvider provedorRaiz)
            {
                // The hard cast throws InvalidCastException if the provider's root is any other
                // type, so this context only works under an ApresentacaoMapaTrabalho root.
                contexto.RootObject = (ApresentacaoMapaTrabalho)provedorRaiz.RootObject;
            }

            return contexto;
        }

        /// <summary>
        /// Each icon method parses its path data on every call and returns a new StreamGeometry;
        /// serviceProvider is not used, and the object return type matches the other Build methods.
        /// </summary>
        public static object BuildBlockedIcon(IServiceProvider serviceProvider)
        {
            // The leading newline and indentation inside the string are whitespace around the path
            // commands.
            return StreamGeometry.Parse("\n            M16 0C24.8125 0 32 7.1875 32 16C32 24.875 24.8125 32 16 32C7.125 32 0 24.875 0 16C0 7.1875 7.125 0 16 0ZM3 16C3 23.1875 8.8125 29 16 29C19 29 21.8125 27.9375 24.0625 26.25L5.8125 8C4 10.1875 3 13 3 16ZM26.125 24.0625C27.9375 21.875 29 19.0625 29 16C29 8.875 23.125 3 16 3C12.9375 3 10.125 4.0625 7.9375 5.875L26.125 24.0625Z\n        ");
        }

        /// <summary>
        /// Same pattern as the other icons, with a fresh geometry per call, so callers can hold it
        /// without sharing state.
        /// </summary>
        public static object BuildMoveIcon(IServiceProvider serviceProvider)
        {
            return StreamGeometry.Parse("\n            M21.375 6.16016L22.043 5.49219C22.9336 4.52734 24.4922 4.52734 25.3828 5.49219C26.3477 6.38281 26.3477 7.94141 25.3828 8.83203L20.6328 13.582C19.7422 14.5469 18.1836 14.5469 17.293 13.582L12.543 8.83203C11.5781 7.94141 11.5781 6.38281 12.543 5.49219C13.4336 4.52734 14.9922 4.52734 15.8828 5.49219L16.5508 6.16016V2.375C16.5508 1.11328 17.6641 0 18.9258 0C20.2617 0 21.375 1.11328 21.375 2.375V6.16016ZM32.5078 25.457C31.6172 26.4219 30.0586 26.4219 29.168 25.457L24.418 20.707C23.4531 19.8164 23.4531 18.2578 24.418 17.3672L29.168 12.6172C30.0586 11.6523 31.6172 11.6523 32.5078 12.6172C33.4727 13.5078 33.4727 15.0664 32.5078 15.957L31.8398 16.625H35.625C36.8867 16.625 38 17.7383 38 19C38 20.3359 36.8867 21.375 35.625 21.375H31.8398L32.5078 22.1172C33.4727 23.0078 33.4727 24.5664 32.5078 25.457ZM21.375 19C21.375 20.3359 20.2617 21.375 19 21.375C17.6641 21.375 16.625 20.3359 16.625 19C16.625 17.7383 17.6641 16.625 19 16.625C20.2617 16.625 21.375 17.7383 21.375 19ZM13.5078 17.3672C14.4727 18.2578 14.4727 19.8164 13.5078 20.707L8.75781 25.457C7.86719 26.4219 6.30859 26.4219 5.41797 25.457C4.45312 24.5664 4.45312 23.0078 5.41797 22.1172L6.08594 21.375H2.375C1.03906 21.375 0 20.3359 0 19C0 17.7383 1.03906 16.625 2.375 16.625H6.08594L5.41797 15.957C4.45312 15.0664 4.45312 13.5078 5.41797 12.6172C6.30859 11.6523 7.86719 11.6523 8.75781 12.6172L13.5078 17.3672ZM12.543 32.582C11.5781 31.6914 11.5781 30.1328 12.543 29.2422L17.293 24.4922C18.1836 23.5273 19.7422 23.5273 20.6328 24.4922L25.3828 29.2422C26.3477 30.1328 26.3477 31.6914 25.3828 32.582C24.4922 33.5469 22.9336 33.5469 22.043 32.582L21.375 31.9141V35.625C21.375 36.9609 20.2617 38 19 38C17.6641 38 16.625 36.9609 16.625 35.625V31.9141L15.8828 32.582C14.9922 33.5469 13.4336 33.5469 12.543 32.582Z\n        ");
        }

        /// <summary>
        /// The path data here is short, but it still goes through the full parse each time the icon
        /// is requested.
        /// </summary>
        public static object BuildPlusIcon(IServiceProvider serviceProvider)
        {
            return StreamGeometry.Parse("\n            M14.6719 9.39844H23.3906V14.9062H14.6719V24.8438H8.74219V14.9062H0V9.39844H8.74219V0H14.6719V9.39844Z\n        ");
        }

        /// <summary>
        /// One path built the same way as the plus icon, with its own command string.
        /// </summary>
        public static object BuildMinusIcon(IServiceProvider serviceProvider)
        {
            return StreamGeometry.Parse("\n            M14.957 0V5.71484H0V0H14.957Z\n        ");
        }

        /// <summary>
        /// The geometry is rebuilt on each request rather than cached, so repeated uses each pay
        /// the parse cost.
        /// </summary>
        public static object BuildGaugeIcon(IServiceProvider serviceProvider)
        {
            return StreamGeometry.Parse("\n            M18 6C19.0625 6 20 6.9375 20 8C20 9.125 19.0625 10 18 10C16.875 10 16 9.125 16 8C16 6.9375 16.875 6 18 6ZM6 18C6 16.9375 6.875 16 8 16C9.0625 16 10 16.9375 10 18C10 19.125 9.0625 20 8 20C6.875 20 6 19.125 6 18ZM18 0C27.9375 0 36 8.0625 36 18C36 21.3125 35.0625 24.4375 33.5625 27.0625C33.1875 27.6875 32.5 28.0625 31.8125 28.0625L4.125 28.0625C3.4375 28.0625 2.75 27.6875 2.4375 27.0625C0.875 24.4375 0 21.3125 0 18C0 8.0625 8.0625 0 18 0ZM18 25C19.375 25 20.5 23.9375 20.5 22.5C20.5 21.125 19.375 20 18 20C16.5625 20 15.5 21.125 15.5 22.5C15.5 23.9375 16.5625 25 18 25ZM31.25 25C32.375 22.875 33 20.5 33 18C33 9.75 26.25 3 18 3C9.6875 3 3 9.75 3 18C3 20.5 3.5625 22.875 4.6875 25H13.125C12.6875 24.25 12.5 23.4375 12.5 22.5C12.5 21.0625 13.0625 19.6875 14 18.6875L9.1875 11.375C8.75 10.625 8.9375 9.75 9.625 9.25C10.375 8.8125 11.25 9 11.75 9.6875L16.625 17.1875C17.0625 17.125 17.5 17 18 17C21 17 23.5 19.5 23.5 22.5C23.5 23.4375 23.25 24.25 22.875 25H31.25ZM27 11C27 12.125 26.0625 13 25 13C23.875 13 23 12.125 23 11C23 9.9375 23.875 9 25 9C26.0625 9 27 9.9375 27 11ZM26 18C26 16.9375 26.875 16 28 16C29.0625 16 30 16.9375 30 18C30 19.125 29.0625 20 28 20C26.875 20 26 19.125 26 18Z\n        ");
        }

        /// <summary>
        /// Fresh parse per call, like the other icon builders.
        /// </summary>
        public static object BuildClipboardIcon(IServiceProvider serviceProvider)
        {
            return StreamGeometry.Parse("\n            M22 0C23.0625 0 24 0.9375 24 2V6C24 7.125 23.0625 8 22 8L22 28.5C22 30.4375 20.375 32 18.5 32H5.5C3.5625 32 2 30.4375 2 28.5L2 8C0.875 8 0 7.125 0 6V2C0 0.9375 0.875 0 2 0L22 0ZM3 3L3 5L21 5V3L3 3ZM19 28.5L19 8L5 8V11H8.5C9.3125 11 10 11.6875 10 12.5C10 13.375 9.3125 14 8.5 14H5V17H8.5C9.3125 17 10 17.6875 10 18.5C10 19.375 9.3125 20 8.5 20H5V23H8.5C9.3125 23 10 23.6875 10 24.5C10 25.375 9.3125 26 8.5 26H5V28.5C5 28.8125 5.1875 29 5.5 29H18.5C18.75 29 19 28.8125 19 28.5Z\n        ");
        }

        /// <summary>
        /// Follows the gauge icon's pattern, with different path data and its own parse per call.
        /// </summary>
        public static object BuildImageIcon(IServiceProvider serviceProvider)
        {
            return StreamGeometry.Parse("\n            M11 9C12.0625 9 13 9.9375 13 11C13 12.125 12.0625 13 11 13C9.875 13 9 12.125 9 11C9 9.9375 9.875 9 11 9ZM18 0C27.9375 0 36 8.0625 36 18C36 21.3125 35.0625 24.4375 33.5625 27.0625C33.1875 27.6875 32.5 28.0625 31.8125 28.0625L4.125 28.0625C3.4375 28.0625 2.75 27.6875 2.4375 27.0625C0.875 24.4375 0 21.3125 0 18C0 8.0625 8.0625 0 18 0ZM18 25C19.375 25 20.5 23.9375 20.5 22.5C20.5 21.125 19.375 20 18 20C16.5625 20 15.5 21.125 15.5 22.5C15.5 23.9375 16.5625 25 18 25ZM31.25 25C32.375 22.875 33 20.5 33 18C33 9.75 26.25 3 18 3C9.6875 3 3 9.75 3 18C3 20.5 3.5625 22.875 4.6875 25H13.125C12.6875 24.25 12.5 23.4375 12.5 22.5C12.5 19.5 14.9375 17 18 17C19.5 17 20.9375 17.6875 21.9375 18.6875L27.875 16.125C28.625 15.8125 29.5 16.1875 29.875 16.9375C30.1875 17.6875 29.8125 18.5625 29.0625 18.9375L23.3125 21.375C23.4375 21.75 23.5 22.125 23.5 22.5C23.5 23.4375 23.25 24.25 22.875 25H31.25ZM8 16C9.0625 16 10 16.9375 10 18C10 19.125 9.0625 20 8 20C6.875 20 6 19.125 6 18C6 16.9375 6.875 16 8 16ZM18 6C19.0625 6 20 6.9375 20 8C20 9.125 19.0625 10 18 10C16.875 10 16 9.125 16 8C16 6.9375 16.875 6 18 6ZM25 9C26.0625 9 27 9.9375 27 11C27 12.125 26.0625 13 25 13C23.875 13 23 12.125 23 11C23 9.9375 23.875 9 25 9Z\n        ");
        }

        /// <summary>
        /// Each converter method returns a new instance tagged with its markup position; nothing
        /// here caches or shares converters.
        /// </summary>
        public static object BuildColorToBrushConverter(IServiceProvider serviceProvider)
        {
            var conversor = new ConverterColorToBrush();
            RegistrarOrigem(conversor, 43, 10);
            return conversor;
        }

        public static object BuildSensorErroDoseVisibilityConverter(IServiceProvider serviceProvider)
        {
            var conversor = new SensorErroDoseVisibilityConverter();
            RegistrarOrigem(conversor, 44, 10);
            return conversor;
        }

        public static object BuildSensorToUnitConverter(IServiceProvider serviceProvider)
        {
            var conversor = new SensorToUnitConverter();
            RegistrarOrigem(conversor, 45, 10);
            return conversor;
        }

        /// <summary>
        /// Builds one label per call, each with its own context, so several templated copies never
        /// share a context or binding.
        /// </summary>
        public static object BuildTextBlockContent(IServiceProvider serviceProvider)
        {
            var contexto = CreateContext(serviceProvider);

            var texto = new TextBlock();
            RegistrarOrigem(texto, 417, 34);
            // Marks the label as the object under construction so the context knows the current
            // root of this template.
            contexto.IntermediateRoot = texto;

            ((ISupportInitialize)texto).BeginInit();
            // Pushing the label as parent before creating the binding lets the binding extension
            // see the label as its owner; PopParent below must mirror this push.
            contexto.PushParent(texto);

            // Font size 32 is in device-independent units.
            texto.FontSize = 32d;

            // uint.MaxValue is 0xFFFFFFFF, which in ARGB is alpha 255 and red, green and blue 255,
            // so the result is opaque white; the immutable brush cannot be changed after this.
            var corTexto = new ImmutableSolidColorBrush(uint.MaxValue);
            RegistrarOrigem(corTexto, 419, 37);
            texto.Foreground = corTexto;

            var extensaoBinding = new CompiledBindingExtension();
            RegistrarOrigem(extensaoBinding, 420, 37);
            // The target property is set only around ProvideValue so the extension knows it is
            // binding TextProperty; it is cleared right after so later providers in this context
            // do not pick up a stale target.
            contexto.ProvideTargetProperty = TextBlock.TextProperty;
            var binding = extensaoBinding.ProvideValue(contexto);
            contexto.ProvideTargetProperty = null;
            // Text follows the view model through the compiled binding, and the other property
            // values above stay fixed.
            texto.Bind(TextBlock.TextProperty, binding);

            // Wrap breaks long text onto new lines instead of clipping it, so the label's height
            // grows with the content.
            texto.TextWrapping = TextWrapping.Wrap;

            // The parent is popped before EndInit so the context's parent stack is restored by the
            // time initialization finishes and the label is returned.
            contexto.PopParent();
            ((ISupportInitialize)texto).EndInit();
            return texto;
        }
    }
}
