// Stand-in: the maker's screen header: the maker's icon on the left and the screen's title.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Shapes;
using Path = Avalonia.Controls.Shapes.Path;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Media;

namespace Solribex.Apresentacao.Avalonia.Headers;

public class VHeader : TemplatedControl
{
    public VHeader()
    {
        Template = new FuncControlTemplate<VHeader>((h, _) => new Border
        {
            [!Border.BackgroundProperty] = h[!VHeaderBackgroundProperty],
            [!HeightProperty] = h[!VHeaderHeightProperty],
            Child = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Children =
                {
                    new Border
                    {
                        [!Border.BackgroundProperty] = h[!VButtonNormalBackgroundProperty],
                        [!WidthProperty] = h[!VIconsPartWidthProperty],
                        Child = new Path
                        {
                            Stretch = Stretch.Uniform,
                            [!Path.DataProperty] = h[!VButtonIconTwoProperty],
                            [!Shape.FillProperty] = h[!VButtonIconTwoForegroundProperty],
                            [!HeightProperty] = h[!VButtonSolribexHeightProperty],
                        },
                    },
                    new TextBlock
                    {
                        VerticalAlignment = VerticalAlignment.Center,
                        TextAlignment = TextAlignment.Center,
                        [!TextBlock.TextProperty] = h[!VFirstTextProperty],
                        [!IsVisibleProperty] = h[!VIsFirstTextVisibleProperty],
                        [!TextBlock.ForegroundProperty] = h[!VTextsForegroundProperty],
                        [!TextBlock.FontSizeProperty] = h[!VTextsFontSizeProperty],
                        [!TextBlock.FontWeightProperty] = h[!VTextsFontWeightProperty],
                        [!WidthProperty] = h[!VTextsWidthProperty],
                    },
                },
            },
        });
    }

    public static readonly StyledProperty<Geometry?> VButtonIconTwoProperty =
        AvaloniaProperty.Register<VHeader, Geometry?>(nameof(VButtonIconTwo));

    public Geometry? VButtonIconTwo
    {
        get => GetValue(VButtonIconTwoProperty);
        set => SetValue(VButtonIconTwoProperty, value);
    }

    public static readonly StyledProperty<IBrush?> VButtonIconTwoForegroundProperty =
        AvaloniaProperty.Register<VHeader, IBrush?>(nameof(VButtonIconTwoForeground));

    public IBrush? VButtonIconTwoForeground
    {
        get => GetValue(VButtonIconTwoForegroundProperty);
        set => SetValue(VButtonIconTwoForegroundProperty, value);
    }

    public static readonly StyledProperty<IBrush?> VButtonNormalBackgroundProperty =
        AvaloniaProperty.Register<VHeader, IBrush?>(nameof(VButtonNormalBackground));

    public IBrush? VButtonNormalBackground
    {
        get => GetValue(VButtonNormalBackgroundProperty);
        set => SetValue(VButtonNormalBackgroundProperty, value);
    }

    public static readonly StyledProperty<IBrush?> VButtonPressedBackgroundProperty =
        AvaloniaProperty.Register<VHeader, IBrush?>(nameof(VButtonPressedBackground));

    public IBrush? VButtonPressedBackground
    {
        get => GetValue(VButtonPressedBackgroundProperty);
        set => SetValue(VButtonPressedBackgroundProperty, value);
    }

    public static readonly StyledProperty<IBrush?> VHeaderBackgroundProperty =
        AvaloniaProperty.Register<VHeader, IBrush?>(nameof(VHeaderBackground));

    public IBrush? VHeaderBackground
    {
        get => GetValue(VHeaderBackgroundProperty);
        set => SetValue(VHeaderBackgroundProperty, value);
    }

    public static readonly StyledProperty<IBrush?> VTextsForegroundProperty =
        AvaloniaProperty.Register<VHeader, IBrush?>(nameof(VTextsForeground));

    public IBrush? VTextsForeground
    {
        get => GetValue(VTextsForegroundProperty);
        set => SetValue(VTextsForegroundProperty, value);
    }

    public static readonly StyledProperty<double> VButtonSolribexHeightProperty =
        AvaloniaProperty.Register<VHeader, double>(nameof(VButtonSolribexHeight), double.NaN);

    public double VButtonSolribexHeight
    {
        get => GetValue(VButtonSolribexHeightProperty);
        set => SetValue(VButtonSolribexHeightProperty, value);
    }

    public static readonly StyledProperty<double> VHeaderHeightProperty =
        AvaloniaProperty.Register<VHeader, double>(nameof(VHeaderHeight), double.NaN);

    public double VHeaderHeight
    {
        get => GetValue(VHeaderHeightProperty);
        set => SetValue(VHeaderHeightProperty, value);
    }

    public static readonly StyledProperty<double> VIconsPartWidthProperty =
        AvaloniaProperty.Register<VHeader, double>(nameof(VIconsPartWidth), double.NaN);

    public double VIconsPartWidth
    {
        get => GetValue(VIconsPartWidthProperty);
        set => SetValue(VIconsPartWidthProperty, value);
    }

    public static readonly StyledProperty<double> VTextsFontSizeProperty =
        AvaloniaProperty.Register<VHeader, double>(nameof(VTextsFontSize), 16d);

    public double VTextsFontSize
    {
        get => GetValue(VTextsFontSizeProperty);
        set => SetValue(VTextsFontSizeProperty, value);
    }

    public static readonly StyledProperty<double> VTextsWidthProperty =
        AvaloniaProperty.Register<VHeader, double>(nameof(VTextsWidth), double.NaN);

    public double VTextsWidth
    {
        get => GetValue(VTextsWidthProperty);
        set => SetValue(VTextsWidthProperty, value);
    }

    public static readonly StyledProperty<string?> VFirstTextProperty =
        AvaloniaProperty.Register<VHeader, string?>(nameof(VFirstText));

    public string? VFirstText
    {
        get => GetValue(VFirstTextProperty);
        set => SetValue(VFirstTextProperty, value);
    }

    public static readonly StyledProperty<bool> VIsFirstTextVisibleProperty =
        AvaloniaProperty.Register<VHeader, bool>(nameof(VIsFirstTextVisible), true);

    public bool VIsFirstTextVisible
    {
        get => GetValue(VIsFirstTextVisibleProperty);
        set => SetValue(VIsFirstTextVisibleProperty, value);
    }

    public static readonly StyledProperty<bool> VIsSecondTextVisibleProperty =
        AvaloniaProperty.Register<VHeader, bool>(nameof(VIsSecondTextVisible));

    public bool VIsSecondTextVisible
    {
        get => GetValue(VIsSecondTextVisibleProperty);
        set => SetValue(VIsSecondTextVisibleProperty, value);
    }

    public static readonly StyledProperty<FontWeight> VTextsFontWeightProperty =
        AvaloniaProperty.Register<VHeader, FontWeight>(nameof(VTextsFontWeight), FontWeight.Normal);

    public FontWeight VTextsFontWeight
    {
        get => GetValue(VTextsFontWeightProperty);
        set => SetValue(VTextsFontWeightProperty, value);
    }
}
