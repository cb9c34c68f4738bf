using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;
using Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao;

namespace CompiledAvaloniaXaml;

public partial class CompiledViewLoader
{
    private partial class ViewBuilderClosure
    {
        /// <summary>
        /// Image file names are appended to this base, so each file must be an embedded asset under
        /// Assets in the assembly named here.
        /// </summary>
        private const string CaminhoAssets = "avares://Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao/Assets/";

        private static readonly IBrush Fundo = new ImmutableSolidColorBrush(0xFF101010);
        /// <summary>
        /// Alpha 0x00 makes this fully transparent. The RGB part has no effect.
        /// </summary>
        private static readonly IBrush Transparente = new ImmutableSolidColorBrush(0x00FFFFFF);
        private static readonly IBrush Destaque = new ImmutableSolidColorBrush(0xFF5DE4FF);
        private static readonly IBrush DestaquePressionado = new ImmutableSolidColorBrush(0xFF43B6DB);
        private static readonly IBrush Branco = new ImmutableSolidColorBrush(0xFFFFFFFF);
        private static readonly IBrush Preto = new ImmutableSolidColorBrush(0xFF000000);
        private static readonly IBrush Selecionado = new ImmutableSolidColorBrush(0xFF76FD9E);
        private static readonly IBrush Remover = new ImmutableSolidColorBrush(0xFFE20613);
        private static readonly IBrush RemoverClaro = new ImmutableSolidColorBrush(0xFFFFA3A7);
        private static readonly IBrush Fechar = new ImmutableSolidColorBrush(0xFF9DFDFF);

        /// <summary>
        /// Grid layout: row 0 is the header, row 2 the guidance file, row 4 the work file and row 6
        /// the buttons. Column 0 holds the icons and column 2 the file rows. The odd rows and
        /// column 1 are fixed gaps.
        /// </summary>
        public static object BuildImportPopup(IServiceProvider serviceProvider)
        {
            var raiz = new Border
            {
                Background = Fundo,
                CornerRadius = new CornerRadius(12),
                Height = 566,
                Width = 1008
            };

            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("Auto,32,Auto"),
                HorizontalAlignment = HorizontalAlignment.Center,
                RowDefinitions = new RowDefinitions("Auto,24,Auto,32,Auto,40,Auto"),
                VerticalAlignment = VerticalAlignment.Center
            };
            raiz.Child = grid;

            grid.Children.Add(CriarCabecalho());

            // The argument order is height then width, so Line.png is drawn 39.32 tall and 21.31
            // wide.
            grid.Children.Add(CriarIcone(2, "Line.png", 39.32, 21.31));
            grid.Children.Add(CriarLinhaArquivo(2, "DialogStrings", "BotaoMaisCommand", "DialogIsChecked", "BotaoMenosCommand"));

            grid.Children.Add(CriarIcone(4, "WorkIcons.png", 56, 56));
            grid.Children.Add(CriarLinhaArquivo(4, "NomeArquivo", "BotaoMais2Command", "NameIsChecked", "BotaoMenos2Command"));

            grid.Children.Add(CriarBotaoFechar());
            grid.Children.Add(CriarBotaoCarregar());

            return raiz;
        }

        private static Border CriarCabecalho()
        {
            // The near-zero end Y makes this a horizontal fade from transparent on the left to the
            // accent colour on the right, applied to the header's bottom border line.
            var gradiente = new LinearGradientBrush
            {
                EndPoint = new RelativePoint(1, 0.03, RelativeUnit.Relative),
                StartPoint = new RelativePoint(0, 0, RelativeUnit.Relative)
            };
            gradiente.GradientStops.Add(new GradientStop(Color.FromUInt32(0x00FFFFFF), 0));
            gradiente.GradientStops.Add(new GradientStop(Color.FromUInt32(0xFF5DE4FF), 1));

            var cabecalho = new Border
            {
                BorderThickness = new Thickness(0, 0, 0, 1),
                Height = 64,
                Width = 864,
                BorderBrush = gradiente,
                Child = new TextBlock
                {
                    FontSize = 40,
                    FontWeight = FontWeight.Medium,
                    Foreground = Destaque,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(18, 0, 0, 0),
                    Text = StringsNavegacao.ImportarArquivos,
                    VerticalAlignment = VerticalAlignment.Center
                }
            };
            // The header spans all three columns so its 864 width sits across both the icons and
            // the file rows.
            Grid.SetColumnSpan(cabecalho, 3);
            Grid.SetRow(cabecalho, 0);
            return cabecalho;
        }

        private static Border CriarIcone(int linha, string arquivoImagem, double altura, double largura)
        {
            var moldura = new Border
            {
                BorderBrush = Destaque,
                BorderThickness = new Thickness(3),
                CornerRadius = new CornerRadius(16),
                Height = 120,
                Width = 120,
                Child = new Image
                {
                    Height = altura,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Source = new Bitmap(AssetLoader.Open(new Uri(CaminhoAssets + arquivoImagem))),
                    VerticalAlignment = VerticalAlignment.Center,
                    Width = largura
                }
            };
            Grid.SetColumn(moldura, 0);
            Grid.SetRow(moldura, linha);
            return moldura;
        }

        /// <summary>
        /// These arguments are property names on ModeloNavegacao, not values. A misspelled name
        /// only leaves its binding empty and gives no error at build time.
        /// </summary>
        private static Border CriarLinhaArquivo(int linha, string propriedadeNome, string propriedadeSelecionar, string propriedadeSelecionado, string propriedadeRemover)
        {
            var painel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 48
            };

            var nome = new TextBlock
            {
                FontSize = 32,
                Foreground = Branco,
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(10, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center
            };
            nome.Bind(TextBlock.TextProperty, BindingModelo(propriedadeNome));

            painel.Children.Add(new Border
            {
                BorderBrush = DestaquePressionado,
                BorderThickness = new Thickness(2),
                CornerRadius = new CornerRadius(8),
                Height = 80,
                Width = 420,
                Child = nome
            });

            var selecionar = new VStatusButton
            {
                CornerRadius = new CornerRadius(15),
                Height = 80,
                VBorderThickness = new Thickness(0),
                VCheckedBackground1 = Selecionado,
                VCheckedBackground2 = Selecionado,
                VCheckedIconForeground = Preto,
                VIconHeight = 35,
                VIconWidth = 35,
                VUncheckedBackground1 = Destaque,
                VUncheckedBackground2 = Destaque,
                VUncheckedIconForeground = Preto,
                Width = 80
            };
            selecionar.Bind(Button.CommandProperty, BindingModelo(propriedadeSelecionar));
            // GetResourceObservable resolves the icon once the button is in the tree and follows
            // later resource changes. A one-time lookup here would find nothing.
            selecionar.Bind(VStatusButton.VCheckedIconProperty, selecionar.GetResourceObservable("Checked"));
            // OneWay makes the model the only writer of the selection flag. The button only
            // reflects it, and clicking it runs the select command.
            selecionar.Bind(VStatusButton.VIsCheckedProperty, BindingModelo(propriedadeSelecionado, BindingMode.OneWay));
            selecionar.Bind(VStatusButton.VUncheckedIconProperty, selecionar.GetResourceObservable("Mais"));
            painel.Children.Add(selecionar);

            var remover = new VButton
            {
                Height = 80,
                VBorderThickness = new Thickness(2),
                VCornerRadius = new CornerRadius(16),
                VIconNormalForeground = Remover,
                VIconOneHeight = 35,
                VIconOneWidth = 35,
                VIconPressedForeground = RemoverClaro,
                VNormalBackground = RemoverClaro,
                VNormalBorderBrush = Remover,
                VPressedBackground = Remover,
                Width = 80
            };
            remover.Bind(Button.CommandProperty, BindingModelo(propriedadeRemover));
            // Removal is possible only while this file is selected.
            remover.Bind(InputElement.IsEnabledProperty, BindingModelo(propriedadeSelecionado));
            remover.Bind(VButton.VNormalIconOneProperty, remover.GetResourceObservable("Lixeira"));
            remover.Bind(VButton.VPressedIconOneProperty, remover.GetResourceObservable("Lixeira"));
            painel.Children.Add(remover);

            var moldura = new Border
            {
                BorderBrush = Destaque,
                BorderThickness = new Thickness(1),
                CornerRadius = new CornerRadius(8),
                Padding = new Thickness(16),
                Child = painel
            };
            Grid.SetColumn(moldura, 2);
            Grid.SetRow(moldura, linha);
            return moldura;
        }

        private static VButton CriarBotaoFechar()
        {
            var botao = new VButton
            {
                Height = 70,
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(24, 0, 0, 0),
                VBorderThickness = new Thickness(2),
                VCornerRadius = new CornerRadius(100),
                VFontSize = 32,
                VNormalBackground = Transparente,
                VNormalBorderBrush = Fechar,
                VNormalForeground = Fechar,
                VPressedBackground = DestaquePressionado,
                VPressedForeground = Preto,
                VText = StringsNavegacao.Fechar,
                VTextHorizontalAlignment = HorizontalAlignment.Center,
                VTextVerticalAlignment = VerticalAlignment.Center,
                Width = 172
            };
            // The command comes from the nearest DialogHost ancestor. If the view is shown outside
            // a DialogHost, the button has no command.
            botao.Bind(Button.CommandProperty, new Binding(nameof(DialogHost.CloseDialogCommand))
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(DialogHost) }
            });
            Grid.SetColumn(botao, 0);
            Grid.SetColumnSpan(botao, 3);
            // Close and load share row 6 across all columns. Their left and right alignments keep
            // them at opposite ends of the same cell.
            Grid.SetRow(botao, 6);
            return botao;
        }

        private static VButton CriarBotaoCarregar()
        {
            var botao = new VButton
            {
                Height = 70,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(0, 0, 24, 0),
                VCornerRadius = new CornerRadius(100),
                VFontSize = 32,
                VNormalBackground = Destaque,
                VNormalForeground = Preto,
                VPressedBackground = DestaquePressionado,
                VPressedForeground = Preto,
                VText = StringsNavegacao.Carregar,
                VTextHorizontalAlignment = HorizontalAlignment.Center,
                VTextVerticalAlignment = VerticalAlignment.Center,
                Width = 172
            };
            botao.Bind(Button.CommandProperty, BindingModelo("NavegacaoFertilCommand"));
            Grid.SetColumn(botao, 0);
            Grid.SetColumnSpan(botao, 3);
            Grid.SetRow(botao, 6);

            // Either selection is enough. With a guidance file only, the button is enabled. With
            // neither file, it is disabled.
            var habilitado = new MultiBinding
            {
                Converter = BoolConverters.Or
            };
            habilitado.Bindings.Add(BindingModelo("NameIsChecked"));
            habilitado.Bindings.Add(BindingModelo("DialogIsChecked"));
            botao.Bind(InputElement.IsEnabledProperty, habilitado);
            return botao;
        }

        /// <summary>
        /// The path is rooted at the Fertil2PComGuia ancestor, not the DataContext, so
        /// "DialogIsChecked" becomes "ModeloNavegacao.DialogIsChecked" on that control. While
        /// ModeloNavegacao is null, every binding built here yields no value.
        /// </summary>
        private static Binding BindingModelo(string propriedade, BindingMode modo = BindingMode.Default)
        {
            return new Binding($"{nameof(Fertil2PComGuia.ModeloNavegacao)}.{propriedade}")
            {
                Mode = modo,
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(Fertil2PComGuia) }
            };
        }
    }
}
