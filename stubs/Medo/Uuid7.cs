/*
 * Stand-in for the Uuid7 type of Medo's UUID version 7 library, which no registry serves here.
 * It holds the members the project calls and hands the work to Guid.CreateVersion7.
 */
namespace Medo;

public readonly struct Uuid7
{
    private readonly Guid value;

    private Uuid7(Guid value) => this.value = value;

    /// <summary>A new time-ordered version 7 UUID.</summary>
    public static Uuid7 NewUuid7() => new(Guid.CreateVersion7());

    public static explicit operator Guid(Uuid7 uuid) => uuid.value;

    public override string ToString() => value.ToString();
}
