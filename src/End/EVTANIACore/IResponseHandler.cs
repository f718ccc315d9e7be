/*
 * Declares a handler that receives login data, an integer type and a list of objects.
 */
using System;
using System.Collections.Generic;
using End.EVTANIACore;
namespace End.EVTANIACore
{
    /// <summary>
    /// 返回命令处理
    /// </summary>
    public interface IResponseHandler
    {
        void ProcessData(NetService.LoginData loginData, int type, List<Object> data);
    }
}
