/*
 * Defines a class whose entire behavior comes from Fertil3PComGuia.
 */
namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

/// <summary>
/// Declares no members of its own, so it overrides nothing.
/// </summary>
public class Fertil1PComGuia : Fertil3PComGuia
{
}
