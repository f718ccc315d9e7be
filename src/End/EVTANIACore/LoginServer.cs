/*
 * Enumerates login servers; only one value, xy, is defined.
 */
using System.Xml.Serialization;
namespace End.EVTANIACore
{
    public enum LoginServer
    {
        xy
    }
}
