// Stand-in: the shell's base of the application pages. It holds the page's controller model,
// finds the page's layers and panels by their PART_ names, and has the page fill itself in
// (PreencherApresentacao) once it has both its template and its controller.
using System.ComponentModel;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;

namespace Solribex.Maquina.Apresentacao.Avalonia.Paginas;

public abstract class AbstractPaginaAplicacaoRedes<T> : TemplatedControl
    where T : class, INotifyPropertyChanged
{
    private bool temTemplate;

    protected Panel? PART_alarmeModalPopupPage { get; private set; }

    protected Panel? PART_alertMessagePopupPage { get; private set; }

    protected Control? PART_panelTempo { get; private set; }

    protected Control? PART_panelDose { get; private set; }

    public T Controlador { get; private set; } = null!;

    public abstract void PreencherApresentacao();

    /// <summary>Puts a new page of type TPage on the given layer.</summary>
    protected static void AddLayer<TPage>(Panel? camada)
        where TPage : Control, new() => camada?.Children.Add(new TPage());

    /// <summary>The shell hooks its map buttons to the controller here; the stand-in has none.</summary>
    protected void CapturaObservadorEventosButtonMapa(T controlador)
    {
    }

    protected void OnControladorChanged(AvaloniaPropertyChangedEventArgs e)
    {
        Controlador = (T)e.NewValue!;
        Preencher();
    }

    protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
    {
        base.OnApplyTemplate(e);
        PART_alarmeModalPopupPage = e.NameScope.Find<Panel>(nameof(PART_alarmeModalPopupPage));
        PART_alertMessagePopupPage = e.NameScope.Find<Panel>(nameof(PART_alertMessagePopupPage));
        PART_panelTempo = e.NameScope.Find<Control>(nameof(PART_panelTempo));
        PART_panelDose = e.NameScope.Find<Control>(nameof(PART_panelDose));
        temTemplate = true;
        Preencher();
    }

    private void Preencher()
    {
        if (temTemplate && Controlador is not null)
            PreencherApresentacao();
    }
}
