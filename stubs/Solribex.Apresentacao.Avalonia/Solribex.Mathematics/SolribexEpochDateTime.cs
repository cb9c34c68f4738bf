// Stand-in: the maker's timestamp, kept in UTC.
namespace Solribex.Mathematics.Model.TimeDate;

public readonly record struct SolribexEpochDateTime(DateTime Utc)
{
    public DateTime ToLocalDateTime() => Utc.ToLocalTime();
}
