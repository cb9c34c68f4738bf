namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

/// <summary>
/// The work screen panel for two products without guidance: the three-product panel's behaviour
/// with its own template (CompiledAvaloniaXaml/CompiledViewLoader.Fertil2PSemGuia.Template.cs).
/// </summary>
public class Fertil2PSemGuia : Fertil3PSemGuia;
