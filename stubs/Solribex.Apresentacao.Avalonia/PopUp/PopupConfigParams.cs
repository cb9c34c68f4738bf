// Stand-in: the look and texts of a message dialog that DialogHost.Show opens.
using Avalonia;
using Avalonia.Media;

namespace Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.Models;

public sealed class PopupConfigParams
{
    public string TitleText { get; set; } = "";

    public string ContentText { get; set; } = "";

    public IBrush? TitleTextForeground { get; set; }

    public IBrush? ContentTextForeground { get; set; }

    public double BorderWidth { get; set; } = 500;

    public double BorderHeight { get; set; } = 300;

    public CornerRadius BorderCornerRadius { get; set; }

    public double TitleTextFontSize { get; set; } = 24;

    public double ContentTextFontSize { get; set; } = 20;

    public double ButtonHeight { get; set; } = 50;

    public double ButtonWidth { get; set; } = 120;

    public double ButtonTextFontSize { get; set; } = 20;
}
