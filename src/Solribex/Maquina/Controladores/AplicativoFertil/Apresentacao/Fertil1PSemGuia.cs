namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

/// <summary>
/// The work screen panel for one product without guidance: the three-product panel's behaviour
/// with its own template (CompiledAvaloniaXaml/CompiledViewLoader.Fertil1PSemGuia.Template.cs).
/// </summary>
public class Fertil1PSemGuia : Fertil3PSemGuia;
