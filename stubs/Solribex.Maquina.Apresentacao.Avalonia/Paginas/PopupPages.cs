// Stand-in: the shell's alarm and alert popup pages. The shell fills them with its own messages;
// the stand-ins are empty layers that let the pages place them.
using Avalonia.Controls;

namespace Solribex.Maquina.Apresentacao.Avalonia.Paginas;

public class AlarmeModalPopupPage : UserControl
{
    public AlarmeModalPopupPage() => IsHitTestVisible = false;
}

public class AlertMessagePopupPage : UserControl
{
    public AlertMessagePopupPage() => IsHitTestVisible = false;
}
