/*
 * A menu control whose template is built in code by BuildMenu and which forwards expand and
 * collapse notifications from its inner ButtonContentExpander as bubbling routed events. Eight
 * command properties and an IsExpanded flag are exposed as styled properties for bindings. Each
 * time a template is applied, OnApplyTemplate detaches from the previous PART_Panel, finds the new
 * one by name and attaches Panel_Expanded and Panel_Unexpanded. Those handlers raise ExpandedEvent
 * and UnexpandedEvent on this control.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Interactivity;
using System.Windows.Input;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Validation;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Components;

public partial class MenuNavegacaoFertil : TemplatedControl
{
	/// <summary>
	/// Assigns the template in the constructor, so each instance builds its own tree. The name
	/// scope handed to BuildMenu is the same one OnApplyTemplate searches for PART_Panel.
	/// </summary>
	public MenuNavegacaoFertil() => Template = new FuncControlTemplate<MenuNavegacaoFertil>((_, ns) => BuildMenu(ns));

	#region Styled Properties and Event Accessors
	/// <summary>
	/// Commands for the menu's entries. This class only stores them.
	/// </summary>
	public static readonly StyledProperty<ICommand> ComandoDoseProperty =
		AvaloniaProperty.Register<MenuNavegacaoFertil, ICommand>(nameof(ComandoDose));

	public static readonly StyledProperty<ICommand> ComandoAlarmeProperty =
		AvaloniaProperty.Register<MenuNavegacaoFertil, ICommand>(nameof(ComandoAlarme));

	public static readonly StyledProperty<ICommand> ComandoTanqueProperty =
		AvaloniaProperty.Register<MenuNavegacaoFertil, ICommand>(nameof(ComandoTanque));

	public static readonly StyledProperty<ICommand> ComandoCalibracaoProperty =
		AvaloniaProperty.Register<MenuNavegacaoFertil, ICommand>(nameof(ComandoCalibracao));

	public static readonly StyledProperty<ICommand> ComandoSimulacaoProperty =
		AvaloniaProperty.Register<MenuNavegacaoFertil, ICommand>(nameof(ComandoSimulacao));

	public static readonly StyledProperty<ICommand> ComandoImportarShpProperty =
		AvaloniaProperty.Register<MenuNavegacaoFertil, ICommand>(nameof(ComandoImportarShp));

	public static readonly StyledProperty<ICommand> ComandoInformacaoGpsProperty =
		AvaloniaProperty.Register<MenuNavegacaoFertil, ICommand>(nameof(ComandoInformacaoGps));

	public static readonly StyledProperty<ICommand> ComandoVoltarProperty =
		AvaloniaProperty.Register<MenuNavegacaoFertil, ICommand>(nameof(ComandoVoltar));

	public static readonly StyledProperty<bool> IsExpandedProperty =
		AvaloniaProperty.Register<MenuNavegacaoFertil, bool>(nameof(IsExpanded));

	/// <summary>
	/// CLR wrappers over the routed events, so handlers can be attached with += as well as through
	/// AddHandler.
	/// </summary>
	public event EventHandler<RoutedEventArgs>? Expanded
	{
		add => AddHandler(ExpandedEvent, value);
		remove => RemoveHandler(ExpandedEvent, value);
	}

	public event EventHandler<RoutedEventArgs>? Unexpanded
	{
		add => AddHandler(UnexpandedEvent, value);
		remove => RemoveHandler(UnexpandedEvent, value);
	}
	#endregion

	#region Events
	/// <summary>
	/// The bubble strategy lets ancestors of the menu react to an expand without subscribing to
	/// this control directly.
	/// </summary>
	public static readonly RoutedEvent<RoutedEventArgs> ExpandedEvent =
		RoutedEvent.Register<MenuNavegacaoFertil, RoutedEventArgs>(nameof(Expanded), RoutingStrategies.Bubble);

	public static readonly RoutedEvent<RoutedEventArgs> UnexpandedEvent =
		RoutedEvent.Register<MenuNavegacaoFertil, RoutedEventArgs>(nameof(Unexpanded), RoutingStrategies.Bubble);
	#endregion

	#region Properties
	public ICommand ComandoDose
	{
		get => GetValue(ComandoDoseProperty);
		set => SetValue(ComandoDoseProperty, value);
	}

	public ICommand ComandoAlarme
	{
		get => GetValue(ComandoAlarmeProperty);
		set => SetValue(ComandoAlarmeProperty, value);
	}

	public ICommand ComandoTanque
	{
		get => GetValue(ComandoTanqueProperty);
		set => SetValue(ComandoTanqueProperty, value);
	}

	public ICommand ComandoCalibracao
	{
		get => GetValue(ComandoCalibracaoProperty);
		set => SetValue(ComandoCalibracaoProperty, value);
	}

	public ICommand ComandoSimulacao
	{
		get => GetValue(ComandoSimulacaoProperty);
		set => SetValue(ComandoSimulacaoProperty, value);
	}

	public ICommand ComandoImportarShp
	{
		get => GetValue(ComandoImportarShpProperty);
		set => SetValue(ComandoImportarShpProperty, value);
	}

	public ICommand ComandoInformacaoGps
	{
		get => GetValue(ComandoInformacaoGpsProperty);
		set => SetValue(ComandoInformacaoGpsProperty, value);
	}

	public ICommand ComandoVoltar
	{
		get => GetValue(ComandoVoltarProperty);
		set => SetValue(ComandoVoltarProperty, value);
	}

	public bool IsExpanded
	{
		get => GetValue(IsExpandedProperty);
		set => SetValue(IsExpandedProperty, value);
	}
	#endregion

	#region Template
	/// <summary>
	/// The expander from the currently applied template. It is kept so its handlers can be removed
	/// when a template is applied again.
	/// </summary>
	private ButtonContentExpander? view;

	protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
	{
		Requires.NotNull(e);
		base.OnApplyTemplate(e);
		// Unhooking first stops a replaced expander from still raising events on this control, and
		// it avoids duplicate handlers if the same part is found again.
		if (view is not null)
		{
			view.Expanded -= Panel_Expanded;
			view.Unexpanded -= Panel_Unexpanded;
		}
		view = e.NameScope.Find<ButtonContentExpander>("PART_Panel");
		// Checks that the template supplied a ButtonContentExpander named PART_Panel. The null
		// check that follows still guards the subscription.
		Verify.Operation(view is not null, nameof(view), "O template nao foi encontrado");
		if (view is not null)
		{
			view.Expanded += Panel_Expanded;
			view.Unexpanded += Panel_Unexpanded;
		}
	}

	/// <summary>
	/// Turns the expander's plain EventArgs notification into ExpandedEvent raised from this
	/// control.
	/// </summary>
	private void Panel_Expanded(object? sender, EventArgs e)
	{
		RaiseEvent(new RoutedEventArgs(ExpandedEvent));
	}

	/// <summary>
	/// The counterpart for collapsing, raising UnexpandedEvent the same way.
	/// </summary>
	private void Panel_Unexpanded(object? sender, EventArgs e)
	{
		RaiseEvent(new RoutedEventArgs(UnexpandedEvent));
	}
	#endregion
}
