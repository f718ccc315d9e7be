/*
 * Defines two identity kinds, AUTO and Normal, which take the default values zero and one.
 */
namespace End.DataCore.ModelBase
{
    public enum IdentityType
    {
        AUTO,
        Normal
    }
}
