// Stand-in: the maker's combo box: the theme's ComboBox, sized by VWidth/VHeight and with the
// list's background from VListBorderBackground.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;

namespace Solribex.Apresentacao.Avalonia.Inputs;

public class VComboBox : ComboBox
{
    static VComboBox()
    {
        VWidthProperty.Changed.AddClassHandler<VComboBox>((c, e) => c.Width = c.VWidth);
        VHeightProperty.Changed.AddClassHandler<VComboBox>((c, e) => c.Height = c.VHeight);
        VListBorderBackgroundProperty.Changed.AddClassHandler<VComboBox>((c, e) => c.Background = c.VListBorderBackground);
    }

    protected override Type StyleKeyOverride => typeof(ComboBox);

    /// <summary>The border while the list is open.</summary>
    public Thickness OpenedBorderThickness { get; set; }

    public static readonly StyledProperty<double> IconSizeProperty =
        AvaloniaProperty.Register<VComboBox, double>(nameof(IconSize));

    public double IconSize
    {
        get => GetValue(IconSizeProperty);
        set => SetValue(IconSizeProperty, value);
    }

    public static readonly StyledProperty<double> VContentFontSizeProperty =
        AvaloniaProperty.Register<VComboBox, double>(nameof(VContentFontSize));

    public double VContentFontSize
    {
        get => GetValue(VContentFontSizeProperty);
        set => SetValue(VContentFontSizeProperty, value);
    }

    public static readonly StyledProperty<IBrush?> VDescriptionBackgroundProperty =
        AvaloniaProperty.Register<VComboBox, IBrush?>(nameof(VDescriptionBackground));

    public IBrush? VDescriptionBackground
    {
        get => GetValue(VDescriptionBackgroundProperty);
        set => SetValue(VDescriptionBackgroundProperty, value);
    }

    public static readonly StyledProperty<double> VDescriptionFontSizeProperty =
        AvaloniaProperty.Register<VComboBox, double>(nameof(VDescriptionFontSize));

    public double VDescriptionFontSize
    {
        get => GetValue(VDescriptionFontSizeProperty);
        set => SetValue(VDescriptionFontSizeProperty, value);
    }

    public static readonly StyledProperty<FontWeight> VDescriptionFontWeightProperty =
        AvaloniaProperty.Register<VComboBox, FontWeight>(nameof(VDescriptionFontWeight));

    public FontWeight VDescriptionFontWeight
    {
        get => GetValue(VDescriptionFontWeightProperty);
        set => SetValue(VDescriptionFontWeightProperty, value);
    }

    public static readonly StyledProperty<IBrush?> VDescriptionForegroundProperty =
        AvaloniaProperty.Register<VComboBox, IBrush?>(nameof(VDescriptionForeground));

    public IBrush? VDescriptionForeground
    {
        get => GetValue(VDescriptionForegroundProperty);
        set => SetValue(VDescriptionForegroundProperty, value);
    }

    public static readonly StyledProperty<IBrush?> VDropdownOpenBorderBackgroundProperty =
        AvaloniaProperty.Register<VComboBox, IBrush?>(nameof(VDropdownOpenBorderBackground));

    public IBrush? VDropdownOpenBorderBackground
    {
        get => GetValue(VDropdownOpenBorderBackgroundProperty);
        set => SetValue(VDropdownOpenBorderBackgroundProperty, value);
    }

    public static readonly StyledProperty<double> VHeightProperty =
        AvaloniaProperty.Register<VComboBox, double>(nameof(VHeight), double.NaN);

    public double VHeight
    {
        get => GetValue(VHeightProperty);
        set => SetValue(VHeightProperty, value);
    }

    public static readonly StyledProperty<bool> VIsDescriptionVisibleProperty =
        AvaloniaProperty.Register<VComboBox, bool>(nameof(VIsDescriptionVisible));

    public bool VIsDescriptionVisible
    {
        get => GetValue(VIsDescriptionVisibleProperty);
        set => SetValue(VIsDescriptionVisibleProperty, value);
    }

    public static readonly StyledProperty<double> VWidthProperty =
        AvaloniaProperty.Register<VComboBox, double>(nameof(VWidth), double.NaN);

    public double VWidth
    {
        get => GetValue(VWidthProperty);
        set => SetValue(VWidthProperty, value);
    }

    public static readonly StyledProperty<IBrush?> VListBorderBackgroundProperty =
        AvaloniaProperty.Register<VComboBox, IBrush?>(nameof(VListBorderBackground));

    public IBrush? VListBorderBackground
    {
        get => GetValue(VListBorderBackgroundProperty);
        set => SetValue(VListBorderBackgroundProperty, value);
    }
}
