/*
 * Builds a fixed-size popup as a tree of controls and returns its root Border. The layout is a
 * centered Grid holding a title bar, two matching rows, and a bottom pair of buttons. Each of the
 * two rows has an icon frame, a name box, an add button and a delete button. Nearly every dynamic
 * value, whether text, commands, checked state or enabled state, is read through the
 * ModeloNavegacao property of the nearest Fertil3PComGuia visual ancestor. The close button is the
 * exception and takes its command from the nearest DialogHost. Every control is opened with
 * BeginInit before its properties are set, and EndInit is called on children before their parents.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Data.Core;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.Converters;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;
using Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao;

namespace CompiledAvaloniaXaml
{
    public partial class CompiledViewLoader
    {
        private partial class PageBuildClosure
        {
            /// <summary>
            /// Returns the root Border typed as object. The service provider is used only to build
            /// the context that resolves the two image asset paths further down.
            /// </summary>
            public static object BuildImportPopup(IServiceProvider serviceProvider)
            {
                // A single context is created here and shared by both BitmapTypeConverter calls,
                // so the Line.png and WorkIcons.png paths are resolved against the same service
                // provider.
                var context = CreateContext(serviceProvider);

                // Local helper that builds a compiled binding path in three steps. It first goes
                // to the first Fertil3PComGuia found among the visual ancestors (index 0 is the
                // nearest one). It then reads that control's ModeloNavegacao Avalonia property.
                // Finally it reads the given property through an INotifyPropertyChanged accessor,
                // so model change notifications reach the target. The path can only resolve once
                // the control sits in a visual tree below a Fertil3PComGuia.
                static CompiledBindingExtension ModeloNavegacaoBinding(IPropertyInfo property) =>
                    new CompiledBindingExtension(new CompiledBindingPathBuilder()
                        .VisualAncestor(typeof(Fertil3PComGuia), 0)
                        .Property((IPropertyInfo)Fertil3PComGuia.ModeloNavegacaoProperty, PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)
                        .Property(property, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                        .Build());

                // The outer frame has a fixed size of 1008 by 566. The centered Grid inside it
                // takes only the room its content needs.
                var root = new Border();
                ((ISupportInitialize)root).BeginInit();
                root.Background = new ImmutableSolidColorBrush(4279242768u);
                root.CornerRadius = new CornerRadius(12, 12, 12, 12);
                root.Height = 566;
                root.Width = 1008;

                // Each control's properties are set between its BeginInit and EndInit calls. The
                // child is attached to its parent right after BeginInit, before its own properties
                // are assigned.
                var grid = new Grid();
                ((ISupportInitialize)grid).BeginInit();
                root.Child = grid;
                // Column 0 holds the two icon frames, column 1 is a fixed 32-pixel gap, and column
                // 2 holds the two bordered panels.
                grid.ColumnDefinitions = new ColumnDefinitions("Auto,32,Auto");
                grid.HorizontalAlignment = HorizontalAlignment.Center;
                // The rows are laid out as follows: 0 for the title, 1 for a 24-pixel gap, 2 for
                // the first row of controls, 3 for a 32-pixel gap, 4 for the second row, 5 for a
                // 40-pixel gap, and 6 for the close and load buttons.
                grid.RowDefinitions = new RowDefinitions("Auto,24,Auto,32,Auto,40,Auto");
                grid.VerticalAlignment = VerticalAlignment.Center;

                var titleBorder = new Border();
                ((ISupportInitialize)titleBorder).BeginInit();
                grid.Children.Add(titleBorder);
                titleBorder.BorderThickness = new Thickness(0, 0, 0, 1);
                // The title spans all three columns at a fixed width of 864. Only its bottom edge
                // is drawn, because the thickness is 0,0,0,1.
                Grid.SetColumnSpan(titleBorder, 3);
                Grid.SetRow(titleBorder, 0);
                titleBorder.Height = 64;
                titleBorder.Width = 864;
                // The gradient runs from the left edge to the right edge with an end point only
                // 0.03 lower. On a 1-pixel bottom border this reads as a horizontal fade.
                var titleBrush = new LinearGradientBrush
                {
                    EndPoint = new RelativePoint(1, 0.03, RelativeUnit.Relative),
                    StartPoint = new RelativePoint(0, 0, RelativeUnit.Relative)
                };
                titleBrush.GradientStops.Add(new GradientStop { Color = Color.FromUInt32(16777215u), Offset = 0 });
                titleBrush.GradientStops.Add(new GradientStop { Color = Color.FromUInt32(4284343551u), Offset = 1 });
                titleBorder.BorderBrush = titleBrush;

                var titleText = new TextBlock();
                ((ISupportInitialize)titleText).BeginInit();
                titleBorder.Child = titleText;
                titleText.FontSize = 40;
                titleText.FontWeight = FontWeight.Medium;
                titleText.Foreground = new ImmutableSolidColorBrush(4284343551u);
                titleText.HorizontalAlignment = HorizontalAlignment.Left;
                titleText.Margin = new Thickness(18, 0, 0, 0);
                // The title is read once from the static StringsNavegacao.ImportarArquivos when
                // the popup is built. It is not bound, so later changes to that value do not reach
                // the TextBlock.
                titleText.Text = StringsNavegacao.ImportarArquivos;
                titleText.VerticalAlignment = VerticalAlignment.Center;
                ((ISupportInitialize)titleText).EndInit();
                ((ISupportInitialize)titleBorder).EndInit();

                // This 120 by 120 frame sits in column 0, row 2, beside the first panel. The image
                // inside it is only 21.31 by 39.32 and is centered.
                var lineIconBorder = new Border();
                ((ISupportInitialize)lineIconBorder).BeginInit();
                grid.Children.Add(lineIconBorder);
                lineIconBorder.BorderBrush = new ImmutableSolidColorBrush(4284343551u);
                lineIconBorder.BorderThickness = new Thickness(3, 3, 3, 3);
                lineIconBorder.CornerRadius = new CornerRadius(16, 16, 16, 16);
                Grid.SetColumn(lineIconBorder, 0);
                Grid.SetRow(lineIconBorder, 2);
                lineIconBorder.Height = 120;
                lineIconBorder.Width = 120;

                var lineImage = new Image();
                ((ISupportInitialize)lineImage).BeginInit();
                lineIconBorder.Child = lineImage;
                lineImage.Height = 39.32;
                lineImage.HorizontalAlignment = HorizontalAlignment.Center;
                // The asset path is resolved by BitmapTypeConverter using the service-provider
                // context created at the start of BuildImportPopup.
                lineImage.Source = (IImage)new BitmapTypeConverter().ConvertFrom((ITypeDescriptorContext)context, CultureInfo.InvariantCulture, "/../Assets/Line.png");
                lineImage.VerticalAlignment = VerticalAlignment.Center;
                lineImage.Width = 21.31;
                ((ISupportInitialize)lineImage).EndInit();
                ((ISupportInitialize)lineIconBorder).EndInit();

                // This is the first bordered panel, in column 2, row 2. The 16-pixel padding lies
                // between its 1-pixel border and the horizontal StackPanel.
                var fileBorder = new Border();
                ((ISupportInitialize)fileBorder).BeginInit();
                grid.Children.Add(fileBorder);
                fileBorder.BorderBrush = new ImmutableSolidColorBrush(4284343551u);
                fileBorder.BorderThickness = new Thickness(1, 1, 1, 1);
                fileBorder.CornerRadius = new CornerRadius(8, 8, 8, 8);
                Grid.SetColumn(fileBorder, 2);
                Grid.SetRow(fileBorder, 2);
                fileBorder.Padding = new Thickness(16, 16, 16, 16);

                var filePanel = new StackPanel();
                ((ISupportInitialize)filePanel).BeginInit();
                fileBorder.Child = filePanel;
                filePanel.Orientation = Orientation.Horizontal;
                // The 48 spacing separates the 420-wide name box and the two 80-wide buttons.
                // Content width is 420+48+80+48+80 = 676. Adding 32 of padding and 2 of border
                // gives 710. With the 120 icon frame and the 32 gap, the row comes to 862.
                filePanel.Spacing = 48;

                var fileNameBorder = new Border();
                ((ISupportInitialize)fileNameBorder).BeginInit();
                filePanel.Children.Add(fileNameBorder);
                fileNameBorder.BorderBrush = new ImmutableSolidColorBrush(4282627803u);
                fileNameBorder.BorderThickness = new Thickness(2, 2, 2, 2);
                fileNameBorder.CornerRadius = new CornerRadius(8, 8, 8, 8);
                fileNameBorder.Height = 80;
                fileNameBorder.Width = 420;

                var fileNameText = new TextBlock();
                ((ISupportInitialize)fileNameText).BeginInit();
                fileNameBorder.Child = fileNameText;
                fileNameText.FontSize = 32;
                fileNameText.Foreground = new ImmutableSolidColorBrush(uint.MaxValue);
                fileNameText.HorizontalAlignment = HorizontalAlignment.Left;
                fileNameText.Margin = new Thickness(10, 0, 0, 0);
                // The displayed text follows the model property described by
                // XamlIlHelpers.DialogStringsInfo. It updates whenever the model raises a change
                // for that property.
                fileNameText.Bind(TextBlock.TextProperty, ModeloNavegacaoBinding(XamlIlHelpers.DialogStringsInfo()));
                fileNameText.VerticalAlignment = VerticalAlignment.Center;
                ((ISupportInitialize)fileNameText).EndInit();
                ((ISupportInitialize)fileNameBorder).EndInit();

                var addFileButton = new VStatusButton();
                ((ISupportInitialize)addFileButton).BeginInit();
                filePanel.Children.Add(addFileButton);
                // The add button's command is taken from the model property described by
                // BotaoMaisCommandInfo.
                addFileButton.Bind(Button.CommandProperty, ModeloNavegacaoBinding(XamlIlHelpers.BotaoMaisCommandInfo()));
                ((TemplatedControl)addFileButton).CornerRadius = new CornerRadius(15, 15, 15, 15);
                addFileButton.Height = 80;
                addFileButton.VBorderThickness = new Thickness(0, 0, 0, 0);
                addFileButton.VCheckedBackground1 = new ImmutableSolidColorBrush(4285988254u);
                addFileButton.VCheckedBackground2 = new ImmutableSolidColorBrush(4285988254u);
                // Both icons are looked up by resource key through the button's own resource
                // scopes. The key "Checked" is used for the checked icon and "Mais" for the
                // unchecked icon, and the icon updates if the resource it resolves to changes.
                addFileButton.Bind(VStatusButton.VCheckedIconProperty, addFileButton.GetResourceObservable("Checked"));
                addFileButton.VCheckedIconForeground = new ImmutableSolidColorBrush(4278190080u);
                addFileButton.VIconHeight = 35;
                addFileButton.VIconWidth = 35;
                // Setting OneWay explicitly keeps the flow from model to button only. Whatever the
                // property's default mode is, a change to the button's own VIsChecked is never
                // written back to the model.
                var addFileChecked = ModeloNavegacaoBinding(XamlIlHelpers.DialogIsCheckedInfo());
                addFileChecked.Mode = BindingMode.OneWay;
                // When the DialogIsChecked flag is true, the button uses the VChecked brushes and
                // the "Checked" icon. When it is false, it falls back to the VUnchecked brushes
                // and the "Mais" icon.
                addFileButton.Bind(VStatusButton.VIsCheckedProperty, addFileChecked);
                addFileButton.VUncheckedBackground1 = new ImmutableSolidColorBrush(4284343551u);
                addFileButton.VUncheckedBackground2 = new ImmutableSolidColorBrush(4284343551u);
                addFileButton.Bind(VStatusButton.VUncheckedIconProperty, addFileButton.GetResourceObservable("Mais"));
                addFileButton.VUncheckedIconForeground = new ImmutableSolidColorBrush(4278190080u);
                addFileButton.Width = 80;
                ((ISupportInitialize)addFileButton).EndInit();

                var deleteFileButton = new VButton();
                ((ISupportInitialize)deleteFileButton).BeginInit();
                filePanel.Children.Add(deleteFileButton);
                // The delete button runs the model command described by BotaoMenosCommandInfo.
                deleteFileButton.Bind(Button.CommandProperty, ModeloNavegacaoBinding(XamlIlHelpers.BotaoMenosCommandInfo()));
                deleteFileButton.Height = 80;
                // The enabled state is bound to the same DialogIsChecked flag that drives the add
                // button. When the flag is true, the add button shows "Checked" and the delete
                // button is enabled. When it is false, the add button shows "Mais" and the delete
                // button is disabled.
                deleteFileButton.Bind(InputElement.IsEnabledProperty, ModeloNavegacaoBinding(XamlIlHelpers.DialogIsCheckedInfo()));
                deleteFileButton.VBorderThickness = new Thickness(2, 2, 2, 2);
                deleteFileButton.VCornerRadius = new CornerRadius(16, 16, 16, 16);
                deleteFileButton.VIconNormalForeground = new ImmutableSolidColorBrush(4293002771u);
                deleteFileButton.VIconOneHeight = 35;
                deleteFileButton.VIconOneWidth = 35;
                deleteFileButton.VIconPressedForeground = new ImmutableSolidColorBrush(4294943655u);
                deleteFileButton.VNormalBackground = new ImmutableSolidColorBrush(4294943655u);
                deleteFileButton.VNormalBorderBrush = new ImmutableSolidColorBrush(4293002771u);
                // The normal and pressed states both use the "Lixeira" resource. Only the brushes
                // set around these lines change between the two states.
                deleteFileButton.Bind(VButton.VNormalIconOneProperty, deleteFileButton.GetResourceObservable("Lixeira"));
                deleteFileButton.VPressedBackground = new ImmutableSolidColorBrush(4293002771u);
                deleteFileButton.Bind(VButton.VPressedIconOneProperty, deleteFileButton.GetResourceObservable("Lixeira"));
                deleteFileButton.Width = 80;
                ((ISupportInitialize)deleteFileButton).EndInit();
                ((ISupportInitialize)filePanel).EndInit();
                ((ISupportInitialize)fileBorder).EndInit();

                // The second row repeats the first in row 4, with its own image and its own set of
                // model properties.
                var workIconBorder = new Border();
                ((ISupportInitialize)workIconBorder).BeginInit();
                grid.Children.Add(workIconBorder);
                workIconBorder.BorderBrush = new ImmutableSolidColorBrush(4284343551u);
                workIconBorder.BorderThickness = new Thickness(3, 3, 3, 3);
                workIconBorder.CornerRadius = new CornerRadius(16, 16, 16, 16);
                Grid.SetColumn(workIconBorder, 0);
                Grid.SetRow(workIconBorder, 4);
                workIconBorder.Height = 120;
                workIconBorder.Width = 120;

                var workImage = new Image();
                ((ISupportInitialize)workImage).BeginInit();
                workIconBorder.Child = workImage;
                workImage.Height = 56;
                workImage.HorizontalAlignment = HorizontalAlignment.Center;
                // The second image path is resolved through the same shared context as Line.png.
                workImage.Source = (IImage)new BitmapTypeConverter().ConvertFrom((ITypeDescriptorContext)context, CultureInfo.InvariantCulture, "/../Assets/WorkIcons.png");
                workImage.VerticalAlignment = VerticalAlignment.Center;
                workImage.Width = 56;
                ((ISupportInitialize)workImage).EndInit();
                ((ISupportInitialize)workIconBorder).EndInit();

                var workBorder = new Border();
                ((ISupportInitialize)workBorder).BeginInit();
                grid.Children.Add(workBorder);
                workBorder.BorderBrush = new ImmutableSolidColorBrush(4284343551u);
                workBorder.BorderThickness = new Thickness(1, 1, 1, 1);
                workBorder.CornerRadius = new CornerRadius(8, 8, 8, 8);
                Grid.SetColumn(workBorder, 2);
                Grid.SetRow(workBorder, 4);
                workBorder.Padding = new Thickness(16, 16, 16, 16);

                var workPanel = new StackPanel();
                ((ISupportInitialize)workPanel).BeginInit();
                workBorder.Child = workPanel;
                workPanel.Orientation = Orientation.Horizontal;
                workPanel.Spacing = 48;

                var workNameBorder = new Border();
                ((ISupportInitialize)workNameBorder).BeginInit();
                workPanel.Children.Add(workNameBorder);
                workNameBorder.BorderBrush = new ImmutableSolidColorBrush(4282627803u);
                workNameBorder.BorderThickness = new Thickness(2, 2, 2, 2);
                workNameBorder.CornerRadius = new CornerRadius(8, 8, 8, 8);
                workNameBorder.Height = 80;
                workNameBorder.Width = 420;

                var workNameText = new TextBlock();
                ((ISupportInitialize)workNameText).BeginInit();
                workNameBorder.Child = workNameText;
                workNameText.FontSize = 32;
                workNameText.Foreground = new ImmutableSolidColorBrush(uint.MaxValue);
                workNameText.HorizontalAlignment = HorizontalAlignment.Left;
                workNameText.Margin = new Thickness(10, 0, 0, 0);
                // The second name box shows the model property described by NomeArquivoInfo, not
                // the DialogStrings property used by the first row.
                workNameText.Bind(TextBlock.TextProperty, ModeloNavegacaoBinding(XamlIlHelpers.NomeArquivoInfo()));
                workNameText.VerticalAlignment = VerticalAlignment.Center;
                ((ISupportInitialize)workNameText).EndInit();
                ((ISupportInitialize)workNameBorder).EndInit();

                var addWorkButton = new VStatusButton();
                ((ISupportInitialize)addWorkButton).BeginInit();
                workPanel.Children.Add(addWorkButton);
                // The second add button uses BotaoMais2CommandInfo. Its checked state, set up
                // below, comes from NameIsChecked instead of DialogIsChecked.
                addWorkButton.Bind(Button.CommandProperty, ModeloNavegacaoBinding(XamlIlHelpers.BotaoMais2CommandInfo()));
                ((TemplatedControl)addWorkButton).CornerRadius = new CornerRadius(15, 15, 15, 15);
                addWorkButton.Height = 80;
                addWorkButton.VBorderThickness = new Thickness(0, 0, 0, 0);
                addWorkButton.VCheckedBackground1 = new ImmutableSolidColorBrush(4285988254u);
                addWorkButton.VCheckedBackground2 = new ImmutableSolidColorBrush(4285988254u);
                addWorkButton.Bind(VStatusButton.VCheckedIconProperty, addWorkButton.GetResourceObservable("Checked"));
                addWorkButton.VCheckedIconForeground = new ImmutableSolidColorBrush(4278190080u);
                addWorkButton.VIconHeight = 35;
                addWorkButton.VIconWidth = 35;
                // This is again OneWay, so NameIsChecked drives the button's checked look without
                // the button writing back to the model.
                var addWorkChecked = ModeloNavegacaoBinding(XamlIlHelpers.NameIsCheckedInfo());
                addWorkChecked.Mode = BindingMode.OneWay;
                addWorkButton.Bind(VStatusButton.VIsCheckedProperty, addWorkChecked);
                addWorkButton.VUncheckedBackground1 = new ImmutableSolidColorBrush(4284343551u);
                addWorkButton.VUncheckedBackground2 = new ImmutableSolidColorBrush(4284343551u);
                addWorkButton.Bind(VStatusButton.VUncheckedIconProperty, addWorkButton.GetResourceObservable("Mais"));
                addWorkButton.VUncheckedIconForeground = new ImmutableSolidColorBrush(4278190080u);
                addWorkButton.Width = 80;
                ((ISupportInitialize)addWorkButton).EndInit();

                var deleteWorkButton = new VButton();
                ((ISupportInitialize)deleteWorkButton).BeginInit();
                workPanel.Children.Add(deleteWorkButton);
                // The second delete button runs BotaoMenos2CommandInfo. Its enabled state is tied
                // to NameIsChecked, just as the first delete button is tied to DialogIsChecked.
                deleteWorkButton.Bind(Button.CommandProperty, ModeloNavegacaoBinding(XamlIlHelpers.BotaoMenos2CommandInfo()));
                deleteWorkButton.Height = 80;
                deleteWorkButton.Bind(InputElement.IsEnabledProperty, ModeloNavegacaoBinding(XamlIlHelpers.NameIsCheckedInfo()));
                deleteWorkButton.VBorderThickness = new Thickness(2, 2, 2, 2);
                deleteWorkButton.VCornerRadius = new CornerRadius(16, 16, 16, 16);
                deleteWorkButton.VIconNormalForeground = new ImmutableSolidColorBrush(4293002771u);
                deleteWorkButton.VIconOneHeight = 35;
                deleteWorkButton.VIconOneWidth = 35;
                deleteWorkButton.VIconPressedForeground = new ImmutableSolidColorBrush(4294943655u);
                deleteWorkButton.VNormalBackground = new ImmutableSolidColorBrush(4294943655u);
                deleteWorkButton.VNormalBorderBrush = new ImmutableSolidColorBrush(4293002771u);
                deleteWorkButton.Bind(VButton.VNormalIconOneProperty, deleteWorkButton.GetResourceObservable("Lixeira"));
                deleteWorkButton.VPressedBackground = new ImmutableSolidColorBrush(4293002771u);
                deleteWorkButton.Bind(VButton.VPressedIconOneProperty, deleteWorkButton.GetResourceObservable("Lixeira"));
                deleteWorkButton.Width = 80;
                ((ISupportInitialize)deleteWorkButton).EndInit();
                ((ISupportInitialize)workPanel).EndInit();
                ((ISupportInitialize)workBorder).EndInit();

                var closeButton = new VButton();
                ((ISupportInitialize)closeButton).BeginInit();
                grid.Children.Add(closeButton);
                // The close button does not use the model. Its command comes from the
                // CloseDialogCommand property of the nearest DialogHost ancestor, so it only has a
                // command when the popup is placed inside a DialogHost.
                closeButton.Bind(Button.CommandProperty, new CompiledBindingExtension(new CompiledBindingPathBuilder()
                    .VisualAncestor(typeof(DialogHost), 0)
                    .Property((IPropertyInfo)DialogHost.CloseDialogCommandProperty, PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)
                    .Build()));
                // The close and load buttons share the same cell, which is row 6 spanning all
                // three columns. Left and Right alignment, each with a 24-pixel margin, push them
                // to opposite ends of that cell.
                Grid.SetColumn(closeButton, 0);
                Grid.SetColumnSpan(closeButton, 3);
                Grid.SetRow(closeButton, 6);
                closeButton.Height = 70;
                closeButton.HorizontalAlignment = HorizontalAlignment.Left;
                closeButton.Margin = new Thickness(24, 0, 0, 0);
                closeButton.VBorderThickness = new Thickness(2, 2, 2, 2);
                closeButton.VCornerRadius = new CornerRadius(100, 100, 100, 100);
                closeButton.VFontSize = 32;
                closeButton.VNormalBackground = new ImmutableSolidColorBrush(16777215u);
                closeButton.VNormalBorderBrush = new ImmutableSolidColorBrush(4288544255u);
                closeButton.VNormalForeground = new ImmutableSolidColorBrush(4288544255u);
                closeButton.VPressedBackground = new ImmutableSolidColorBrush(4282627803u);
                closeButton.VPressedForeground = new ImmutableSolidColorBrush(4278190080u);
                // The label is read once from the static StringsNavegacao.Fechar when the popup is
                // built.
                closeButton.VText = StringsNavegacao.Fechar;
                closeButton.VTextHorizontalAlignment = HorizontalAlignment.Center;
                closeButton.VTextVerticalAlignment = VerticalAlignment.Center;
                closeButton.Width = 172;
                ((ISupportInitialize)closeButton).EndInit();

                var loadButton = new VButton();
                ((ISupportInitialize)loadButton).BeginInit();
                grid.Children.Add(loadButton);
                // The load button runs the model command described by NavegacaoFertilCommandInfo.
                loadButton.Bind(Button.CommandProperty, ModeloNavegacaoBinding(XamlIlHelpers.NavegacaoFertilCommandInfo()));
                Grid.SetColumn(loadButton, 0);
                Grid.SetColumnSpan(loadButton, 3);
                Grid.SetRow(loadButton, 6);
                loadButton.Height = 70;
                loadButton.HorizontalAlignment = HorizontalAlignment.Right;
                loadButton.Margin = new Thickness(0, 0, 24, 0);
                loadButton.VCornerRadius = new CornerRadius(100, 100, 100, 100);
                loadButton.VFontSize = 32;
                loadButton.VNormalBackground = new ImmutableSolidColorBrush(4284343551u);
                loadButton.VNormalForeground = new ImmutableSolidColorBrush(4278190080u);
                loadButton.VPressedBackground = new ImmutableSolidColorBrush(4282627803u);
                loadButton.VPressedForeground = new ImmutableSolidColorBrush(4278190080u);
                // The label is read once from the static StringsNavegacao.Carregar when the popup
                // is built.
                loadButton.VText = StringsNavegacao.Carregar;
                loadButton.VTextHorizontalAlignment = HorizontalAlignment.Center;
                loadButton.VTextVerticalAlignment = VerticalAlignment.Center;
                loadButton.Width = 172;
                // BoolConverters.Or combines the two flags. If NameIsChecked is false and
                // DialogIsChecked is true, the result is true and the button is enabled. It is
                // disabled only when both flags are false.
                var loadEnabled = new MultiBinding { Converter = BoolConverters.Or };
                loadEnabled.Bindings.Add(ModeloNavegacaoBinding(XamlIlHelpers.NameIsCheckedInfo()));
                loadEnabled.Bindings.Add(ModeloNavegacaoBinding(XamlIlHelpers.DialogIsCheckedInfo()));
                loadButton.Bind(InputElement.IsEnabledProperty, loadEnabled);
                ((ISupportInitialize)loadButton).EndInit();

                ((ISupportInitialize)grid).EndInit();
                ((ISupportInitialize)root).EndInit();
                // At this point EndInit has already run on every inner control, then on the grid,
                // and last on the root. The whole tree is initialized before the caller receives
                // it.
                return root;
            }
        }
    }
}
