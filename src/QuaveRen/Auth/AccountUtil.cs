/*
 * Declares an empty class with no members.
 */
using End.HttpHelper;
using End.DataCore.Log;
using End.DataCore.Encryption;
namespace QuaveRen.Auth
{
    public class AccountUtil
    {
    }
}
