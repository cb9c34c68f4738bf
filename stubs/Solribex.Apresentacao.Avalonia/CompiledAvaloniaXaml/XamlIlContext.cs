// Stand-in for the service context that Avalonia's XAML compiler emits into every assembly with
// .axaml files. The hand-kept builders in src/CompiledAvaloniaXaml call it by name, but C# can't
// see the emitted one (and a second one in that assembly would clash), so it lives here.
using System.ComponentModel;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.XamlIl.Runtime;

namespace CompiledAvaloniaXaml;

public static class XamlIlContext
{
    public class Context<TTarget> : IServiceProvider, ITypeDescriptorContext, IUriContext,
        IAvaloniaXamlIlParentStackProvider, IRootObjectProvider, IProvideValueTarget
    {
        private readonly IServiceProvider? parent;
        private readonly object[] staticProviders;
        private readonly List<object> parents = [];

        public object? RootObject;
        public object? IntermediateRoot;
        public object? ProvideTargetProperty;
        public INameScope AvaloniaNameScope;

        public Context(IServiceProvider? parent, object[] staticProviders, string baseUri)
        {
            this.parent = parent;
            this.staticProviders = staticProviders;
            BaseUri = new Uri(baseUri);
            AvaloniaNameScope = parent?.GetService(typeof(INameScope)) as INameScope ?? new NameScope();
        }

        public Uri BaseUri { get; set; }

        public void PushParent(object p) => parents.Add(p);

        public void PopParent() => parents.RemoveAt(parents.Count - 1);

        /// <summary>This context's parents, innermost first, then those of the context it is in.</summary>
        public IEnumerable<object> Parents => Enumerable.Reverse(parents).Concat(
            (parent?.GetService(typeof(IAvaloniaXamlIlParentStackProvider)) as IAvaloniaXamlIlParentStackProvider)?.Parents ?? []);

        object IRootObjectProvider.RootObject => RootObject!;

        object IRootObjectProvider.IntermediateRootObject => IntermediateRoot!;

        object IProvideValueTarget.TargetObject => parents.LastOrDefault()!;

        object IProvideValueTarget.TargetProperty => ProvideTargetProperty!;

        public object? GetService(Type serviceType)
        {
            if (serviceType == typeof(INameScope))
            {
                return AvaloniaNameScope;
            }
            if (serviceType.IsInstanceOfType(this))
            {
                return this;
            }
            return staticProviders.FirstOrDefault(serviceType.IsInstanceOfType) ?? parent?.GetService(serviceType);
        }

        IContainer? ITypeDescriptorContext.Container => null;

        object? ITypeDescriptorContext.Instance => null;

        PropertyDescriptor? ITypeDescriptorContext.PropertyDescriptor => null;

        void ITypeDescriptorContext.OnComponentChanged()
        {
        }

        bool ITypeDescriptorContext.OnComponentChanging() => false;
    }
}
