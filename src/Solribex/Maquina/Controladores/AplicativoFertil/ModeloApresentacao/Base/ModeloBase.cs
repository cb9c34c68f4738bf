/*
 * Lets view models raise PropertyChanged with the member name filled in for them, so screen
 * bindings refresh.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;

/// <summary>Raises PropertyChanged for the screens' bindings.</summary>
public abstract class ModeloBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Called with no argument, nome is the calling property's name, so a setter notifies itself.
    /// </summary>
    protected void Notificar([CallerMemberName] string? nome = null) =>
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nome));
}
