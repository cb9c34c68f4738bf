// Stand-in: the shell's alarm banner: the newest active alarms, at most MaxItems, each text
// translated through Traducoes when it holds the key.
using System.Collections.Specialized;
using System.Resources;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Media;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;

namespace Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;

public class AlarmeNavegacao : UserControl
{
    public static readonly StyledProperty<int> MaxItemsProperty =
        AvaloniaProperty.Register<AlarmeNavegacao, int>(nameof(MaxItems), 4);

    public static readonly StyledProperty<ResourceManager?> TraducoesProperty =
        AvaloniaProperty.Register<AlarmeNavegacao, ResourceManager?>(nameof(Traducoes));

    public static readonly StyledProperty<IEnumerable<Alarme>?> AlarmesProperty =
        AvaloniaProperty.Register<AlarmeNavegacao, IEnumerable<Alarme>?>(nameof(Alarmes));

    public static readonly StyledProperty<ICommand?> AtualizarProperty =
        AvaloniaProperty.Register<AlarmeNavegacao, ICommand?>(nameof(Atualizar));

    private readonly StackPanel lista = new()
    {
        HorizontalAlignment = HorizontalAlignment.Center,
        VerticalAlignment = VerticalAlignment.Top,
        Margin = new Thickness(0, 190, 0, 0),
        Spacing = 4,
    };

    public AlarmeNavegacao()
    {
        IsHitTestVisible = false;
        Content = lista;
    }

    public int MaxItems { get => GetValue(MaxItemsProperty); set => SetValue(MaxItemsProperty, value); }

    public ResourceManager? Traducoes { get => GetValue(TraducoesProperty); set => SetValue(TraducoesProperty, value); }

    public IEnumerable<Alarme>? Alarmes { get => GetValue(AlarmesProperty); set => SetValue(AlarmesProperty, value); }

    public ICommand? Atualizar { get => GetValue(AtualizarProperty); set => SetValue(AtualizarProperty, value); }

    protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
    {
        base.OnPropertyChanged(change);
        if (change.Property == AlarmesProperty)
        {
            if (change.OldValue is INotifyCollectionChanged antigos)
                antigos.CollectionChanged -= Mostrar;
            if (change.NewValue is INotifyCollectionChanged novos)
                novos.CollectionChanged += Mostrar;
        }
        if (change.Property == AlarmesProperty || change.Property == MaxItemsProperty || change.Property == TraducoesProperty)
            Mostrar(null, null);
    }

    private void Mostrar(object? sender, NotifyCollectionChangedEventArgs? e)
    {
        lista.Children.Clear();
        foreach (var alarme in (Alarmes ?? []).Where(a => a.Ativo).OrderByDescending(a => a.Data).Take(MaxItems))
        {
            lista.Children.Add(new Border
            {
                Background = Brushes.DarkRed,
                CornerRadius = new CornerRadius(8),
                Padding = new Thickness(16, 6),
                Child = new TextBlock
                {
                    FontSize = 20,
                    Foreground = Brushes.White,
                    Text = Traducoes?.GetString(alarme.Descricao) ?? alarme.Descricao,
                },
            });
        }
    }
}
