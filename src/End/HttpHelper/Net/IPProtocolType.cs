namespace End.HttpHelper.Net
{
    /// <summary>
    /// IPv4头中的协议号
    /// </summary>
    public enum IPProtocolType : byte
    {
        TCP = 6
    }
}
