// Stand-in: the maker's container. A module lists its registrations once; the work of resolving
// is handed on to Microsoft.Extensions.DependencyInjection.
using Microsoft.Extensions.DependencyInjection;

namespace Solribex.Infraestrutura.Dependency;

public sealed record ContainerRegistration(Type Servico, Type Implementacao);

public abstract class ImmutableContainerBuilder
{
    private readonly ContainerRegistration[] registrations;

    protected ImmutableContainerBuilder(IEnumerable<ContainerRegistration> registrations)
    {
        this.registrations = registrations.ToArray();
    }

    public IReadOnlyList<ContainerRegistration> Registrations => registrations;

    /// <summary>A new instance on every resolve.</summary>
    protected static ContainerRegistration CreateTransient<T>() where T : class =>
        new(typeof(T), typeof(T));

    public ServiceProvider BuildServiceProvider()
    {
        var services = new ServiceCollection();
        foreach (var r in registrations)
        {
            services.AddTransient(r.Servico, r.Implementacao);
        }
        return services.BuildServiceProvider();
    }
}

public static class ContainerRegistrationExtensions
{
    /// <summary>
    /// Also registers each implementation under its own abstractions (base classes and
    /// interfaces), leaving out the framework's types.
    /// </summary>
    public static IEnumerable<ContainerRegistration> WithAbstractions(this IEnumerable<ContainerRegistration> registrations)
    {
        foreach (var r in registrations)
        {
            yield return r;
            var abstractions = r.Implementacao.GetInterfaces().AsEnumerable();
            for (var b = r.Implementacao.BaseType; b is not null; b = b.BaseType)
            {
                abstractions = abstractions.Append(b);
            }
            foreach (var a in abstractions.Where(t => t.Assembly.GetName().Name!.StartsWith("Solribex", StringComparison.Ordinal)))
            {
                yield return r with { Servico = a };
            }
        }
    }
}
