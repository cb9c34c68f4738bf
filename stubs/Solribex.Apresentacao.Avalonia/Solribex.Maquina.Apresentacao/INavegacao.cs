// Stand-in: the terminal shell's navigation, as the view models ask for it. The host implements it.
namespace Solribex.Maquina.Apresentacao;

public interface INavegacao
{
    /// <summary>Returns to the screen that was shown before this one.</summary>
    void Voltar();
}
