// Stand-in: the maker's popup area. Shows its content; tapping the content opens the popup over it
// (PopupIsVisible), and, with IsLightDismissEnabled, tapping outside the popup closes it again.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.VisualTree;

namespace Solribex.Apresentacao.Avalonia.PopUp;

public class PopupArea : ContentControl
{
    public static readonly StyledProperty<bool> PopupIsVisibleProperty =
        AvaloniaProperty.Register<PopupArea, bool>(nameof(PopupIsVisible), defaultBindingMode: BindingMode.TwoWay);

    public static readonly StyledProperty<Control?> PopupProperty =
        AvaloniaProperty.Register<PopupArea, Control?>(nameof(Popup));

    public PopupArea()
    {
        var popup = new ContentPresenter
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            [!ContentPresenter.ContentProperty] = this[!PopupProperty],
            [!IsVisibleProperty] = this[!PopupIsVisibleProperty],
        };
        Template = new FuncControlTemplate<PopupArea>((area, _) => new Panel
        {
            ClipToBounds = area.ClipPopup,
            Children = { new ContentPresenter { [!ContentPresenter.ContentProperty] = area[!ContentProperty] }, popup },
        });
        AddHandler(TappedEvent, (_, e) =>
        {
            var naPopup = e.Source is Visual origem && (origem == popup || popup.IsVisualAncestorOf(origem));
            if (!naPopup)
                PopupIsVisible = !PopupIsVisible || !IsLightDismissEnabled;
        });
    }

    public bool PopupIsVisible { get => GetValue(PopupIsVisibleProperty); set => SetValue(PopupIsVisibleProperty, value); }

    public Control? Popup { get => GetValue(PopupProperty); set => SetValue(PopupProperty, value); }

    public bool IsLightDismissEnabled { get; set; }

    public bool ClipPopup { get; set; }
}
